// Unity's stand-in, not the engine: the application, time, screen, input, resources, render
// settings and web requests, as the game's scripts use them.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
	public static class Application
	{
		public static bool isPlaying { get; internal set; } = true;

		public static bool isEditor { get { return false; } }

		// The level loads at the end of the current frame.
		public static void LoadLevel (int index)
		{
			Host.Request (index, "" + index);
		}

		public static void LoadLevel (string name)
		{
			Host.Request (Host.IndexOf (name), name);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime { get { return timeScale / 60f; } }

		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width { get { return 960; } }

		public static int height { get { return 640; } }
	}

	// Screen coordinates: the origin is at the bottom left.
	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }

		public static int touchCount { get { return Host.touch == null ? 0 : 1; } }

		public static Touch GetTouch (int index)
		{
			return Host.touch.Value;
		}
	}

	public static class Resources
	{
		// A file of that path under Resources/, any extension: .wav is a sound, anything else a picture.
		public static Object Load (string path)
		{
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path));
			string file = Directory.Exists (folder) ? Directory.GetFiles (folder, Path.GetFileName (path) + ".*").FirstOrDefault () : null;
			if (file == null)
				return null;
			string name = Path.GetFileNameWithoutExtension (file);
			return file.EndsWith (".wav") ? new AudioClip { name = name } : new Texture2D (1, 1) { name = name };
		}
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static bool fog;
		public static Color fogColor;
	}

	public class WaitForSeconds
	{
		internal readonly float until;

		public WaitForSeconds (float seconds)
		{
			until = Time.time + seconds;
		}
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
		public readonly string error;

		// The stand-in makes the request at once, so it is done when the coroutine that yields it resumes.
		public WWW (string url)
		{
			try {
				HttpResponseMessage response = client.GetAsync (url).Result;
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			} catch (Exception e) {
				error = e.GetBaseException ().Message;
			}
		}

		public static string EscapeURL (string s)
		{
			return WebUtility.UrlEncode (s);
		}
	}
}
