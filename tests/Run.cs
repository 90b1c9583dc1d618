// Runs an input script through the example's scenes and the stand-in's frame loop, as the example
// does, with saved settings in a file of the test's own.
using System.IO;
using System.Net;
using System.Net.Http;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Run
{
	static Run() { Scenes.Register(); }

	public static string NewPrefs() => Path.Combine(Path.GetTempPath(), "prefs-" + Path.GetRandomFileName());

	// The port of a score server on this machine; with none, the game's fixed addresses go to a
	// closed port here.
	public static int serverPort = 9;

	public static string Script(string script, string prefs = null)
	{
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + serverPort);
		Engine.Reset();
		PlayerPrefs.path = prefs ?? NewPrefs();
		return More(script);
	}

	// Goes on with the same run.
	public static string More(string script)
	{
		var output = new StringWriter();
		Host.Run(new StringReader(script), output);
		return output.ToString().Replace("\r", "");
	}

	public const string SinglePlayer = "load MainMenu\nframes 3\nclick Single player\nframes 2\ntype Ann\nframes 1\nclick Start Game\nframes 2\ntap return\nframes 3\n";
	public const string Multiplayer = "load MainMenu\nframes 3\nclick Multiplayer\nframes 2\ntype Duo\nframes 1\nclick Start Game\nframes 2\ntap return\nframes 3\n";

	public static GameObject Find(string name) => GameObject.Find(name);
	public static T Get<T>(string name) => Find(name).GetComponent<T>();
	public static ScoreManager Score => Get<ScoreManager>("ScoreManager2");
	public static bool Unlocked(string name) => Get<SetSteamAchivement>("Achivements").unlocked.Contains(name);
}
