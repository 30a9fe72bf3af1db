using System.Linq;
using UnityEngine;
using Xunit;

// One test for each thing the game does, played through the example's levels and commands.
public class GameTests
{
	[Fact]
	public void Splash_loads_the_menu_about_two_seconds_in ()
	{
		Levels.Start ("0");
		// The two waits bracket two seconds: at 1.9 s level 0 is still up, and at 2.1 s level 1
		// has loaded and draws the main menu title.
		Play.Do ("wait 1.9");
		Assert.Equal (0, Host.level);
		Play.Do ("wait 0.2");
		Assert.Equal (1, Host.level);
		Assert.True (Play.Shows ("title_mainmenu"));
	}

	[Fact]
	public void Main_menu_buttons_open_their_screens_and_back_returns ()
	{
		Play.Menu ();
		// Each pair gives the y of a main-menu button at x 300 and something only its screen
		// draws; 50 570 then returns to the menu each time.
		foreach (var (y, screen) in new[] { (330, "customize title"), (420, "setting_title"), (510, "Your Rank in Leaderboard. ") }) {
			Play.Do ("click 300 " + y);
			Assert.True (Play.Shows (screen));
			Play.Do ("click 50 570");
			Assert.True (Play.Shows ("title_mainmenu"));
		}
		Play.Do ("click 300 240");
		Assert.True (Play.Shows ("loading"));
	}

	[Fact]
	public void Settings_sound_button_toggles_sound_and_tutorial_opens ()
	{
		Play.Menu ();
		// Opens settings at 300 420, then presses the sound button at 400 330; each press flips
		// AudioListener.pause and the label it draws.
		Play.Do ("click 300 420", "click 400 330");
		Assert.True (AudioListener.pause);
		Assert.True (Play.Shows ("sound (S_OFF)"));
		Play.Do ("click 400 330");
		Assert.False (AudioListener.pause);
		Assert.True (Play.Shows ("sound (S_ON)"));
		Play.Do ("click 400 450");
		Assert.True (Play.Shows ("tutorial_BG"));
	}

	[Fact]
	public void Track_arrows_switch_the_weather_that_the_race_has ()
	{
		Play.Menu ();
		// Customize, then the track choice at 300 280; the arrow at 150 310 shows wet and the one
		// at 800 310 shows dry again.
		Play.Do ("click 300 330", "click 300 280", "click 150 310");
		Assert.True (Play.Shows ("wet track"));
		Play.Do ("click 800 310");
		Assert.True (Play.Shows ("dry  track"));
		// Wet is picked again before leaving, so the race built after 400 480 and a 0.1 s wait
		// carries the wet skybox.
		Play.Do ("click 150 310", "click 50 570", "click 400 480", "wait 0.1");
		Assert.Equal ("skybox_wet", RenderSettings.skybox.name);
	}

	[Fact]
	public void Level_medium_stays_locked_till_easy_is_won ()
	{
		Play.Menu ();
		Play.Do ("click 300 330", "click 300 380");
		Assert.True (Play.Shows ("medium locked"));
		// A click where medium is drawn leaves the level screen up, while easy at 400 295 sets
		// easy_level_selected and returns to customize.
		Play.Do ("click 400 375");
		Assert.True (Play.Shows ("level_title"));
		Play.Do ("click 400 295");
		Assert.True (Play.Shows ("customize title"));
		Assert.True (SpalshTimer.easy_level_selected);
	}

	[Fact]
	public void Race_now_shows_the_choice_and_loads_the_race ()
	{
		Play.Menu ();
		Play.Do ("click 300 240");
		// The level and weather choices are drawn while loading; 0.1 s later level 2, the race, is
		// up.
		Assert.True (Play.Shows ("easy_") && Play.Shows ("dry_"));
		Play.Do ("wait 0.1");
		Assert.Equal (2, Host.level);
	}

