// The example's levels: what the game's scenes hold, built in code with the inspector values that
// the scripts read. Inspector pictures and materials are blank placeholders named after their field.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Registers the example's six levels with Host in its static constructor, and builds each level's
/// objects when Host loads it. Calling Start runs the static constructor first, so every level is
/// registered before Host looks the name up.
/// </summary>
public static class Levels
{
	// The leaderboard server's address, host or host:port.
	public static string scoreServer = Environment.GetEnvironmentVariable ("SCORE_SERVER") ?? "127.0.0.1:5080";

	/// <summary>
	/// The order of the Add calls fixes each level's index: Splash is 0, Menu is 1 (also reached as
	/// Custom), UltimateRace is 2, CarGUI is 3, WinScreen is 4 and LoseScreen is 5. The first name
	/// given is the one levelLoaded reports, so starting with "0" or "Splash" loads the splash
	/// scene.
	/// </summary>
	static Levels ()
	{
		Add (() => new GameObject ("Splash", typeof(SpalshTimer)), "Splash");
		Add (() => new GameObject ("Menu", typeof(AudioSource), typeof(MenuGUI)), "Menu", "Custom");
		Add (Race, "UltimateRace");
		Add (() => {
			// Tagged MainCamera so that Camera.main, which searches by that tag, finds it.
			new GameObject ("Main Camera", typeof(Camera)) { tag = "MainCamera" };
			new GameObject ("CarGUI", typeof(CarGUI));
		}, "CarGUI");
		Add (() => new GameObject ("WinScreen", typeof(WinScreen)), "WinScreen");
		Add (() => new GameObject ("LoseScreen", typeof(LoseScreen)), "LoseScreen");
	}

	public static void Start (string level)
	{
		Host.Start (level);
	}

	/// <summary>
	/// Host keeps the wrapped action, not build itself. Each load builds the level and then fills
	/// every public field still null on any of its components. A field that can hold a Texture2D
	/// (Texture2D, Texture, UnityEngine.Object or object) gets a 1x1 texture, and a Material field
	/// gets a blank material, each named after the field. Fields the build already set, such as the
	/// start lights' off material, keep their value. Host calls Awake only after this action, so
	/// scripts see the filled fields from the start.
	/// </summary>
	static void Add (Action build, params string[] names)
	{
		Host.AddLevel (() => {
			build ();
			// Host.objects holds every GameObject made since the last load, because each
			// constructor adds itself, so children made with Make are covered too.
			foreach (Component c in Host.objects.SelectMany (Host.Components))
				foreach (FieldInfo f in c.GetType ().GetFields ().Where (f => f.GetValue (c) == null))
					if (f.FieldType.IsAssignableFrom (typeof(Texture2D)))
						f.SetValue (c, new Texture2D (1, 1) { name = f.Name });
					else if (f.FieldType == typeof(Material))
						f.SetValue (c, new Material { name = f.Name });
		}, names);
	}

	static GameObject Make (string name, Transform parent, float x, float y, float z, params Type[] components)
	{
		GameObject o = new GameObject (name, components);
		o.transform.position = new Vector3 (x, y, z);
		if (parent)
			o.transform.parent = parent;
		return o;
	}

