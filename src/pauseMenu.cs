/*
 * Runs the race's in-game overlay: a pause button and pause menu while racing, a win or lose
 * screen once the player car's Lap_count reports the race completed, and a score-posting flow.
 * Update watches for race completion, records the unlocked level once and freezes time. OnGUI then
 * redraws, each frame, whichever screens the flags select. Posting goes from the name and number
 * form to an HTTP GET run as a coroutine; its success sets post_success_flag, which swaps the form
 * for a thank-you dialog. PauseTheGame and unPauseTheGame set Time.timeScale and
 * AudioListener.pause together.
 */
using System.Collections;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System;
using System.Collections.Generic;
using UnityEngine;

public class pauseMenu : MonoBehaviour
{
	public GUIStyle resume, rstar, menu, Pause;
	public GUIStyle Sound_on, Sound_off, Skip;
	public GUIStyle postscorestyle;
	public GUIStyle MainmenuBtnStyle, NextBtnStyle;
	public GUIStyle font_game;
	public Texture2D Lap_set, settingsBG;
	/// <summary>
	/// Static, so it is shared with other scripts and outlives a scene load; Start resets it to
	/// false.
	/// </summary>
	public static bool is_paused;
	public NewDriving NewDrivingScript;
	public GameObject player_car;
	public GameObject buggyExample1, buggyExample2;
	public GameObject you_win, cam_animation;
	private string playerid = string.Empty;
	private string postResult = string.Empty;
	private float yPos = 5f;
	private float xPos = 5f;
	private float lap_count_Playercar, lap_count_Buggyexample1, lap_count_Buggyexample2;
	private float total_time_player;
	private bool is_skipped;
	public bool once = true;
	private System.IO.StreamWriter swriter;
	private System.IO.StreamReader sreader;
	private bool callonce;
	private float width = Screen.width;
	private float Height = Screen.height;
	/// <summary>
	/// One percent of the screen width and height, set in Start; the labels in GameOverMenu are
	/// placed in these units.
	/// </summary>
	private float sw, sh;
	/// <summary>
	/// youwinflag turns true once the race is over and switches OnGUI to GameOverMenu; winORlose is
	/// true only when the final rank is "1".
	/// </summary>
	private bool youwinflag, winORlose;
	private int minutes;
	private int seconds;
	private int hundredths;
	public GUIStyle textDisplayStyle;
	private string url = string.Empty;
	// The leaderboard server: host, or host:port.
	public string scoreServer = "203.0.113.10";
	private string url1 = string.Empty;
	private bool playeridflag, resultflag;
	/// <summary>
	/// Static, so the entered name and number are still filled in when the form is shown again
	/// after a scene reload.
	/// </summary>
	public static string username = string.Empty;
	public static string mobileno = string.Empty;
	private bool check_rank;
	private int speed;
	private int total_laps;
	public GUIStyle continueBtnStyle, font_post_Style;
	private Texture2D dialogBG;
	/// <summary>
	/// Set when the score request finishes without error; it hides the menu, next and post buttons
	/// and makes OnGUI show Post_score_Dialog.
	/// </summary>
	private bool post_success_flag;
	public static int num;
	private bool submit_error_flag;
	public GUIStyle submitredBtnStyle, backredBtnStyle;
	/// <summary>
	/// True while the name and number form is shown; the back button clears it.
	/// </summary>
	private bool EnterUser_Mobileno_flag;
	private float width1, height1, heightPlus;
	private int addwidth, addheight;
	
	void Start ()
	{
		// Time.timeScale carries over between scene loads, so this undoes a freeze left by the
		// previous scene.
		Time.timeScale = 1f;
		width = Screen.width;
		Height = Screen.height;
		youwinflag = false;
		post_success_flag = false;
		NewDrivingScript = GetComponent<NewDriving> ();
		sw = width / 100f;
		sh = Height / 100f;
		// Example: on a 960x540 screen sw is 9.6 and sh is 5.4, which gives addwidth 250 and
		// addheight 460.
		addwidth = (int)Mathf.Round (sw * 26.041f);
		addheight = (int)Mathf.Round (sh * 85.18f);
		print (addwidth + "width" + addheight);
		is_paused = false;
		callonce = false;
		winORlose = false;
		check_rank = false;
		total_laps = GetComponent<Lap_count> ().Total_lap;
		EnterUser_Mobileno_flag = false;
		
		// The larger sizes apply when either screen side is at least 800 pixels; heightPlus adds a
		// 10-pixel gap to the row height.
		width1 = (Screen.width >= 800 || Screen.height >= 800) ? 320 : 160;
		height1 = (Screen.width >= 800 || Screen.height >= 800) ? 70 : 30;
		heightPlus = height1 + 10f;
		
		FlurryAndroid.enableAppCircle ("com.ultimaterace.flurry");
		FlurryAndroid.onStartSession ("YOUR_FLURRY_API_KEY");
		FlurryAndroid.openCatalog (string.Empty);
	}
	
