/*
 * Draws a speed dial and a needle that turns toward the angle for the current speed. Start waits
 * 0.1 seconds before finding PlayerCar's NewDriving component, and OnGUI draws nothing until then.
 * Speed is read from the static NewDriving.currentSpeed.
 */
using UnityEngine;
using System.Collections;

public class MonsterMeter : MonoBehaviour {

	public Texture2D dialTex;
	public Texture2D needleTex;
	public Vector2 dialPos;
	
	public float topSpeed;
	public float stopAngle;
	public float topSpeedAngle;
	
	public float speed;
	
	private Vector2 centre ;
	private float speedFraction ;
	private float needleAngle ;
	private Matrix4x4 savedMatrix;
	
	private float currentNeedleAngle;
	private float newNeedleAngle;
	
	private float velocity;

	public bool GUIenable = true;
	public bool MonsterMeterflag = true;

	public NewDriving NewDrivingScript;
	public GameObject temp;	
	
	IEnumerator Start(){
			yield return new WaitForSeconds(0.1f);
			temp = GameObject.Find("PlayerCar");
			NewDrivingScript = temp.GetComponent<NewDriving> ();
	
	}
	
	void Update(){
			

	}

	void OnGUI () 
	{	
		if(NewDrivingScript != null)
		{
			speed = NewDriving.currentSpeed;

		if (GUIenable) 
		{
			GUI.DrawTexture (new Rect (dialPos.x, dialPos.y, dialTex.width, dialTex.height), dialTex);
		}
		
		centre = new Vector2 (dialPos.x + dialTex.width / 2 + 18, dialPos.y + dialTex.height / 2 - 18);
		
		savedMatrix = GUI.matrix;

		speedFraction = speed / topSpeed;
		// Mathf.Lerp clamps the fraction to 0..1, so speeds above topSpeed pin the needle at
		// topSpeedAngle; e.g. angles -120 and 120 with speed 100 of 200 give 0.
		needleAngle   = Mathf.Lerp (stopAngle, topSpeedAngle, speedFraction);
		
		// The pivot uses the angle before this call's step, so the drawn needle lags one OnGUI
		// call behind.
		GUIUtility.RotateAroundPivot (newNeedleAngle, centre);

		// The needle climbs a fixed step per OnGUI call but drops straight to the target when
		// speed falls.
		if (newNeedleAngle < needleAngle)

		{
			
			if(MonsterMeterflag == true)
			
			{
			
				newNeedleAngle+=0.1f;
			
			}
			
			else if(MonsterMeterflag == false)
			
			{
			
				newNeedleAngle+=0.8f;

			}
			}
		
		else
		
		{	
			
			newNeedleAngle=needleAngle;
		}
		if (GUIenable) 
		{
			GUI.DrawTexture (new Rect (centre.x - 20, centre.y - needleTex.height- 10, needleTex.width, needleTex.height), needleTex);
		}
		// Restoring the matrix stops the rotation from affecting later GUI drawing.
		GUI.matrix = savedMatrix;	
		}
		else
		{
			return;
		}
		
	}
	
	void UpdateMonsterMeter()
	
	{

	}
}