	static void Race ()
	{
		// Five checkpoint triggers, Checkpoint1 to Checkpoint5, lie along the x axis at 10, 20,
		// 30, 40 and 50. Car hands them to every car's Lap_count in this order.
		GameObject[] checkpoints = Enumerable.Range (1, 5).Select (i => Make ("Checkpoint" + i, null, 10 * i, 0, 0, typeof(Collider))).ToArray ();
		// The start-light camera is the race's main camera; its Start_light gets the cars, the
		// lights and the off material below.
		GameObject cam = new GameObject ("CamAnimation", typeof(Camera), typeof(Start_light)) { tag = "MainCamera" };
		Start_light lights = cam.GetComponent<Start_light> ();
		lights.off = new Material { name = "off" };
		// Five lights sit under the camera at x 1 to 5 and height 2, each with a Renderer that
		// starts with the shared off material.
		lights.light = Enumerable.Range (1, 5).Select (i => Make ("Light" + i, cam.transform, i, 2, 0, typeof(Renderer))).ToArray ();
		foreach (GameObject light in lights.light)
			light.renderer.material = lights.off;

		// Only the player is tagged Player. The two buggies are tagged othercar, the tag
		// NewDriving counts when ranking the player and the tag OAZone is given below.
		GameObject player = Car ("PlayerCar", "Player", checkpoints, cam, typeof(NewDriving), typeof(pauseMenu));
		GameObject buggy1 = Car ("buggyExample1", "othercar", checkpoints, cam, typeof(AIDriverController), typeof(AIRespawnController), typeof(ShowWayLines));
		GameObject buggy2 = Car ("buggyExample2", "othercar", checkpoints, cam, typeof(AIDriverController), typeof(AIRespawnController));
		lights.car = new[] { player, buggy1, buggy2 };
		// The same 200 is given to the speedometer's topSpeed below.
		player.GetComponent<NewDriving> ().topSpeed = 200;
		// Each tyre gets a collider child of the player and two inactive effect children, e.g.
		// Tyre_FL_Effect1 and Tyre_FL_Effect2.
		foreach (string tyre in new[] { "Tyre_FL", "Tyre_FR", "Tyre_RL", "Tyre_RR" }) {
			Transform t = Make (tyre, player.transform, 0, 0, 0, typeof(Collider)).transform;
			Make (tyre + "_Effect1", t, 0, 0, 0).active = false;
			Make (tyre + "_Effect2", t, 0, 0, 0).active = false;
		}
		pauseMenu pause = player.GetComponent<pauseMenu> ();
		pause.player_car = player;
		pause.buggyExample1 = buggy1;
		pause.buggyExample2 = buggy2;
		pause.cam_animation = cam;
		pause.scoreServer = scoreServer;

		// Three waypoints sit at x 10i and z 5i², that is (10,0,5), (20,0,20) and (30,0,45). Both
		// buggies get the same three transforms, appended to the list AIDriverController creates
		// empty.
		Transform[] waypoints = Enumerable.Range (1, 3).Select (i => Make ("Waypoint" + i, null, 10 * i, 0, 5 * i * i).transform).ToArray ();
		foreach (GameObject buggy in new[] { buggy1, buggy2 }) {
			buggy.GetComponent<AIDriverController> ().waypoints.AddRange (waypoints);
			buggy.GetComponent<AIDriverController> ().useObstacleAvoidance = true;
		}
		// A ViewPoint child of the first buggy, at (0,1,2).
		Make ("ViewPoint", buggy1.transform, 0, 1, 2, typeof(ViewPointBehaviour));

		In_game_track_sel weather = new GameObject ("Weather", typeof(In_game_track_sel)).GetComponent<In_game_track_sel> ();
		weather.Dry_light = new GameObject ("DryLight");
		weather.Wet_Light = new GameObject ("WetLight");
		new GameObject ("RainFallSystem");
		new GameObject ("RainDropEffects");

		Lap_count laps = player.GetComponent<Lap_count> ();
		// GUIText positions are screen fractions from the bottom left. Host draws TimeText at
		// 0.02×960 = 19.2 across and (1−0.98)×640 = 12.8 down in GUI coordinates, near the top
		// left corner.
		laps.timeText = Make ("TimeText", null, 0.02f, 0.98f, 0, typeof(GUIText)).GetComponent<GUIText> ();
		laps.lapText = Make ("LapText", null, 0.02f, 0.9f, 0, typeof(GUIText)).GetComponent<GUIText> ();
		MonsterMeter meter = new GameObject ("Speedometer", typeof(MonsterMeter)).GetComponent<MonsterMeter> ();
		meter.dialPos = new Vector2 (380, 440);
		meter.topSpeed = 200;
		meter.stopAngle = -120;
		meter.topSpeedAngle = 120;
		// pixelInset is in screen coordinates with the origin at the bottom left. With the object
		// at position zero, Host shows the forward pedal's rect (820,120,120,120) at y 640−120−120
		// = 400 in GUI coordinates, the lower right of the 960×640 screen.
		new GameObject ("ForwardPedal", typeof(GUITexture), typeof(pedal)).GetComponent<GUITexture> ().pixelInset = new Rect (820, 120, 120, 120);
		GameObject reverse = new GameObject ("ReversePedal", typeof(GUITexture), typeof(pedal));
		reverse.GetComponent<GUITexture> ().pixelInset = new Rect (20, 120, 120, 120);
		// Both pedals carry the same script; only the Reverse flag tells this one apart.
		reverse.GetComponent<pedal> ().Reverse = true;

		new GameObject ("Track1", typeof(Collider), typeof(ColliderFriction), typeof(wheelcollider1)).GetComponent<ColliderFriction> ().frictionValue = 0.6f;
		new GameObject ("Track2", typeof(Collider), typeof(wheelcollider2));
		// The obstacle-avoidance zone is given othercar, the buggies' tag, as its tagName.
		SwitchOAMode zone = new GameObject ("OAZone", typeof(Collider), typeof(SwitchOAMode)).GetComponent<SwitchOAMode> ();
		zone.tagName = "othercar";
	}

	/// <summary>
	/// Builds a car with a Rigidbody, a Collider and a Lap_count ahead of the given scripts, and
	/// tags it. It wires that Lap_count to checkpoints 0 to 4 and to the start-light camera, so
	/// checkpoints needs at least five entries or the indexing throws.
	/// </summary>
	static GameObject Car (string name, string tag, GameObject[] checkpoints, GameObject cam, params Type[] scripts)
	{
		// The initializer sets the tag after the constructor has already added the car to
		// Host.objects.
		GameObject car = new GameObject (name, new[] { typeof(Rigidbody), typeof(Collider), typeof(Lap_count) }.Concat (scripts).ToArray ()) { tag = tag };
		Lap_count laps = car.GetComponent<Lap_count> ();
		laps.Lap_count_1 = checkpoints [0];
		laps.Lap_count_2 = checkpoints [1];
		laps.Lap_count_3 = checkpoints [2];
		laps.Lap_count_4 = checkpoints [3];
		laps.Lap_count_5 = checkpoints [4];
		laps.Cam_animation = cam;
		return car;
	}
}
