// Unity's stand-in, not the engine: the loop that plays a level, and what a host program needs
// beyond Unity's API: register levels, run a frame, click, type, press and release a finger,
// report a contact and read the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		public class Drawn
		{
			public string kind, name, text;
			public Rect rect;
			public float angle;
			public Vector2 pivot;
		}

		internal class Invoke
		{
			public MonoBehaviour owner;
			public string method;
			public float due, rate;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
		}

		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static readonly List<Drawn> screen = new List<Drawn> ();
		public static readonly List<string> gizmos = new List<string> ();
		public static Action<int, string> levelLoaded = (index, name) => { };
		public static int level = -1;
		internal static readonly List<Invoke> invokes = new List<Invoke> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<Action> levels = new List<Action> ();
		static readonly List<string[]> levelNames = new List<string[]> ();
		static readonly List<Action> contacts = new List<Action> ();
		static int? pending;
		internal static Vector2? click;
		internal static string typed;
		internal static Touch? touch;

		public static void AddLevel (Action build, params string[] names)
		{
			levels.Add (build);
			levelNames.Add (names);
		}

		public static List<Component> Components (GameObject o)
		{
			return o.components;
		}

		internal static int IndexOf (string name)
		{
			int index;
			return int.TryParse (name, out index) ? index : levelNames.FindIndex (names => names.Contains (name));
		}

		internal static void Request (int index, string name)
		{
			if (index >= 0 && index < levels.Count)
				pending = index;
			else
				Debug.Log ("Error: level '" + name + "' couldn't be loaded: it is not in the build settings");
		}

		// Starts the player at a level: time runs at its normal scale, no finger is on the screen and
		// the level loads at once.
		public static void Start (string name)
		{
			Time.timeScale = 1;
			touch = null;
			Request (IndexOf (name), name);
			if (pending != null)
				Load (pending.Value);
		}

		static void Load (int index)
		{
			pending = null;
			foreach (GameObject o in objects.ToArray ())
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour> ().ToArray ())
					b.Call ("OnDestroy");
			objects.Clear ();
			routines.Clear ();
			invokes.Clear ();
			GUI.StartPass (true);
			level = index;
			levels [index] ();
			levelLoaded (index, levelNames [index] [0]);
			foreach (MonoBehaviour b in Behaviours ())
				b.Call ("Awake");
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static bool Live (MonoBehaviour b)
		{
			return b.enabled && b.gameObject.activeInHierarchy && objects.Contains (b.gameObject);
		}

		// One frame: 1/60 s of game time scaled by Time.timeScale; Start before a behaviour's first
		// Update, the reported contacts, Update, due coroutines and invokes, one OnGUI pass, and the
		// level asked for loads at its end.
		public static void Frame ()
		{
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours ().Where (b => b.enabled && !b.started)) {
				b.started = true;
				IEnumerator routine = b.Call ("Start") as IEnumerator;
				if (routine != null)
					StartCoroutine (b, routine);
			}
			if (Time.timeScale > 0)
				contacts.ForEach (contact => contact ());
			contacts.Clear ();
			foreach (MonoBehaviour b in Behaviours ().Where (Live))
				b.Call ("Update");
			foreach (Routine r in routines.ToArray ()) {
				WaitForSeconds wait = r.steps.Current as WaitForSeconds;
				if (routines.Contains (r) && (wait == null || Time.time >= wait.until))
					Step (r);
			}
			foreach (Invoke i in invokes.ToArray ().Where (i => invokes.Contains (i) && Time.time >= i.due)) {
				i.due += i.rate;
				i.owner.Call (i.method);
			}
			screen.Clear ();
			GUI.StartPass (false);
			foreach (GameObject o in objects.Where (o => o.activeInHierarchy)) {
				GUIText text = o.GetComponent<GUIText> ();
				GUITexture texture = o.GetComponent<GUITexture> ();
				if (text && text.enabled)
					GUI.Draw ("guitext", new Rect (o.transform.position.x * Screen.width, (1 - o.transform.position.y) * Screen.height, 0, 0), o.name, text.text);
				if (texture && texture.enabled) {
					Rect r = texture.screenRect;
					GUI.Draw ("guitexture", new Rect (r.x, Screen.height - r.y - r.height, r.width, r.height), o.name, null);
				}
			}
			foreach (MonoBehaviour b in Behaviours ().Where (Live)) {
				GUI.matrix = new Matrix4x4 ();
				b.Call ("OnGUI");
			}
			click = null;
			typed = null;
			if (touch != null)
				touch = touch.Value.phase == TouchPhase.Ended ? null : new Touch { position = touch.Value.position, tapCount = 1, phase = TouchPhase.Stationary };
			if (pending != null)
				Load (pending.Value);
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add (routine);
			Step (routine);
		}

		static void Step (Routine routine)
		{
			bool more = false;
			try {
				more = routine.steps.MoveNext ();
			} catch (Exception e) {
				Debug.Log ("Exception in a coroutine of " + routine.owner.GetType ().Name + ": " + e);
			}
			if (!more)
				routines.Remove (routine);
		}

		// GUI coordinates, the origin at the top left, as the screen is drawn.
		public static void Click (float x, float y)
		{
			click = new Vector2 (x, y);
			Input.mousePosition = new Vector3 (x, Screen.height - y, 0);
		}

		public static void Type (string text)
		{
			typed = text;
		}

		public static void Press (float x, float y)
		{
			touch = new Touch { position = new Vector2 (x, Screen.height - y), tapCount = 1, phase = TouchPhase.Began };
		}

		public static void Release ()
		{
			if (touch != null)
				touch = new Touch { position = touch.Value.position, tapCount = 1, phase = TouchPhase.Ended };
		}

		// kind is Enter, Stay or Exit; each object's behaviours hear of the other's collider.
		public static void Contact (string kind, GameObject a, GameObject b)
		{
			contacts.Add (() => {
				Tell (a, "OnTrigger" + kind, b);
				Tell (b, "OnTrigger" + kind, a);
			});
		}

		static void Tell (GameObject to, string message, GameObject other)
		{
			if (to.activeInHierarchy)
				foreach (MonoBehaviour b in to.components.OfType<MonoBehaviour> ().ToArray ())
					b.Call (message, other.GetComponent<Collider> ());
		}

		// As the editor's scene view does, outside play mode.
		public static List<string> DrawGizmos ()
		{
			gizmos.Clear ();
			Application.isPlaying = false;
			foreach (MonoBehaviour b in Behaviours ())
				b.Call ("OnDrawGizmos");
			Application.isPlaying = true;
			return gizmos;
		}
	}
}