	[Fact]
	public void Start_skip_then_five_red_lights_release_the_cars_and_the_clock ()
	{
		Play.Race ();
		// At 0.3 s the cars are still held kinematic; 50 570 then skips the camera animation.
		Play.Do ("wait 0.3");
		Assert.True (Play.Get<Rigidbody> ("buggyExample1").isKinematic);
		Play.Do ("click 50 570");
		Assert.False (Play.Get<Camera> ("CamAnimation").enabled);
		// 0.3 s after the skip the first light is red and the second still off; at 4.3 s the fifth
		// is red with the player held, at 5.3 s the cars move and AI respawn is on, and at 6.3 s
		// the clock reads one second.
		Play.Do ("wait 0.3");
		Assert.Equal (new[] { "red", "off" }, new[] { "Light1", "Light2" }.Select (l => Play.Object (l).renderer.material.name));
		Play.Do ("wait 4");
		Assert.Equal ("red", Play.Object ("Light5").renderer.material.name);
		Assert.True (Play.Get<Rigidbody> ("PlayerCar").isKinematic);
		Play.Do ("wait 1");
		Assert.False (Play.Get<Rigidbody> ("PlayerCar").isKinematic);
		Assert.True (Play.Get<AIRespawnController> ("buggyExample2").enabled);
		Play.Do ("wait 1");
		Assert.StartsWith ("0:1:", Play.Get<GUIText> ("TimeText").text);
	}

	[Fact]
	public void Pedals_set_the_speed_that_drives_the_car_and_the_needle ()
	{
		Play.Go ();
		float needle = Play.Needle ();
		// 880 460 is the forward pedal: 0.1 s of pressing makes the driving speed 200 and turns
		// the needle further.
		Play.Do ("press 880 460", "wait 0.1");
		Assert.Equal (200, NewDriving.currentSpeed);
		Assert.True (Play.Needle () > needle);
		Play.Do ("release", "wait 0.5");
		// After release the pedal speed coasts down, so half a second later it lies between 0.1
		// and 0.9; 80 460 then drives the speed below zero.
		Assert.InRange (pedal.speed, 0.1f, 0.9f);
		Play.Do ("press 80 460", "wait 0.1");
		Assert.True (NewDriving.currentSpeed < 0);
	}

	[Fact]
	public void Laps_five_checkpoints_in_order_count_a_lap ()
	{
		Play.Go ();
		// Five checkpoints in order give lap 1 of 3, and the time reads as three numbers joined by
		// colons.
		Play.Lap ("PlayerCar");
		Assert.Equal ("1/3", Play.Get<GUIText> ("LapText").text);
		Assert.Matches (@"^\d+:\d+:\d+$", Play.Get<GUIText> ("TimeText").text);
	}

	[Fact]
	public void Finish_first_wins_unlocks_medium_and_next_level_races_it ()
	{
		Play.Finish ();
		// Three laps in first place on easy give the win screen, place 1 and score 11000, and set
		// levelno_finished to 1; the next button at 880 550 builds a new race whose Total_lap is
		// 4.
		Assert.True (Play.Shows ("youwin") && Play.Shows ("= 1") && Play.Shows ("= 11000"));
		Assert.Equal (1, SpalshTimer.levelno_finished);
		GameObject race = Play.Object ("PlayerCar");
		Play.Do ("click 880 550");
		Assert.NotSame (race, Play.Object ("PlayerCar"));
		Assert.Equal (4, Play.Get<Lap_count> ("PlayerCar").Total_lap);
	}

	[Fact]
	public void Pause_resumes_sets_sound_restarts_and_quits ()
	{
		Play.Go ();
		// 900 570 pauses with timeScale 0; 400 540 turns sound off and 400 240 resumes; restart at
		// 400 340 builds a new race at timeScale 1, and 400 440 quits to level 1.
		Play.Do ("click 900 570");
		Assert.Equal (0, Time.timeScale);
		Play.Do ("click 400 540");
		Assert.False (SpalshTimer.is_sound_on);
		Play.Do ("click 400 240");
		Assert.Equal (1, Time.timeScale);
		GameObject race = Play.Object ("PlayerCar");
		Play.Do ("click 900 570", "click 400 340");
		Assert.NotSame (race, Play.Object ("PlayerCar"));
		Assert.Equal (1, Time.timeScale);
		Play.Do ("click 900 570", "click 400 440");
		Assert.Equal (1, Host.level);
	}

