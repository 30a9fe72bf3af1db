/*
 * Runs the main menu as a set of screens, each a method that draws itself with immediate-mode GUI
 * and handles its own buttons. OnGUI paints a full-screen background and then calls whichever
 * screen method currentGUIMethod holds. A button press only swaps that delegate, so the new screen
 * appears on the next GUI pass. Start must assign MainMenu before the first OnGUI call. Sound,
 * difficulty and unlock progress are shared through static fields of SpalshTimer, and the dry or
 * wet track choice through trackfval. The RaceNow screen ends the menu by loading the race scene.
 */
using UnityEngine;
using System.Collections;

public class MenuGUI : MonoBehaviour {

	/// <summary>
	/// Signature shared by every screen method: no arguments, and each call draws one screen and
	/// handles its input for one GUI pass.
	/// </summary>
	delegate void GUIMethod();

	private GUIMethod currentGUIMethod;

	public Texture2D Header;
	public Texture2D TutorialBG;
	public Texture2D bgTexture;
	public Texture2D dialogBG;

	public GUIStyle racbtn;
	public GUIStyle custbtn;
	public GUIStyle setting;
	public GUIStyle Leader_board;
	public GUIStyle trackbtn;
	public GUIStyle levelbtn;
	public GUIStyle backbtn;
	public GUIStyle Start_btn;
	public Texture2D SettingWin;
	public Texture2D S_OFF;
	public Texture2D S_ON;
	public GUIStyle tutorialbtn;
	public GUIStyle slider;
	public GUIStyle thums;

	public GUIStyle sound;

	private float horiSlider = 5.0f;

	public Texture2D levelBG;
	public GUIStyle easybtn;
	public GUIStyle mediumbtn;
	public GUIStyle hardbtn;
	public GUIStyle track_left_button;
	public GUIStyle track_right_button;

	/// <summary>
	/// Track choice readable from other classes. In RaceNow and TrackGUI, 0 selects the dry art and
	/// any other value the wet art, and TrackGUI only ever writes 0 or 1. Start resets it to 0 each
	/// time this menu loads.
	/// </summary>
	public static int trackfval = 0;

	public Texture2D loadingtexture;

	public GUIStyle font_post_Style;

	private AudioClip menuclick;

	private System.IO.StreamReader sreader;

	void Start()
	{
		// checkSound is static and keeps its value across scene loads. Here it is forced back to
		// true whatever SpalshTimer.is_sound_on holds, and the Setting screen applies it to the
		// sound state as soon as that screen is drawn.
		checkSound = true;

		// Time.timeScale is global and survives scene loads, so setting it to 1 gives scaled time
		// its normal speed in this scene.
		Time.timeScale = 1;

		// Click sound used by playAudio. Resources.Load returns null if no asset exists at this
		// path.
		menuclick = (AudioClip) Resources.Load("Sounds/MenuDown" );

		trackfval = 0;


		// Sound state carried in from SpalshTimer. When it is on, this object's AudioSource starts
		// and audio is unpaused; when it is off, the global listener pauses audio sources.
		if(SpalshTimer.is_sound_on)
		{
			audio.Play();
			AudioListener.pause = false;
		}
		else
		{
			AudioListener.pause = true;
		}
		
		// Only the easy flag is set here, so medium and difficult keep earlier values. RaceNow
		// checks easy first, so easy wins while it is true.
		SpalshTimer.easy_level_selected = true;
		// Sets the first screen. OnGUI invokes the delegate directly, so it has to hold a method
		// before the first GUI pass.
		currentGUIMethod = new GUIMethod(MainMenu);
		
	}

	public static bool checkSound = true;

	/// <summary>
	/// PlayOneShot adds the click on top of whatever the AudioSource is already playing, without
	/// stopping the menu music.
	/// </summary>
	void playAudio()
	{
		audio.PlayOneShot(menuclick);
	}

