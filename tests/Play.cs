using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

// Plays the game in this process as a player does: scene 0 first, on its own PlayerPrefs file, then typed commands.
public sealed class Play
{
	static HttpListener server;
	static int port;
	Commands game;

	public Play(string prefsFile = null, bool withServer = false)
	{
		if (withServer && server == null)
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			server = GameServer.Start(port);
		}
		NGUITools.soundVolume = 1f;
		Do(() => game = new Commands(withServer ? ServerUrl : "http://127.0.0.1:1", prefsFile ?? Path.GetTempFileName()));
	}

	public static string ServerUrl { get { return "http://127.0.0.1:" + port; } }

	// Runs the command lines and returns what the game printed meanwhile.
	public string Do(string commands)
	{
		return Do(() =>
		{
			foreach (string line in commands.Split('\n'))
			{
				game.Run(line);
			}
		});
	}

	static string Do(Action action)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public static GameObject Find(string path) { return Commands.find(path); }
	public static bool Shown(string path) { return Find(path).activeInHierarchy; }
	public static string Text(string path) { return Find(path).GetComponent<UILabel>().text; }
	public static int Pref(string key) { return PlayerPrefs.GetInt(key, -1); }

	// The gameplay scene with a team already chosen in an earlier launch.
	public static Play WithTeam(int carriedScore = 0, int best = 0, bool withServer = false)
	{
		Play p = new Play(null, withServer);
		PlayerPrefs.SetInt("ifTeamSelected", 1);
		PlayerPrefs.SetString("playerName", "Ann");
		PlayerPrefs.SetString("playerJerseyNumber", "9");
		PlayerPrefs.SetInt("playerCountry", 1);
		PlayerPrefs.SetInt("latestFinalScore", carriedScore);
		PlayerPrefs.SetInt("playerHighestSubmittedScore", best);
		p.Do("scene onlyGamePlay");
		return p;
	}

	// A round past its 3-2-1-Go countdown.
	public static Play InRound(int carriedScore = 0, int best = 0)
	{
		Play p = WithTeam(carriedScore, best);
		p.Do("tap menuPanel onPlayButtonClicked\nwait 3.2");
		return p;
	}

	// The AR scene after the splash, its choice panel showing.
	public static Play InARScene()
	{
		Play p = new Play();
		p.Do("wait 4.5");
		return p;
	}

	// The AR scene pointing at the targets after the tutorial was skipped.
	public static Play Scanning()
	{
		Play p = InARScene();
		p.Do("tap choiceARAndGameplayPanel onARChoiceClicked\ntap tutorialPanel skipButtonClicked");
		return p;
	}
}