	[Fact]
	public void Post_score_sends_it_and_thanks_the_player ()
	{
		using (ScoreSite site = new ScoreSite ()) {
			// The name and phone are static and cleared here, so leftovers from earlier tests
			// can't fill the dialog.
			pauseMenu.username = pauseMenu.mobileno = "";
			Play.Finish ();
			// 700 30 opens the post dialog, 500 290 and 500 360 focus the name and phone fields,
			// and 700 470 sends one request whose ph, un and sc query values the site records.
			Play.Do ("click 700 30", "click 500 290", "type Asha", "click 500 360", "type 9876543210", "click 700 470");
			Assert.Equal ("9876543210 Asha 11000", string.Join (" ", site.posts.Single ().GetValues ("ph").Concat (site.posts [0].GetValues ("un")).Concat (site.posts [0].GetValues ("sc"))));
			Assert.True (Play.Shows ("Thanks Asha for participating "));
			Play.Do ("click 650 470");
			Assert.Equal (1, Host.level);
		}
	}

	[Fact]
	public void Tyre_effects_show_on_each_surface_while_the_car_moves ()
	{
		Play.Go ();
		// Front-left on Track1 shows its Effect2 and rear-right on Track2 its Effect1; leaving
		// Track1 hides Effect2, and after 2 s of coasting Track2 shows no effect.
		Play.Do ("press 880 460", "wait 0.1", "stay Track1 Tyre_FL", "stay Track2 Tyre_RR");
		Assert.True (Play.Object ("Tyre_FL_Effect2").active && Play.Object ("Tyre_RR_Effect1").active);
		Assert.False (Play.Object ("Tyre_FL_Effect1").active);
		Play.Do ("exit Track1 Tyre_FL");
		Assert.False (Play.Object ("Tyre_FL_Effect2").active);
		Play.Do ("release", "wait 2", "stay Track2 Tyre_RR");
		Assert.False (Play.Object ("Tyre_RR_Effect1").active);
	}

	[Fact]
	public void Track_friction_sets_the_four_values ()
	{
		Play.Race ();
		PhysicMaterial m = Play.Get<Collider> ("Track1").material;
		// Track1's material has all four friction values at 0.6.
		Assert.Equal (new[] { 0.6f, 0.6f, 0.6f, 0.6f }, new[] { m.staticFriction, m.staticFriction2, m.dynamicFriction, m.dynamicFriction2 });
	}

	[Fact]
	public void Obstacle_avoidance_zone_switches_an_ai_car ()
	{
		Play.Go ();
		// Only the AI car that entered the zone loses obstacle avoidance.
		Play.Do ("enter OAZone buggyExample2");
		Assert.False (Play.Get<AIDriverController> ("buggyExample2").useObstacleAvoidance);
		Assert.True (Play.Get<AIDriverController> ("buggyExample1").useObstacleAvoidance);
	}

	[Fact]
	public void Gizmos_draw_the_waypoint_line_and_the_view_point ()
	{
		Play.Race ();
		// Each neighbouring pair of the three waypoints gets a magenta line, and the view point a
		// cyan sphere of radius 0.1.
		Assert.Equal ("line (10, 0, 5) to (20, 0, 20) RGBA(1, 0, 1, 1)\nline (20, 0, 20) to (30, 0, 45) RGBA(1, 0, 1, 1)\n"
			+ "wire sphere (0, 1, 2) radius 0.1 RGBA(0, 1, 1, 1)\n", Program.Run ("gizmos"));
	}

	[Fact]
	public void Catmull_rom_smooths_an_open_waypoint_path ()
	{
		Play.Race ();
		var nodes = Play.Get<AIDriverController> ("buggyExample1").waypoints;
		// With 4 steps each open segment adds five points: two segments and the closing point make
		// 11, the last being the third node.
		var points = SplineCalculation.NewCatmullRom (nodes, 4, false);
		Assert.Equal (11, points.Count);
		Assert.Equal (nodes [2].position, points [10]);
	}

	[Fact]
	public void Car_selection_win_and_lose_screens_draw ()
	{
		// Each screen loads on its own and draws its button; from the last one, CarGUI, 50 570
		// goes back to level 1.
		foreach (var (level, button) in new[] { ("WinScreen", "nextbtn"), ("LoseScreen", "mainmenubtn"), ("CarGUI", "backbtn") }) {
			Levels.Start (level);
			Play.Do ("wait 0.1");
			Assert.True (Play.Shows (button));
		}
		Play.Do ("click 50 570");
		Assert.Equal (1, Host.level);
	}
}
