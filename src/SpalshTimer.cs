/*
 * Splash screen that resets the shared static session state, with easy selected and sound on. It
 * draws a full-screen background and loads scene 1 about two seconds later.
 */
using UnityEngine;

public class SpalshTimer : MonoBehaviour
{
	public static int num;
	public int count=-1;
	public static string username=string.Empty;
	public static string mobileno=string.Empty;
	public static bool easy_level_selected;
	public static bool medium_level_selected;
	public static bool difficult_level_selected;
	public static int levelno_finished;
	
	public GUIStyle labelstyle;
	public GUIStyle btnStyle;
	private bool submit_error_flag;
	public Texture2D bgTexture;
	
	void Start()
	{
		username=string.Empty;
		num=0;
		mobileno=string.Empty;
		easy_level_selected=true;
		medium_level_selected=false;
		difficult_level_selected=false;
		levelno_finished=0;
		is_sound_on=true;
		// count starts at -1, so the first call (after 1 s) makes it 0 and the second call (about
		// 2 s in) loads the level.
		InvokeRepeating("lights",1,1);
	}
	void lights(){
		
		count++;
		if (count==1) {
			Application.LoadLevel(1);
		}
	}
	public static bool is_sound_on;
	
	void OnGUI()
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), bgTexture);
	}
}
