// The example: the host's part, which Unity's player and the game's scenes do. It starts at level 0,
// or at the level named, and plays the game from commands read one a line.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Hooks levelLoaded before the first load, so the starting level is reported too. The first
	/// argument names the start level, by index or by any of its names, and commands are read until
	/// standard input ends.
	/// </summary>
	public static void Main (string[] args)
	{
		Host.levelLoaded = (index, name) => Console.WriteLine ("level " + index + " " + name + " loaded");
		Levels.Start (args.Length > 0 ? args [0] : "0");
		string line;
		while ((line = Console.ReadLine ()) != null)
			Console.Write (Run (line));
	}

	// Runs one command and returns what it prints.
	public static string Run (string line)
	{
		string[] words = line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return "";
		// Everything after the command word, inner spaces kept: "type  hello world" gives "hello
		// world", which is how type and inspect take text or names with spaces.
		string rest = line.Trim ().Substring (words [0].Length).Trim ();
		try {
			switch (words [0]) {
			case "click":
				Host.Click (float.Parse (words [1]), float.Parse (words [2]));
				// Each input is followed by two frames. Host clears a click, typed text and a
				// finished touch at the end of the first, and a level requested in it loads there,
				// so the second frame shows that level's first screen.
				return Frames (2);
			case "type":
				Host.Type (rest);
				return Frames (2);
			case "press":
				Host.Press (float.Parse (words [1]), float.Parse (words [2]));
				return Frames (2);
			case "release":
				Host.Release ();
				return Frames (2);
			case "enter":
			case "stay":
			case "exit":
				// Turns enter into Enter and so on, which Host.Contact appends to OnTrigger. Both
				// names must match objects, or Find throws.
				Host.Contact (char.ToUpper (words [0] [0]) + words [0].Substring (1), Find (words [1]), Find (words [2]));
				return Frames (2);
			case "wait":
				// Counts sixty frames to a second: wait 1.5 runs 90 frames. Each frame adds
				// timeScale/60 to Time.time, so game time moves 1.5 s at scale 1 and not at all at
				// scale 0.
				return Frames ((int)Math.Round (float.Parse (words [1]) * 60));
			case "show":
				return Show ();
			case "inspect":
				return Inspect (Find (rest));
			case "gizmos":
				return string.Concat (Host.DrawGizmos ().Select (g => g + "\n"));
			}
			return "unknown command: " + words [0] + "\n";
		} catch (ArgumentException e) {
			return e.Message + "\n";
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
			return "usage: click X Y, type TEXT, press X Y, release, enter|stay|exit A B, wait SECONDS, show, inspect NAME, gizmos\n";
		}
	}

	/// <summary>
	/// Returns an empty string, so commands that only advance time print nothing.
	/// </summary>
	static string Frames (int count)
	{
		for (int i = 0; i < count; i++)
			Host.Frame ();
		return "";
	}

	/// <summary>
	/// Unlike GameObject.Find, this also finds inactive objects, taking the first of any duplicates
	/// in creation order.
	/// </summary>
	static GameObject Find (string name)
	{
		GameObject o = Host.objects.Find (x => x.name == name);
		if (o == null)
			throw new ArgumentException ("no object named " + name);
		return o;
	}

	/// <summary>
	/// Prints one header line with time, sound, skybox and fog, then one line per item the last
	/// frame recorded in Host.screen, adding the rotation only when it is not zero.
	/// </summary>
	static string Show ()
	{
		StringBuilder s = new StringBuilder ();
		s.AppendFormat ("level {0}  time {1:0.00}  timeScale {2}  sound {3}  sky {4}  fog {5}\n", Host.level, Time.time, Time.timeScale,
			AudioListener.pause ? "paused" : "on", RenderSettings.skybox ? RenderSettings.skybox.name : "none", RenderSettings.fog ? "on " + RenderSettings.fogColor : "off");
		foreach (Host.Drawn d in Host.screen)
			s.Append (d.kind + (d.name == null ? "" : " " + d.name) + (d.text == null ? "" : " \"" + d.text + "\"") + " " + d.rect
				+ (d.angle == 0 ? "" : " rotated " + d.angle.ToString ("0.0") + " about " + d.pivot) + "\n");
		return s.ToString ();
	}

	/// <summary>
	/// Lists each component in the order added, Transform first, with the public fields and then
	/// the properties its own class declares. Inherited members such as enabled are left out, which
	/// is why enabled is shown beside the type name.
	/// </summary>
	static string Inspect (GameObject o)
	{
		StringBuilder s = new StringBuilder (o.name + (o.active ? "" : " (inactive)") + " tag " + o.tag + "\n");
		foreach (Component c in Host.Components (o)) {
			s.Append ("  " + c.GetType ().Name + (c is Behaviour ? (((Behaviour)c).enabled ? " enabled" : " disabled") : "") + "\n");
			BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
			foreach (MemberInfo m in c.GetType ().GetFields (flags).Cast<MemberInfo> ().Concat (c.GetType ().GetProperties (flags)))
				s.Append ("    " + m.Name + " = " + Value (m is FieldInfo ? ((FieldInfo)m).GetValue (c) : ((PropertyInfo)m).GetValue (c)) + "\n");
		}
		return s.ToString ();
	}

	/// <summary>
	/// Names Unity objects and styles, and lists any other collection recursively with strings kept
	/// as text. For example, the buggies' waypoints print as [Waypoint1, Waypoint2, Waypoint3], and
	/// null prints as null.
	/// </summary>
	static string Value (object v)
	{
		if (v is UnityEngine.Object)
			return ((UnityEngine.Object)v).name;
		if (v is GUIStyle)
			return ((GUIStyle)v).name;
		if (v is IEnumerable && !(v is string))
			return "[" + string.Join (", ", ((IEnumerable)v).Cast<object> ().Select (Value)) + "]";
		return v == null ? "null" : v.ToString ();
	}
}
