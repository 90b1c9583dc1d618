// The host's part of the engine: reads the input script a command a line and drives the engine
// stand-in's frame loop, input and GUI record (see README for the commands).
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Set at the start of Run and shared by Engine.Log and every command's output.
	/// </summary>
	static TextWriter output;

	/// <summary>
	/// Reads one command per line until the script ends or Engine.quit is set. quit is checked
	/// before each read, so lines after a quit are never run. Blank lines and lines starting with #
	/// are skipped; for example "axis Horizontal 1" becomes command "axis" and rest "Horizontal 1".
	/// </summary>
	public static void Run(TextReader script, TextWriter writer)
	{
		output = writer;
		Engine.Log = line => output.WriteLine(line);
		string line;
		while (!Engine.quit && (line = script.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			int space = line.IndexOf(' ');
			string command = space < 0 ? line : line.Substring(0, space);
			string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
			Execute(command, rest);
		}
		if (Engine.quit) output.WriteLine("Application quit");
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same on every machine locale.
	/// </summary>
	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	/// <summary>
	/// Stops early once a frame sets quit.
	/// </summary>
	static void Frames(int n)
	{
		for (int i = 0; i < n && !Engine.quit; i++) Engine.Frame();
	}

	static void Execute(string command, string rest)
	{
		// Empty entries are dropped, so repeated spaces still give clean words. Commands like
		// load, press and type use rest whole, keeping its inner spaces.
		string[] words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (command)
		{
			case "load": Application.LoadLevel(rest); Frames(1); break;
			case "frames": Frames(int.Parse(rest)); break;
			// Converts seconds to whole frames; if FrameTime were 0.02, "wait 1" would run 50
			// frames.
			case "wait": Frames((int)Math.Round(Number(rest) / Engine.FrameTime)); break;
			case "press": Input.Press(rest); break;
			case "release": Input.Release(rest); break;
			// The key is held down for one frame and up for the next, so scripts see both the
			// press and the release.
			case "tap": Input.Press(rest); Frames(1); Input.Release(rest); Frames(1); break;
			case "axis": Input.SetAxis(words[0], Number(words[1])); break;
			case "mouse": Input.mousePosition = new Vector3(Number(words[0]), Number(words[1]), 0); break;
			case "type": Input.Type(rest); break;
			case "click": Click(rest); break;
			case "hit":
			case "collide": Touch(words[0], words[1], command == "collide"); break;
			// Prints the GUI record of the last frame run, not a fresh one.
			case "screen": foreach (var c in GUI.lastFrame) output.WriteLine(c); break;
			case "show":
				// The longest run of leading words that names an object, so names may hold spaces.
				int n = words.Length;
				while (n > 1 && !GameObject.Find(string.Join(" ", words.Take(n)))) n--;
				// For example, "show Main Camera enabled" takes "Main Camera" as the name if that
				// object exists and "enabled" as a field. The loop stops at one word, so the first
				// word is used as the name even when nothing matches.
				Show(string.Join(" ", words.Take(n)), words.Skip(n).ToArray());
				break;
			case "prefs": foreach (string p in PlayerPrefs.Lines) output.WriteLine(p); break;
			case "seed": UnityEngine.Random.seed = int.Parse(rest); break;
			default: output.WriteLine("unknown command: " + command); break;
		}
	}

	// Moves the mouse onto the control of the last frame with that tooltip (or else that text)
	// and clicks it.
	static void Click(string text)
	{
		// Tooltip matches are tried before text matches, Labels are never clicked, and
		// LastOrDefault picks the control drawn last.
		var control = GUI.lastFrame.LastOrDefault(c => c.tooltip == text && c.kind != "Label")
			?? GUI.lastFrame.LastOrDefault(c => c.text == text && c.kind != "Label");
		if (control == null) { output.WriteLine("no control to click: " + text); return; }
		// GUI rects count y down from the top while mouse y counts up from the bottom, so the
		// centre is flipped: a rect (800, 300, 320, 60) gives x 960 and y Screen.height - 330.
		Input.mousePosition = new Vector3(control.rect.x + control.rect.width / 2, Screen.height - (control.rect.y + control.rect.height / 2), 0);
		Input.Press("Mouse0");
		Frames(1);
		Input.Release("Mouse0");
		Frames(1);
	}

	static void Touch(string a, string b, bool collision)
	{
		GameObject first = GameObject.Find(a), second = GameObject.Find(b);
		if (!first || !second) { output.WriteLine("no object named " + (!first ? a : b)); return; }
		Engine.Touch(first, second, collision);
	}

	static void Show(string name, string[] fields)
	{
		GameObject g = GameObject.Find(name);
		if (!g) { output.WriteLine(name + ": none"); return; }
		string line = name + " " + g.transform.position;
		foreach (string field in fields)
		{
			object value = null;
			bool found = false;
			// The first component with a public field or property of that name wins, and fields
			// are checked before properties. When no component matches, the value prints as "?".
			foreach (var c in g.GetComponents(typeof(Component)))
			{
				MemberInfo m = (MemberInfo)c.GetType().GetField(field) ?? c.GetType().GetProperty(field);
				if (m == null) continue;
				value = m is FieldInfo f ? f.GetValue(c) : ((PropertyInfo)m).GetValue(c);
				found = true;
				break;
			}
			line += " " + field + "=" + (found ? Format(value) : "?");
		}
		output.WriteLine(line);
	}

	/// <summary>
	/// The string case must come before IEnumerable, since a string is enumerable. Destroyed engine
	/// objects test false and print as null; floats keep up to three decimals; collections are
	/// formatted element by element, recursively.
	/// </summary>
	static string Format(object value) => value switch
	{
		null => "null",
		string s => s,
		UnityEngine.Object o => o ? o.name : "null",
		float f => f.ToString("0.###", CultureInfo.InvariantCulture),
		IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]",
		_ => Convert.ToString(value, CultureInfo.InvariantCulture),
	};
}
