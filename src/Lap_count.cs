/*
 * Counts laps, times them and scores the finish for each car carrying this script. Start reads the
 * static difficulty flags in SpalshTimer to pick the lap total. Update starts the clock once the
 * start-light camera is off and Start_light reports playStart. OnTriggerEnter marks the five
 * checkpoints, which must be reached in order. When all five are marked, Update adds a lap,
 * records its split through TimerStart and clears the marks. On the final lap it computes Score,
 * which also uses the rank held in NewDriving.
 */
using UnityEngine;

public class Lap_count : MonoBehaviour
{
	public GameObject Lap_count_1;
	public GameObject Lap_count_2;
	public GameObject Lap_count_3;
	public GameObject Lap_count_4;
	public GameObject Lap_count_5;
	bool is_lap_1_true=false;
	bool is_lap_2_true=false;
	bool is_lap_3_true=false;
	bool is_lap_4_true=false;
	bool is_lap_5_true=false;
	public int lap_count=0;
	public int Total_lap;
	/// <summary>
	/// One flag per checkpoint, set to 1 when it is passed; index 4 is only ever cleared.
	/// </summary>
	int[] checkpoint_passed;
	float startTime;
	public float ellapsedTime=0;
	/// <summary>
	/// Running time shown on the HUD; it stops changing once Race_completed is set.
	/// </summary>
	public float ellapsedTime_to_show=0;
	public GameObject Cam_animation;
	public GameObject You_win;
	/// <summary>
	/// True once the race clock has started, so startTime is captured only on the first qualifying
	/// frame.
	/// </summary>
	bool check_first=false;
	public bool Race_completed=false;
	public int Score=0;
	private int level_indicator;
	private Vector3 originalposition;
	private Quaternion originalrotation;
	private AIDriverController aidriverController;
	private AIDriverMotor aidriverMotor;
	public int minutes;
	public int seconds;
	public int hundredths;
	int playercount=0;
	public GUIText timeText;
	public GUIText lapText;
	float time_to_complete_lap=0;    
	float time_to_complete_lap_1=0;   
	float time_to_complete_lap_2=0;   
	float time_to_complete_lap_3=0;   
	float time_to_complete_lap_4=0;   
	float time_to_complete_lap_5=0;   
	float time_to_complete_lap_6=0;   
	float time_to_complete_lap_7=0;   
	float time_to_complete_lap_8=0;   
	float time_to_complete_lap_9=0;   
	float time_to_complete_lap_10=0;  
	float time_to_complete_lap_11=0;  
	float time_to_complete_lap_12=0;  
	float time_to_complete_lap_13=0;    
	float time_to_complete_lap_14=0;    
	float time_to_complete_lap_15=0;    
	public float total_time=0;
	