	/// <summary>
	/// On the first frame the race is complete, check_rank lets win or lose be decided from
	/// NewDriving.my_rank and WriteIntoFile run just once. youwinflag then stays set, and on the
	/// next frame callonce allows a single openCatalog call.
	/// </summary>
	void Update ()
	{
		if (youwinflag) {
			if (!callonce) {
				callonce = true;
				FlurryAndroid.openCatalog (string.Empty);
			}
		}
		
		if (player_car.GetComponent<Lap_count> ().Race_completed) {
			if (!check_rank) {
				if (NewDriving.my_rank == "1") {
					winORlose = true;
				} else {
					winORlose = false;
				}
				
				WriteIntoFile ();
				check_rank = true;
			}

			youwinflag = true;
			
		}			
	}
	
	/// <summary>
	/// Sets SpalshTimer.levelno_finished to 1, 2 or 3 only on a win, depending on which level flag
	/// is set, then freezes the game; nothing is written to disk here.
	/// </summary>
	void WriteIntoFile ()
	{
		// Unlocking next level
		if (SpalshTimer.easy_level_selected) {
			if (winORlose) {
				// Easy to medium
				SpalshTimer.levelno_finished = 1;
			}
		} else if (SpalshTimer.medium_level_selected) {
			if (winORlose) {
				// Medium to Hard
				SpalshTimer.levelno_finished = 2;
			}
		} else if (SpalshTimer.difficult_level_selected) {
			if (winORlose) {
				// Hard to Done!!
				SpalshTimer.levelno_finished = 3;
			}
		} else {
		}
		
		PauseTheGame ();
	}
	
	/// <summary>
	/// Drawn on every OnGUI pass after the race, so the background texture is loaded through
	/// Resources.Load each frame.
	/// </summary>
	void GameOverMenu ()
	{
		NewDriving.guiDepth = 1;
		GUI.depth = NewDriving.guiDepth;
		GUI.BeginGroup (new Rect (0, 0, Screen.width, Screen.height));
		GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty);
	
