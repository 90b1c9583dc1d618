// Runs an input script through the example's scenes and the stand-in's frame loop, as the example
// does, with saved settings in a file of the test's own.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Run
{
	static Run() { Scenes.Register(); }

	public static string NewPrefs() => Path.Combine(Path.GetTempPath(), "prefs-" + Path.GetRandomFileName());

	public static string Script(string script, string prefs = null)
	{
		Engine.Reset();
		PlayerPrefs.path = prefs ?? NewPrefs();
		var output = new StringWriter();
		Host.Run(new StringReader(script), output);
		return output.ToString();
	}
}
