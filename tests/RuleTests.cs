/*
 * Pins down the game's rules and their edge cases by setting static state directly, such as
 * pedal.speed, the SpalshTimer flags, NewDriving.my_rank and MenuGUI.trackfval, and then asserting
 * exact values after Play.Do commands. Score builds a fresh race level with chosen level flags,
 * race time and place and calls getScore straight away, so the score bands can be probed without
 * racing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules and branches that the game rests on.
public class RuleTests
{
	[Fact]
	public void Lap_count_takes_checkpoints_in_order_and_adds_up_lap_times ()
	{
		Play.Go ();
		Lap_count laps = Play.Get<Lap_count> ("PlayerCar");
		// A stray 2 first is not taken; 1 is, and 3, 4 and 5 are not while 2 is awaited, so no lap
		// counts yet.
		foreach (int i in new[] { 2, 1, 3, 4, 5 })
			Play.Do ("enter PlayerCar Checkpoint" + i);
		Assert.Equal (0, laps.lap_count);
		// 2 to 5 close lap 1; then 1, 2, 3 are taken and the early 5 is not, leaving 4 then 5 to
		// close lap 2.
		foreach (int i in new[] { 2, 3, 4, 5, 1, 2, 3, 5, 4 })
			Play.Do ("enter PlayerCar Checkpoint" + i);
		Assert.Equal (1, laps.lap_count);
		// Lap 2 ends two seconds in; total_time then matches ellapsedTime to three decimals even
		// after three more seconds.
		Play.Do ("wait 2", "enter PlayerCar Checkpoint5", "wait 3");
		Assert.Equal (laps.ellapsedTime, laps.total_time, 3);
		foreach (int i in new[] { 1, 2, 1, 3, 4, 5 })
			Play.Do ("enter PlayerCar Checkpoint" + i);
		Assert.Equal (3, laps.lap_count);
		Assert.Equal (laps.ellapsedTime, laps.total_time, 3);
	}

	[Fact]
	public void Time_text_shows_minutes_seconds_and_hundredths ()
	{
		Play.Race ();
		// 125.37 s is 2 minutes, 5 seconds and 37 hundredths, written without padding as 2:5:37.
		Play.Get<Lap_count> ("PlayerCar").ellapsedTime_to_show = 125.37f;
		Play.Do ("wait 0.02");
		Assert.Equal ("2:5:37", Play.Get<GUIText> ("TimeText").text);
	}

	static int Score (int level, float seconds, string rank)
	{
		SpalshTimer.easy_level_selected = level == 1;
		SpalshTimer.medium_level_selected = level == 2;
		SpalshTimer.difficult_level_selected = level == 3;
		Levels.Start ("UltimateRace");
		Play.Do ("wait 0.02");
		Lap_count laps = Play.Get<Lap_count> ("PlayerCar");
		laps.total_time = seconds;
		NewDriving.my_rank = rank;
		return laps.getScore ();
	}

	[Fact]
	public void Score_bands_by_level_and_place_bonus ()
	{
		// Easy drops from 11000 at 179 s to 1800 at 180 s, and second place takes 200 off; medium
		// breaks between 390 and 420 s, hard between 630 and 660 s.
		Assert.Equal (11000, Score (1, 179, "1"));
		Assert.Equal (1800, Score (1, 180, "1"));
		Assert.Equal (1600, Score (1, 180, "2"));
		Assert.Equal (101000, Score (2, 390, "1"));
		Assert.Equal (9000, Score (2, 420, "1"));
		Assert.Equal (1001000, Score (3, 630, "1"));
		Assert.Equal (81000, Score (3, 660, "1"));
	}

	[Fact]
	public void Ai_car_that_finished_first_ranks_ahead_and_the_loss_unlocks_nothing ()
	{
		Play.Go ();
		for (int lap = 0; lap < 3; lap++)
			Play.Lap ("buggyExample1");
		// The AI car finishes its three laps first, so its lap_count reaches 4 and the player ends
		// second.
		Assert.Equal (4, Play.Get<Lap_count> ("buggyExample1").lap_count);
		for (int lap = 0; lap < 3; lap++)
			Play.Lap ("PlayerCar");
		Assert.Equal ("2", NewDriving.my_rank);
		// Second place gives 10800, 200 under the winning 11000; levelno_finished stays 0 and no
		// next button is drawn.
		Assert.True (Play.Shows ("youlose") && Play.Shows ("= 10800"));
		Assert.Equal (0, SpalshTimer.levelno_finished);
		Assert.False (Play.Shows ("NextBtnStyle"));
		Play.Do ("click 70 600");
		Assert.Equal (1, Host.level);
	}

	[Fact]
	public void Pedal_steps_while_below_one_coasts_after_release_and_reverse_mirrors ()
	{
		Play.Go ();
		pedal.speed = -0.99f;
		// From -0.99 one 0.1 s press reaches -1.49, and after release it stays there.
		Play.Do ("press 80 460", "wait 0.1");
		Assert.Equal (-1.49f, pedal.speed, 4);
		Play.Do ("release", "wait 0.1");
		Assert.Equal (-1.49f, pedal.speed, 4);
		pedal.speed = 0.99f;
		Play.Do ("press 880 460", "wait 0.1");
		Assert.Equal (1.49f, pedal.speed, 4);
		Play.Do ("release");
		// Forward from 0.99 reaches 1.49; release drops it to 1.47 at once, and three seconds of
		// coasting bring it to 0.
		Assert.Equal (1.47f, pedal.speed, 4);
		Play.Do ("wait 3");
		Assert.Equal (0, pedal.speed);
	}

	[Fact]
	public void Needle_climbs_slowly_drops_at_once_and_holds_at_the_top ()
	{
		Play.Go ();
		pedal.speed = 1.49f;
		Play.Do ("wait 41");
		// After 41 s at 1.49 the needle tops out at 120; speed 0.5 brings it to 0 within 0.04 s,
		// and speed 1 climbs only 0.1 in the next 0.04 s.
		Assert.Equal (120, Play.Needle ());
		pedal.speed = 0.5f;
		Play.Do ("wait 0.04");
		Assert.Equal (0, Play.Needle ());
		pedal.speed = 1;
		Play.Do ("wait 0.04");
		Assert.Equal (0.1f, Play.Needle (), 4);
	}

	[Fact]
	public void Levels_finished_lock_and_unlock_medium_and_hard ()
	{
		foreach (int finished in new[] { 0, 1, 2 }) {
			Play.Menu ();
			SpalshTimer.levelno_finished = finished;
			Play.Do ("click 300 330", "click 300 380");
			// Medium is locked only at 0, difficult below 2; the medium button shows from 1 and
			// the hard button only at 2.
			Assert.Equal (new[] { finished == 0, finished < 2, finished >= 1, finished == 2 },
				new[] { "medium locked", "difficult locked", "mediumbtn", "hardbtn" }.Select (Play.Shows));
		}
		// The loop ends with two levels finished, so 400 460 hits the hard button.
		Play.Do ("click 400 460");
		Assert.True (SpalshTimer.difficult_level_selected);
	}

	[Fact]
	public void Post_score_checks_the_entry_and_keeps_the_dialog_when_the_server_fails ()
	{
		using (ScoreSite site = new ScoreSite ()) {
			pauseMenu.username = pauseMenu.mobileno = "";
			Play.Finish ();
			// An empty name, then a one-letter phone, each bring the error and send nothing.
			Play.Do ("click 700 30", "click 500 360", "type 9876543210", "click 700 470");
			Assert.True (Play.Shows ("Invalid username or mobile no "));
			Play.Do ("click 500 290", "type Asha", "click 500 360", "type x", "click 700 470");
			Assert.True (Play.Shows ("Invalid username or mobile no "));
			Assert.Empty (site.posts);
			pauseMenu.mobileno = "9876543210";
			// With a valid phone and the site answering 500, one post is made, yet the dialog
			// stays and no thanks is shown.
			site.status = 500;
			Play.Do ("click 700 470");
			Assert.Single (site.posts);
			Assert.True (Play.Shows ("Username: "));
			Assert.False (Play.Shows ("Thanks Asha for participating "));
		}
	}

	[Fact]
	public void Catmull_rom_loops_back_and_needs_two_nodes ()
	{
		Play.Race ();
		var nodes = Play.Get<AIDriverController> ("buggyExample1").waypoints;
		// Looping adds a third segment back to the start: three of five points plus the closing
		// point make 16, ending on node 0.
		var looped = SplineCalculation.NewCatmullRom (nodes, 4, true);
		Assert.Equal (16, looped.Count);
		Assert.Equal (nodes [0].position, looped [15]);
		// A single node makes no segment, so the list is empty.
		Assert.Empty (SplineCalculation.NewCatmullRom (nodes.GetRange (0, 1), 4, false));
	}

	[Fact]
	public void Weather_follows_the_track_choice ()
	{
		foreach (int wet in new[] { 1, 0 }) {
			Play.Menu ();
			// trackfval 1 picks wet: wet skybox, rain and wet light; 0 picks dry skybox and dry
			// light only.
			MenuGUI.trackfval = wet;
			Play.Do ("click 300 240", "wait 0.1");
			Assert.Equal (wet == 1 ? "skybox_wet" : "skybox_dry", RenderSettings.skybox.name);
			Assert.Equal (new[] { wet == 1, wet == 1, wet == 0 }, new[] { "RainFallSystem", "WetLight", "DryLight" }.Select (o => Play.Object (o).active));
		}
	}
}