		if (winORlose) {
			settingsBG = (Texture2D)Resources.Load ("F1 race_ui/win screen/youwin");
		} else {
			settingsBG = (Texture2D)Resources.Load ("F1 race_ui/win screen/youlose");
		}
		
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), settingsBG);
		
		if (!post_success_flag) {
			if (GUI.Button (ScaleRect.scaledRect (20, 550, 100, 100), string.Empty, MainmenuBtnStyle)) {
				unPauseTheGame ();
				is_paused = false;
				Application.LoadLevel ("Menu");
			}

		}
		// Next cycles easy to medium to hard and back to easy, then reloads the race scene; time
		// is unpaused first because timeScale carries over.
		if (winORlose) {
			if (GUI.Button (ScaleRect.scaledRect (830, 500, 100, 100), string.Empty, NextBtnStyle)) {
				if (!post_success_flag) {
					unPauseTheGame ();
					is_paused = false;
					if (SpalshTimer.easy_level_selected) {
						SpalshTimer.easy_level_selected = false;
						SpalshTimer.medium_level_selected = true;
						SpalshTimer.difficult_level_selected = false;
					} else if (SpalshTimer.medium_level_selected) {
						SpalshTimer.easy_level_selected = false;
						SpalshTimer.medium_level_selected = false;
						SpalshTimer.difficult_level_selected = true;
					} else if (SpalshTimer.difficult_level_selected) {
						SpalshTimer.easy_level_selected = true;
						SpalshTimer.medium_level_selected = false;
						SpalshTimer.difficult_level_selected = false;
					} else {
					}
					Application.LoadLevel ("UltimateRace");
				}
			}
		}
		
		if (!post_success_flag) {
			if (GUI.Button (ScaleRect.scaledRect (670, 10, 281, 61), string.Empty, postscorestyle)) {
				print ("IN post score");
				PosttheScore ();
			}
		}
		
		// Rank, finish time and score are read live from NewDriving and the player's Lap_count and
		// placed in screen percentages through sw and sh.
		GUI.Label (new Rect (sw * 17, sh * 4.5f, sw * 35, sh * 10), "= " + NewDriving.my_rank, font_game);
		GUI.Label (new Rect (sw * 16, sh * 12f, sw * 35, sh * 10), "= " + player_car.GetComponent<Lap_count> ().minutes + ":" + player_car.GetComponent<Lap_count> ().seconds + ":" + player_car.GetComponent<Lap_count> ().hundredths, font_game);
		GUI.Label (new Rect (sw * 18, sh * 18, sw * 35, sh * 10), "= " + player_car.GetComponent<Lap_count> ().Score, font_game);

		
		GUI.EndGroup ();
		
		
	}
	
	void PosttheScore ()
	{
		EnterUser_Mobileno_flag = true;
	}
	
	/// <summary>
	/// Yielding the WWW suspends the coroutine until the request finishes; an error only writes a
	/// log line, so the form stays open for another try.
	/// </summary>
	IEnumerator ResultReturnFunction (WWW www)
	{
		yield return www;
		// check for errors
		if (www.error == null) {
			post_success_flag = true;
		} else {
			Debug.Log ("ERROR: " + www.error);
		}
	}
	
	void OnDestroy ()
	{
		FlurryAndroid.onEndSession ();
	}
	
	void playerIDFunction ()
	{
		// Name and number are trimmed and URL-escaped; the score is appended as it is, and the
		// request is a plain GET.
		url1 = "http://" + scoreServer + "/ad/scoreSubmit.jsp?ph=" + WWW.EscapeURL (mobileno.Trim ()) + "&ch=WAP&gn=UltimateRace&un=" + WWW.EscapeURL (username.Trim ()) + "&sc=" + player_car.GetComponent<Lap_count> ().Score;

		WWW www = new WWW (url1);
		StartCoroutine (ResultReturnFunction (www));
		
	}
	/// <summary>
	/// When i is 0, each node's text becomes playerid, so the last node wins; otherwise each node's
	/// DL child gives postResult and marks the post as successful, and a node without a DL child
	/// throws.
	/// </summary>
	void ProcessResultNodes (XmlNodeList nodes, int i)
	{
		foreach (XmlNode node in nodes) {
			if (i == 0) {
				playerid = node.InnerText;
				print (playerid + "playerid");
			} else {
				postResult = node.SelectSingleNode ("DL").InnerText;
				post_success_flag = true;
			}
			
		}
	}
	
	void PauseMenu ()
	{
		if (GUI.Button (ScaleRect.scaledRect (130, 205, 688, 71), string.Empty, resume)) {
			is_paused = false;
			unPauseTheGame ();
		}
		
		// Restart unpauses before reloading the race because timeScale survives the scene load.
		if (GUI.Button (ScaleRect.scaledRect (130, 305, 688, 71), string.Empty, rstar)) {

			unPauseTheGame ();
			is_paused = false;
			Application.LoadLevel ("UltimateRace");
		}
		
		if (GUI.Button (ScaleRect.scaledRect (130, 405, 688, 71), string.Empty, menu)) {
			Application.LoadLevel ("Menu");

		}
		
		// The sound button flips SpalshTimer.is_sound_on, MenuGUI.checkSound and
		// AudioListener.pause together, so the stored setting and the audio agree.
		if (SpalshTimer.is_sound_on) {
			if (GUI.Button (ScaleRect.scaledRect (130, 505, 688, 71), string.Empty, Sound_on)) {
				GUI.Button (ScaleRect.scaledRect (130, 505, 688, 71), string.Empty, Sound_off);
				SpalshTimer.is_sound_on = false;
				MenuGUI.checkSound = false;
				AudioListener.pause = true;
			}
		} else {
			if (GUI.Button (ScaleRect.scaledRect (130, 505, 688, 71), string.Empty, Sound_off)) {
				GUI.Button (ScaleRect.scaledRect (130, 505, 688, 71), string.Empty, Sound_on);
				SpalshTimer.is_sound_on = true;
				MenuGUI.checkSound = true;
				AudioListener.pause = false;
			}
		}
	}
	
	void PauseTheGame ()
	{
		// Zero stops time-scaled movement and physics steps, while Update and OnGUI still run, so
		// the menus keep responding.
		Time.timeScale = 0;
		AudioListener.pause = true;
	}
	
	void unPauseTheGame ()
	{
		Time.timeScale = 1;
		AudioListener.pause = false;
	}
	
	void Post_score_Dialog ()
	{
		GUI.BeginGroup (new Rect (0, 0, Screen.width, Screen.height));
		GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty);
		dialogBG = (Texture2D)Resources.Load ("F1 race_ui/win screen/continue bg");
		
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), dialogBG);
		
		GUI.Label (ScaleRect.scaledRect (170, 230, 960, 30), "Thanks " + username + " for participating ", font_post_Style);
		
		GUI.Label (ScaleRect.scaledRect (170, 280, 960, 30), "in the Ultimate race game .", font_post_Style);
		
		GUI.Label (ScaleRect.scaledRect (170, 330, 960, 30), string.Empty + player_car.GetComponent<Lap_count> ().Score + " will be added to the leaderboard .", font_post_Style);
		
		GUI.Label (ScaleRect.scaledRect (170, 380, 960, 30), "Keep playing and improving your scores.", font_post_Style);

		
		if (GUI.Button (ScaleRect.scaledRect (600, 450, 186, 57), string.Empty, continueBtnStyle)) {
			
			unPauseTheGame ();
			is_paused = false;
			Application.LoadLevel ("Menu");
		}
		
		GUI.EndGroup ();
	}
	
	void EnterUser_Mobileno ()
	{
		GUI.BeginGroup (new Rect (0, 0, Screen.width, Screen.height));
		GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty);
		dialogBG = (Texture2D)Resources.Load ("F1 race_ui/win screen/continue bg");
		
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), dialogBG);

		GUI.Label (ScaleRect.scaledRect (250, 285, 270, 25), "Username: ", font_post_Style);

		GUI.Label (ScaleRect.scaledRect (250, 357, 270, 25), "MobileNo : ", font_post_Style);
		
		// TextField returns the edited text on each frame; 25 is the maximum length.
		username = GUI.TextField (ScaleRect.scaledRect (450, 280, 250, 35), username, 25);
		mobileno = GUI.TextField (ScaleRect.scaledRect (450, 350, 250, 35), mobileno, 25);

		if (GUI.Button (ScaleRect.scaledRect (170, 450, 128, 43), string.Empty, backredBtnStyle)) {
			
			EnterUser_Mobileno_flag = false;
		}
		
		// The try turns a failed parse into the error text instead of an exception escaping OnGUI,
		// and it lets GUI.EndGroup below still run.
		try {
			if (GUI.Button (ScaleRect.scaledRect (650, 450, 128, 43), string.Empty, submitredBtnStyle)) {
				
				submit_error_flag = false;
				// A number is accepted only if it parses, has exactly 10 characters and is above
				// zero: "9876543210" passes, "12345" fails on length, and "" or "abc" throws and
				// is caught.
				if (username != string.Empty) {
					double n = double.Parse (mobileno);
					if (mobileno.Length == 10 && n > 0) {
						playerIDFunction ();
					} else {
						submit_error_flag = true;
					}
				} else {
					submit_error_flag = true;
				}
				
				
			}
			
		} catch (Exception e) {
			print (e);
			submit_error_flag = true;
		} 

		
		// The error text stays until the next press of submit clears the flag.
		if (submit_error_flag) {
			GUI.Label (ScaleRect.scaledRect (100, 550, 700, 25), "Invalid username or mobile no ", font_post_Style);

		}
		
		GUI.EndGroup ();
	}
	
	void OnGUI ()
	{
		
		// The pause button is shown only while the game is not paused and the race has not ended.
		if (!is_paused) {
			
			if (!youwinflag) {
				
				if (GUI.Button (ScaleRect.scaledRect (883, 550, 62, 60), string.Empty, Pause)) {
					
					if (Time.timeScale == 0) {
						unPauseTheGame ();
						if (!is_paused) {
							is_paused = true;
						}
					} else {
						
						PauseTheGame ();
						if (!is_paused) {
							is_paused = true;
						}
					}
				}
			}
		}
		
		// Audio stays paused while the game is paused or after the race; otherwise it resumes only
		// when sound is switched on, so a muted player stays muted.
		if (is_paused) {
			
			AudioListener.pause = true;
			PauseMenu ();
		} else if (GetComponent<Lap_count> ().Race_completed) {
			AudioListener.pause = true;
		} else {
			if (SpalshTimer.is_sound_on) {
				AudioListener.pause = false;
			}
				
		}
		
		//skip button funtion
		if (!is_skipped) {
			if (cam_animation.camera.enabled) {
				if (!youwinflag) {
					if (GUI.Button (ScaleRect.scaledRect (15, 550, 126, 38), string.Empty, Skip)) {
						is_skipped = true;
						GameObject.Find ("CamAnimation").GetComponent<Start_light> ().a = 1;
					}
				}
			}
		}
		// Later screens draw over earlier ones, so the thank-you dialog covers the result screen;
		// post_success_flag closes the form first, so the two dialogs never show together.
		if (youwinflag) {
			GameOverMenu ();
		}
		if (post_success_flag) {
			EnterUser_Mobileno_flag = false;
			Post_score_Dialog ();
		}
		if (EnterUser_Mobileno_flag) {
			EnterUser_Mobileno ();
		}
		
	}
	
}