	void Awake()
	{
		
		
	}
	// Use this for initialization
	void Start ()
	{
		lap_count=0;
		is_lap_1_true=false;
		is_lap_2_true=false;
		is_lap_3_true=false;
		is_lap_4_true=false;
		is_lap_5_true=false;
		checkpoint_passed=new int[5];
		// Easy gives 3 laps, medium 4 and difficult 5. If no flag is set, Total_lap keeps its
		// inspector value and level_indicator stays 0, so getScore matches no time table.
		if (SpalshTimer.easy_level_selected) {
			level_indicator=1;
			Total_lap=3;
			check_first=false;
			Race_completed=false;
		}
		else if(SpalshTimer.medium_level_selected){
			level_indicator=2;
			Total_lap=4;
			Race_completed=false;
		}
		else if(SpalshTimer.difficult_level_selected){
			level_indicator=3;
			Total_lap=5;
			Race_completed=false;
		}
		
	}
	// Update is called once per frame
	void Update ()
	{
		// Cam_animation must carry a Start_light component; timing begins on the first frame its
		// camera is disabled and its lights have finished.
		if(check_first==false && Cam_animation.camera.enabled==false && Cam_animation.GetComponent<Start_light>().playStart==true)
			{
			startTime=Time.time;
			check_first=true;
		}
		if(check_first==true && Race_completed==false)
			{	
			ellapsedTime_to_show=Time.time-startTime;
		}
		if(is_lap_1_true== true && is_lap_2_true==true && is_lap_3_true==true && is_lap_4_true==true && is_lap_5_true==true )
		{
			lap_count++;
			// TimerStart runs after the increment, so lap_count is the number of the lap just
			// finished. It also runs before Race_completed is set, so the last lap is still
			// recorded.
			TimerStart();
			// Cars tagged othercar get one extra increment on finishing; with Total_lap 3, such a
			// car ends at lap_count 4.
			if(gameObject.tag=="othercar" && lap_count>=Total_lap)
			{
				lap_count++;
			}
			 if(lap_count>=Total_lap)
			{
				Score=getScore();
				Race_completed=true;
			}
			
			// Clearing all marks means the next lap must pass every checkpoint again.
			reset();
			
		}
		// Only the object named PlayerCar writes to the HUD, so timeText and lapText need
		// assigning only there.
		if(gameObject.name=="PlayerCar")
		{
			playercount=lap_count;
			// For 83.456 s, time is 8345: minutes 1, seconds (8345-6000)/100 = 23, hundredths 45,
			// giving "1:23:45". Fields are not zero-padded, so 61.05 s shows "1:1:5".
			int time = (int)(ellapsedTime_to_show * 100.0f);
			minutes = time / (60 * 100);
			seconds = (time - (minutes * 60 *100))/100;
			hundredths = time - (minutes * 60 *100) - (seconds*100);
			timeText.text = "" + minutes + ":" + seconds + ":" + hundredths;
			lapText.text=""+playercount+"/"+Total_lap;
		}
		
		
	}
	void OnTriggerEnter(Collider other)
	{
		// Checkpoint 1 can be marked at any time. Checkpoints 2 and 3 each need the one before,
		// and 4 and 5 need all earlier ones.
		if(other.gameObject==Lap_count_1)
		{
			is_lap_1_true=true;
			checkpoint_passed[0]=1;
		}
		if(other.gameObject==Lap_count_2 && checkpoint_passed[0]==1)
		{
			is_lap_2_true=true;
			checkpoint_passed[1]=1;
		}
		if(other.gameObject==Lap_count_3 && checkpoint_passed[1]==1)
		{
			is_lap_3_true=true;
			checkpoint_passed[2]=1;
		}
		if (other.gameObject == Lap_count_4 && checkpoint_passed[0] == 1 && checkpoint_passed[1] == 1 && checkpoint_passed[2] == 1) {
			is_lap_4_true=true;
			checkpoint_passed[3]=1;
		}
		if(other.gameObject==Lap_count_5 && checkpoint_passed[0]==1 && checkpoint_passed[1]==1 && checkpoint_passed[2]==1 && checkpoint_passed[3]==1)
		{
			is_lap_5_true=true;
		}
	}
	void reset()
	{
		is_lap_1_true=false;
		is_lap_2_true=false;
		is_lap_3_true=false;
		is_lap_4_true=false;
		is_lap_5_true=false;
		checkpoint_passed[0]=0;
		checkpoint_passed[1]=0;
		checkpoint_passed[2]=0;
		checkpoint_passed[3]=0;
		checkpoint_passed[4]=0;
		
	}
	void TimerStart()
	{
		// Each split is the time since the start minus the sum of the earlier splits. With laps
		// ending at 60 s and 130 s, lap 1 is 60 and lap 2 is 70, leaving total_time at 130. Laps
		// past 15 are not recorded.
		ellapsedTime=(Time.time-startTime);
		if(Race_completed==false)
		{
			switch(lap_count)
			{
			case 1:time_to_complete_lap_1=ellapsedTime;
				total_time=time_to_complete_lap_1;
				break;
			case 2:time_to_complete_lap_2=ellapsedTime-total_time;
				total_time+=time_to_complete_lap_2;
				break;
			case 3:time_to_complete_lap_3=ellapsedTime-total_time;
				total_time+=time_to_complete_lap_3;
				break;
			case 4:time_to_complete_lap_4=ellapsedTime-total_time;
				total_time+=time_to_complete_lap_4;
				break;
			case 5:time_to_complete_lap_5=ellapsedTime-total_time;
				total_time+=time_to_complete_lap_5;
				break;
			case 6:time_to_complete_lap_6=ellapsedTime-total_time;
				total_time+=time_to_complete_lap_6;
				break;
			case 7:time_to_complete_lap_7=ellapsedTime-total_time;
				total_time+=time_to_complete_lap_7;
				break;
			case 8:time_to_complete_lap_8=ellapsedTime-total_time;
				total_time+=time_to_complete_lap_8;
				break;
			case 9:time_to_complete_lap_9=ellapsedTime-total_time;
				total_time+=time_to_complete_lap_9;
				break;
			case 10:time_to_complete_lap_10=ellapsedTime-total_time;
				total_time+=time_to_complete_lap_10;
				break;
			case 11:time_to_complete_lap_11=ellapsedTime-total_time;
				total_time+=time_to_complete_lap_11;
				break;
			case 12:time_to_complete_lap_12=ellapsedTime-total_time;
				total_time+=time_to_complete_lap_12;
				break;
			case 13:time_to_complete_lap_13=ellapsedTime-total_time;
				total_time+=time_to_complete_lap_13;
				break;
			case 14:time_to_complete_lap_14=ellapsedTime-total_time;
				total_time+=time_to_complete_lap_14;
				break;
			case 15:time_to_complete_lap_15=ellapsedTime-total_time;
				total_time+=time_to_complete_lap_15;
				break;
			}
		}
	}
	/// <summary>
	/// Converts total_time to whole minutes by truncation and looks up a base score for the
	/// difficulty. Then it adds a bonus for rank 1 to 6. A rank outside that range leaves the
	/// result at 0.
	/// </summary>
	public int getScore()
	{
		int main_score=0;
		int total_score=0;
		
		// For example, 185.9 s becomes 18590, which gives 3 minutes and a base score of 800 on
		// easy.
		int time = (int)(total_time * 100.0f);
		int minutes = time / (60 * 100);
		switch (level_indicator) {
		case 1:print("In easy level");
			   if(minutes<3)
			   {
			   	main_score=10000;
			   }
		       if(minutes==3)
			   {
				main_score=800;
			   }
		       if(minutes==4)
			   {
				main_score=600;
			   }
			   if(minutes==5)
			   {
				main_score=400;
			   }
			   if(minutes==6)
			   {
				main_score=200;
			   }
			   if(minutes==7)
			   {
				main_score=100;
			   }
			   if(minutes==8)
			   {
				main_score=80;
			   }
			   if(minutes==9)
			   {
				main_score=60;
			   }
			   if(minutes>=10)
			   {
				main_score=40;
			   }
				break;
		case 2:print("In medium level");
			   if(minutes<7)
			   {
				main_score=100000;
			   }
			   if(minutes==7)
			   {
				main_score=8000;
			   }
			   if(minutes==8)
			   {
				main_score=6000;
			   }
			   if(minutes==9)
			   {
				main_score=4000;
			   }
			   if(minutes==10)
			   {
				main_score=2000;
			   }
			   if(minutes==11)
			   {
				main_score=1000;
			   }
			   if(minutes==12)
			   {
				main_score=800;
			   }
			   if(minutes==13)
			   {
				main_score=600;
			   }
			   if(minutes>=14)
			   {
				main_score=400;
			   }
				break;
		case 3:print("In difficult level");
			   if(minutes<11)
			   {
				main_score=1000000;
			   }
			   if(minutes==11)
			   {
				main_score=80000;
			   }
			   if(minutes==12)
			   {
				main_score=60000;
			   }
			   if(minutes==13)
			   {
				main_score=40000;
			   }
			   if(minutes==14)
			   {
				main_score=20000;
			   }
			   if(minutes==15)
			   {
				main_score=10000;
			   }
			   if(minutes==16)
			   {
				main_score=8000;
			   }
			   if(minutes==17)
			   {
				main_score=6000;
			   }
			   if(minutes>=18)
			   {
				main_score=4000;
			   }
				break;
		}
		// my_rank is compared as text, so the rank must read exactly "1" to "6".
		if(NewDriving.my_rank==1+""){
				total_score=main_score+1000;
			}
			if(NewDriving.my_rank==2+""){
				total_score=main_score+800;
			}
			if(NewDriving.my_rank==3+""){
				total_score=main_score+600;
			}
			if(NewDriving.my_rank==4+""){
				total_score=main_score+400;
			}
			if(NewDriving.my_rank==5+""){
				total_score=main_score+200;
			}
			if(NewDriving.my_rank==6+""){
				total_score=main_score+100;
			}
		return total_score;						
	}
}
