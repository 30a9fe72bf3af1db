// The leaderboard server's stand-in: the real one can't be had here. It takes the game's
// GET /ad/scoreSubmit.jsp?ph=&ch=&gn=&un=&sc=, keeps the leaderboard in memory, prints each entry
// with its place and answers that place.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

public static class ScoreServer
{
	public static void Main (string[] args)
	{
		string address = "http://127.0.0.1:" + (args.Length > 0 ? args [0] : "5080") + "/";
		HttpListener listener = new HttpListener ();
		listener.Prefixes.Add (address);
		listener.Start ();
		Console.WriteLine ("leaderboard listening on " + address);
		List<long> scores = new List<long> ();
		while (true) {
			HttpListenerContext context = listener.GetContext ();
			var query = context.Request.QueryString;
			long score;
			string answer = "not found";
			context.Response.StatusCode = 404;
			if (context.Request.Url.AbsolutePath == "/ad/scoreSubmit.jsp") {
				context.Response.StatusCode = 400;
				answer = "un, ph and a whole number sc are needed";
				if (!string.IsNullOrEmpty (query ["un"]) && !string.IsNullOrEmpty (query ["ph"]) && long.TryParse (query ["sc"], out score)) {
					scores.Add (score);
					answer = "" + (1 + scores.Count (s => s > score));
					context.Response.StatusCode = 200;
					Console.WriteLine ("place " + answer + ": " + query ["un"] + " (mobile " + query ["ph"] + ") scored " + score + " in " + query ["gn"] + " via " + query ["ch"]);
				}
			}
			byte[] body = Encoding.UTF8.GetBytes (answer);
			context.Response.OutputStream.Write (body, 0, body.Length);
			context.Response.Close ();
		}
	}
}