	/// <summary>
	/// Unity may call OnGUI several times per frame, once per GUI event, so the current screen
	/// method runs on each of those passes and redraws everything each time.
	/// </summary>
	void OnGUI()
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), bgTexture);
		currentGUIMethod();
	}

	/// <summary>
	/// Positions are given in a 960x640 design layout and converted to screen pixels by
	/// ScaleRect.scaledRect. For example, on a 1920x1280 screen the race button at (150,210,688,71)
	/// becomes (300,420,1376,142).
	/// </summary>
	void MainMenu()
	{
		// The header texture is loaded again on every pass and replaces whatever Header held,
		// including the value set in the inspector.
		Header = (Texture2D) Resources.Load("F1 race_ui/main menu/title_mainmenu");

		GUI.DrawTexture(ScaleRect.scaledRect((345),(159),(277),(27)), Header);

		// Each button plays the click and switches the screen; the next pass draws the chosen
		// screen.
		if(GUI.Button(ScaleRect.scaledRect((150f),(210.0f),(688.0f),(71.0f)),"", racbtn))
		{
			playAudio();
			currentGUIMethod = new GUIMethod(RaceNow);
		}

		if(GUI.Button(ScaleRect.scaledRect((150f),(300.0f),(688.0f),(71.0f)),"",custbtn))
		{
			playAudio();
			currentGUIMethod = new GUIMethod(Custom); 
		}

		
	
		if(GUI.Button(ScaleRect.scaledRect((150f),(390.0f),(688.0f),(71.0f)),"",setting))
		{
			playAudio();
			currentGUIMethod = new GUIMethod(Setting); 
		}
		
		if(GUI.Button(ScaleRect.scaledRect((150f),(480.0f),(688.0f),(71.0f)),"", Leader_board))
		{
			playAudio();
			currentGUIMethod = new GUIMethod(LeaderboardMessage); 
		}
	}

	void LeaderboardMessage()
	{
		// The group starts at the origin and spans the whole screen, so coordinates inside it
		// match those outside.
		GUI.BeginGroup(new Rect(0,0,Screen.width,Screen.height));
		GUI.Box(new Rect(0,0,Screen.width,Screen.height),"");
		dialogBG = (Texture2D) Resources.Load("F1 race_ui/win screen/continue bg");
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), dialogBG);
		GUI.Label (ScaleRect.scaledRect((170.0f),(260.0f),(960.0f),(30.0f)), "Check the Taltanex F1 racing site for  ", font_post_Style);
		GUI.Label (ScaleRect.scaledRect((170.0f),(285.0f),(960.0f),(30.0f)), "Your Rank in Leaderboard. ", font_post_Style);

		
		if(GUI.Button(ScaleRect.scaledRect((20.0f),(535.0f),(82.0f),(82.0f)),"", backbtn))
		{
			playAudio();
			currentGUIMethod = new GUIMethod(MainMenu); 
		}

		// Closes the group opened above, including on a pass where the back button was pressed.
		GUI.EndGroup();
	}

	/// <summary>
	/// Customize hub. The track and level screens return here, and Start goes straight to RaceNow
	/// with the current trackfval and difficulty flags.
	/// </summary>
	void Custom()
	{
		Header = (Texture2D) Resources.Load("F1 race_ui/customize/customize title");

		GUI.DrawTexture(ScaleRect.scaledRect((345),(159),(277),(27)), Header);

		if(GUI.Button(ScaleRect.scaledRect((150),(250.0f),(688.0f),(71.0f)),"",trackbtn))
		{
			playAudio();
			currentGUIMethod = new GUIMethod(TrackGUI);
		}
		
		if(GUI.Button(ScaleRect.scaledRect((150),(350.0f),(688.0f),(71.0f)),"", levelbtn))
		{
			playAudio();
			currentGUIMethod = new GUIMethod(Level);
		}

		if(GUI.Button(ScaleRect.scaledRect((320),(450.0f),(289.0f),(67.0f)),"", Start_btn))
		{
			playAudio();
			currentGUIMethod = new GUIMethod(RaceNow);
		}


		if(GUI.Button(ScaleRect.scaledRect((20.0f),(535.0f),(82.0f),(82.0f)),"", backbtn))
		{
			playAudio();
			currentGUIMethod = new GUIMethod(MainMenu); 
		}
	}
	
	void Setting()
	{
		Header = (Texture2D) Resources.Load("F1 race_ui/setting/setting_title");
		
		GUI.DrawTexture(ScaleRect.scaledRect((378),(159),(202),(27)), Header);
		GUI.DrawTexture(ScaleRect.scaledRect((165),(205),(649),(374)), SettingWin);
	
		//SoundToggle
		if(GUI.Button(ScaleRect.scaledRect((310),(300),(382),(73)),"", sound))
		{
			playAudio();
			// A click only flips checkSound; the block below then applies that state on every
			// pass, not just on clicks.
			checkSound = !checkSound;
		}
		// Applying the state on each pass keeps the button image, SpalshTimer.is_sound_on and the
		// global pause in step with checkSound. When sound is on, the AudioSource is restarted if
		// it has stopped.
		if(checkSound)
		{
			// This changes the shared GUIStyle object itself, so the style keeps the new image
			// after this screen is left.
			sound.normal.background = S_ON;
			SpalshTimer.is_sound_on = true;
			AudioListener.pause = false;
			if(!audio.isPlaying)
			{
				audio.Play();
			}
		}
		else
		{
			sound.normal.background = S_OFF;
			SpalshTimer.is_sound_on = false;
			// Pausing the listener pauses audio sources in the scene, so menu clicks are not heard
			// while sound is off.
			AudioListener.pause = true;
		}
		//Tutorial Button
		
		if(GUI.Button(ScaleRect.scaledRect((310),(420),(382),(73)),"", tutorialbtn))
		{
			playAudio();
			currentGUIMethod = new GUIMethod(Tutorial); 
		}
		
		
		if(GUI.Button(ScaleRect.scaledRect((20.0f),(535.0f),(82.0f),(82.0f)),"", backbtn))
		{
			playAudio();
			currentGUIMethod = new GUIMethod(MainMenu); 
		}
	}

	/// <summary>
	/// Difficulty picker. Each enabled button sets exactly one of the three SpalshTimer flags and
	/// returns to Custom.
	/// </summary>
	void Level()
	{
		Header = (Texture2D) Resources.Load("F1 race_ui/level/level_title");
		
		GUI.DrawTexture(ScaleRect.scaledRect((420),(159),(147),(27)), Header);
		GUI.DrawTexture(ScaleRect.scaledRect((230),(210),(541),(374)), levelBG);

		if(GUI.Button(ScaleRect.scaledRect((320),(280),(346),(38)),"", easybtn))
		{
			playAudio();
			SpalshTimer.easy_level_selected = true;
			SpalshTimer.medium_level_selected = false;
			SpalshTimer.difficult_level_selected = false;
			currentGUIMethod = new GUIMethod(Custom); 
		}
		
		

		// Unlock progress: 0 shows medium and hard as locked images, 1 unlocks medium only, and
		// any other value, including a negative one, unlocks both. For example, levelno_finished =
		// 1 draws the medium button at y 360 and the hard locked image at y 445.
		if(SpalshTimer.levelno_finished == 0)
		{
			// Locked tiers are drawn as plain textures, not buttons, so clicking them does
			// nothing.
			Texture2D mediumlocked = (Texture2D) Resources.Load("F1 race_ui/level/medium locked");
			Texture2D hardlocked = (Texture2D) Resources.Load("F1 race_ui/level/difficult locked");

			GUI.DrawTexture(ScaleRect.scaledRect((400),(360),(190),(63)), mediumlocked);
			GUI.DrawTexture(ScaleRect.scaledRect((400),(445),(190),(63)), hardlocked);
		}
		else if(SpalshTimer.levelno_finished == 1)
		{
			Texture2D hardlocked = (Texture2D) Resources.Load("F1 race_ui/level/difficult locked");
			GUI.DrawTexture(ScaleRect.scaledRect((400),(445),(190),(63)), hardlocked);

			if(GUI.Button(ScaleRect.scaledRect((320),(360),(346),(38)),"", mediumbtn))
			{
				playAudio();
				SpalshTimer.easy_level_selected = false;
				SpalshTimer.medium_level_selected = true;
				SpalshTimer.difficult_level_selected = false;
				currentGUIMethod = new GUIMethod(Custom); 
			}
		}
		else
		{		
			if(GUI.Button(ScaleRect.scaledRect((320),(360),(346),(38)),"",mediumbtn))
			{
				playAudio();
				SpalshTimer.easy_level_selected = false;
				SpalshTimer.medium_level_selected = true;
				SpalshTimer.difficult_level_selected = false;
				currentGUIMethod = new GUIMethod(Custom); 
			}

			if(GUI.Button(ScaleRect.scaledRect((320),(445),(346),(38)),"", hardbtn))
			{
				playAudio();
				SpalshTimer.easy_level_selected = false;
				SpalshTimer.medium_level_selected = false;
				SpalshTimer.difficult_level_selected = true;
				currentGUIMethod = new GUIMethod(Custom); 
			}
		}

		if(GUI.Button(ScaleRect.scaledRect((20.0f),(535.0f),(82.0f),(82.0f)),"",backbtn))
		{
			playAudio();
			// Level is opened from Custom, so its back button returns there rather than to the
			// main menu.
			currentGUIMethod = new GUIMethod(Custom); 
		}
	}

	void Tutorial()
	{
		Header = (Texture2D) Resources.Load("F1 race_ui/tutorial/tutorial text");
		TutorialBG = (Texture2D) Resources.Load("F1 race_ui/tutorial/tutorial_BG");
		
		GUI.DrawTexture(ScaleRect.scaledRect((378),(159),(202),(27)), Header);
		GUI.DrawTexture(ScaleRect.scaledRect((165),(205),(649),(374)), TutorialBG);
		
		
		if(GUI.Button(ScaleRect.scaledRect((20.0f),(535.0f),(82.0f),(82.0f)),"",backbtn))
		{
			playAudio();
			// Tutorial is opened from Setting, so its back button returns there.
			currentGUIMethod = new GUIMethod(Setting); 
		}
	}
	
	/// <summary>
	/// Summary screen shown while the race scene loads: track, weather and difficulty images, then
	/// a loading image. It runs on each GUI pass while it is current, and each pass starts a new
	/// GameStart coroutine until the scene changes.
	/// </summary>
	void RaceNow()
	{
		Texture2D towndownlight = (Texture2D) Resources.Load("F1 race_ui/race now/track_");
		Texture2D daymodelight = (Texture2D) Resources.Load("F1 race_ui/race now/dry_");
		Texture2D trackselected;

		Texture2D towndowndark = (Texture2D) Resources.Load("F1 race_ui/race now/easy_");
		Texture2D wetmodedark = (Texture2D) Resources.Load("F1 race_ui/race now/wet");

		Texture2D weathermode;


		loadingtexture = (Texture2D)Resources.Load("F1 race_ui/race now/loading");

		// A trackfval of 0 shows the dry weather label; any other value shows the wet one.
		if(trackfval == 0){
			weathermode = daymodelight;
		}else{
			weathermode = wetmodedark;
		}
	

		// If none of the three flags is true, no difficulty label is drawn.
		if(SpalshTimer.easy_level_selected)
		{
			towndowndark = (Texture2D) Resources.Load("F1 race_ui/race now/easy_");
			GUI.DrawTexture(ScaleRect.scaledRect((440),(365),(79),(21)), towndowndark);
		}
		else if(SpalshTimer.medium_level_selected)
		{
			towndowndark = (Texture2D) Resources.Load("F1 race_ui/race now/medium");
			GUI.DrawTexture(ScaleRect.scaledRect((420),(365),(130),(22)), towndowndark);
		}
		else if(SpalshTimer.difficult_level_selected)
		{
			towndowndark = (Texture2D) Resources.Load("F1 race_ui/race now/difficult");
			GUI.DrawTexture(ScaleRect.scaledRect((415),(365),(130),(22)), towndowndark);
		}

		Texture2D levelselected = (Texture2D) Resources.Load("F1 race_ui/race now/level_");
		if(trackfval == 0){
			trackselected = (Texture2D) Resources.Load("F1 race_ui/race now/track");
		}else{
			trackselected = (Texture2D) Resources.Load("F1 race_ui/track/wet track");
		}

		GUI.DrawTexture(ScaleRect.scaledRect((320),(328),(108),(21)), towndownlight);
		GUI.DrawTexture(ScaleRect.scaledRect((440),(328),(63),(21)), weathermode);

		GUI.DrawTexture(ScaleRect.scaledRect((313f),(367.0f),(103.0f),(21.0f)), levelselected);

		GUI.DrawTexture(ScaleRect.scaledRect((313),(480),(235),(32)), loadingtexture);

		GUI.DrawTexture(ScaleRect.scaledRect((520),(280),(240),(204)), trackselected);


		StartCoroutine(GameStart());

	}
	/// <summary>
	/// Yields for a zero-length wait, which defers the load to a later frame, then replaces the
	/// menu scene with the race scene.
	/// </summary>
	IEnumerator GameStart()
	{
		yield return new WaitForSeconds(0.0f);
		Application.LoadLevel("UltimateRace"); 
	}

	/// <summary>
	/// Track screen that switches trackfval between 0 (dry) and 1 (wet). The weather image and
	/// track name are chosen as light and dark pairs from that value.
	/// </summary>
	void TrackGUI()
	{
		Header = (Texture2D) Resources.Load("F1 race_ui/track/track_title");

		Texture2D trackbg = (Texture2D) Resources.Load("F1 race_ui/track/track bg");
		Texture2D daymodelight = (Texture2D) Resources.Load("F1 race_ui/track/dry  track");
		Texture2D wetmodelight = (Texture2D) Resources.Load("F1 race_ui/track/wet track");
		Texture2D daymodedark = (Texture2D) Resources.Load("F1 race_ui/track/dry");
		Texture2D wetmodedark = (Texture2D) Resources.Load("F1 race_ui/track/wet");
		Texture2D weathermode;
		Texture2D trackname;

		if(trackfval == 0){
			weathermode = daymodelight;
			trackname = daymodedark;
		}else{
			weathermode = wetmodelight;
			trackname = wetmodedark;
		}


		GUI.DrawTexture(ScaleRect.scaledRect((400),(159),(164),(27)), Header);
		GUI.DrawTexture(ScaleRect.scaledRect((45),(215),(870),(340)), trackbg);
		GUI.DrawTexture(ScaleRect.scaledRect((300),(260),(359),(238)), weathermode);
		GUI.DrawTexture(ScaleRect.scaledRect((400),(480),(111),(31)), trackname);
		
		
		if(GUI.Button(ScaleRect.scaledRect((20.0f),(535.0f),(82.0f),(82.0f)),"",backbtn))
		{
			playAudio();
			currentGUIMethod = new GUIMethod(Custom); 
		}
		
		// Only the arrow leading to the other choice is shown. The two checks run in order, so a
		// left click that sets 1 also draws the right arrow in the same pass.
		if(trackfval == 0)
		{
		if(GUI.Button(ScaleRect.scaledRect((110.0f),(290.0f),(92.0f),(173.0f)),"",track_left_button))
		{
			playAudio();
				trackfval = 1;
			}
		}

		if(trackfval == 1)
		{
		if(GUI.Button(ScaleRect.scaledRect((750.0f),(290.0f),(92.0f),(173.0f)),"",track_right_button))
		{
			playAudio();
			trackfval = 0;
		}
		}
	}
}
