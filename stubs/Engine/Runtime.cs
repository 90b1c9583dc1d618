// Stand-in for the engine's static services (UnityEngine namespace): Time, Input, Screen,
// Application, Debug, QualitySettings, PlayerPrefs (kept in a file), the coroutine yield types and
// WWW (a real HTTP GET with the platform's client, so the standard proxy setting applies).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	public static class Time
	{
		internal static double now, levelStart;
		public static float timeScale = 1;
		public static float deltaTime { get; private set; }
		public static int frameCount { get; private set; }
		public static float time => (float)now;
		public static float timeSinceLevelLoad => (float)(now - levelStart);

		internal static void Advance()
		{
			deltaTime = Engine.FrameTime * timeScale;
			now += deltaTime;
			frameCount++;
		}

		internal static void LevelLoaded() { levelStart = now; }
		internal static void Reset() { now = levelStart = 0; timeScale = 1; deltaTime = 0; frameCount = 0; }
	}

	// Buttons and keys share one set of names; Down and Up hold for the one frame after the change.
	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static string typed = "";

		public static Vector3 mousePosition { get; set; }

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
		public static bool GetButton(string buttonName) => held.Contains(buttonName);
		public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
		public static bool GetButtonUp(string buttonName) => up.Contains(buttonName);
		public static bool GetKeyDown(string name) => down.Contains(name);

		public static void Press(string name) { if (held.Add(name)) down.Add(name); }
		public static void Release(string name) { if (held.Remove(name)) up.Add(name); }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void Type(string text) { typed += text; }

		internal static void EndFrame() { down.Clear(); up.Clear(); typed = ""; }
		internal static void Reset() { held.Clear(); axes.Clear(); EndFrame(); mousePosition = Vector3.zero; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static bool fullScreen { get; private set; }
		public static bool showCursor = true;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}

		internal static void Reset() { SetResolution(1280, 720, false); showCursor = true; }
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}

	public static class Application
	{
		public static int loadedLevel => Engine.loadedLevel;
		public static void LoadLevel(string name) => Engine.LoadLevel(name);
		public static void Quit() { Engine.quit = true; }
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Log(message?.ToString() ?? "Null");
	}

	// Saved settings in a text file, a line a key: type, key and value split by tabs. The file is
	// PlayerPrefs.path: the PLAYERPREFS environment setting, else PlayerPrefs.txt here.
	public static class PlayerPrefs
	{
		static string loadedFrom;
		static readonly Dictionary<string, (char type, string value)> prefs = new Dictionary<string, (char, string)>();
		public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";

		static Dictionary<string, (char type, string value)> Prefs
		{
			get
			{
				if (loadedFrom != path)
				{
					loadedFrom = path;
					prefs.Clear();
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path))
						{
							string[] f = line.Split('\t');
							if (f.Length == 3) prefs[Unescape(f[1])] = (f[0][0], Unescape(f[2]));
						}
				}
				return prefs;
			}
		}

		static void Set(string key, char type, string value)
		{
			Prefs[key] = (type, value);
			File.WriteAllLines(path, prefs.Select(p => p.Value.type + "\t" + Escape(p.Key) + "\t" + Escape(p.Value.value)));
		}

		static string Get(string key, char type) => Prefs.TryGetValue(key, out var v) && v.type == type ? v.value : null;
		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
		static string Unescape(string s) => s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");

		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
		public static void SetFloat(string key, float value) => Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture));
		public static void SetString(string key, string value) => Set(key, 's', value);
		public static int GetInt(string key) => Get(key, 'i') is string v ? int.Parse(v, CultureInfo.InvariantCulture) : 0;
		public static float GetFloat(string key) => Get(key, 'f') is string v ? float.Parse(v, CultureInfo.InvariantCulture) : 0;
		public static string GetString(string key) => Get(key, 's') ?? "";
		public static IEnumerable<string> Lines => Prefs.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + " = " + p.Value.value);
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		Func<bool> ready;

		internal void Finish() { done = true; }
		internal bool Ready() => ready == null || ready();

		// What the routine yielded decides when it goes on: scaled seconds, a finished download or
		// coroutine, or else the next frame.
		internal void Wait(object yielded)
		{
			switch (yielded)
			{
				case WaitForSeconds w:
					double until = Time.now + w.seconds;
					ready = () => Time.now >= until - 1e-6;
					break;
				case WWW w:
					ready = () => w.isDone;
					break;
				case Coroutine c:
					ready = () => c.done;
					break;
				default:
					int frame = Time.frameCount;
					ready = () => Time.frameCount > frame;
					break;
			}
		}
	}

	public class WWW : YieldInstruction
	{
		public readonly string url;
		public string text = "";
		public string error;
		public bool isDone;

		public WWW(string url)
		{
			this.url = url;
			try
			{
				using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
				using HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult();
				text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = (e.InnerException ?? e).Message;
			}
			isDone = true;
		}

		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
	}
}
