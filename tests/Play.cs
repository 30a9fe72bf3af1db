using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// The engine's stand-in is global: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays the example's levels with its commands, as a user does.
static class Play
{
	public static void Do (params string[] commands)
	{
		foreach (string command in commands)
			Assert.Equal ("", Program.Run (command));
	}

	public static bool Shows (string nameOrText)
	{
		return Host.screen.Any (d => d.name == nameOrText || d.text == nameOrText);
	}

	public static T Get<T> (string name) where T : Component
	{
		return Object (name).GetComponent<T> ();
	}

	public static GameObject Object (string name)
	{
		return Host.objects.Find (o => o.name == name);
	}

	// The splash, then the menu.
	public static void Menu ()
	{
		Levels.Start ("0");
		Do ("wait 2.1");
	}

	// Race now from the main menu, then the race level.
	public static void Race ()
	{
		Menu ();
		Do ("click 300 240", "wait 0.1");
	}

	// Skip, and the lights release the cars.
	public static void Go ()
	{
		Race ();
		pedal.speed = 0;
		Do ("click 50 570", "wait 5.5");
	}

	public static void Lap (string car)
	{
		for (int i = 1; i <= 5; i++)
			Do ("enter " + car + " Checkpoint" + i);
	}

	public static void Finish ()
	{
		Go ();
		Lap ("PlayerCar");
		Lap ("PlayerCar");
		Lap ("PlayerCar");
	}

	public static float Needle ()
	{
		return Host.screen.Last (d => d.name == "needleTex").angle;
	}
}

// A leaderboard server on a free port of 127.0.0.1 that records what it is sent; the race level
// built after it is made posts to it.
sealed class ScoreSite : IDisposable
{
	readonly HttpListener listener = new HttpListener ();
	public readonly List<NameValueCollection> posts = new List<NameValueCollection> ();
	public int status = 200;

	public ScoreSite ()
	{
		TcpListener probe = new TcpListener (IPAddress.Loopback, 0);
		probe.Start ();
		Levels.scoreServer = "127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop ();
		listener.Prefixes.Add ("http://" + Levels.scoreServer + "/");
		listener.Start ();
		Task.Run (() => {
			while (true) {
				HttpListenerContext context = listener.GetContext ();
				posts.Add (context.Request.QueryString);
				context.Response.StatusCode = status;
				context.Response.Close ();
			}
		});
	}

	public void Dispose ()
	{
		listener.Close ();
	}
}
