// Stand-in for the engine's player loop (UnityEngine namespace): the scene list, loading, the frame
// loop, messages found by reflection, coroutines, end-of-frame destruction and Instantiate. The
// host (example/) registers the scenes, feeds input through Input and calls Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, (int index, Action build)> scenes = new Dictionary<string, (int, Action)>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, double due)> doomed = new List<(Object, double)>();
		static readonly List<MonoBehaviour> unawoken = new List<MonoBehaviour>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static int holdAwake;
		static string pendingLevel;

		public const float FrameTime = 1 / 60f;

		// Where Debug.Log and print go; the host may redirect it.
		public static Action<string> Log = Console.WriteLine;

		public static bool quit { get; internal set; }
		public static int loadedLevel { get; private set; } = -1;

		public static void AddScene(string name, int index, Action build) { scenes[name] = (index, build); }

		// A template object, outside the scene: it runs nothing until Instantiate clones it.
		public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

		// Forgets every object and all time and input state, for a fresh run in the same process.
		public static void Reset()
		{
			foreach (var g in objects.ToList()) DestroyNow(g);
			objects.Clear(); coroutines.Clear(); doomed.Clear(); unawoken.Clear();
			pendingLevel = null; quit = false; loadedLevel = -1;
			Time.Reset(); Input.Reset(); GUI.Reset(); Screen.Reset();
		}

		internal static bool InScene(GameObject g) => g && !g.transform.root.gameObject.prefab;
		internal static IEnumerable<GameObject> Live() => objects.Where(InScene).ToList();
		static IEnumerable<MonoBehaviour> Behaviours() =>
			Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		static bool Runs(MonoBehaviour b) => b && b.enabled && InScene(b.gameObject);

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour b)
			{
				if (holdAwake > 0) unawoken.Add(b);
				else if (InScene(b.gameObject)) Awake(b);
			}
		}

		static void Awake(MonoBehaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			// OnEnable is not sent after Awake in this stub, unlike Unity, which sends it to each
			// enabled script once it is awake.
			Call(b, "Awake");
		}

		static void AwakeHeld()
		{
			var list = unawoken.ToList();
			unawoken.Clear();
			foreach (var b in list) if (InScene(b.gameObject)) Awake(b);
		}

		public static void LoadLevel(string name) { pendingLevel = name; }

		static void Load(string name)
		{
			if (!scenes.TryGetValue(name, out var scene)) { Log("Level '" + name + "' couldn't be loaded"); return; }
			foreach (var g in Live().Where(g => !g.transform.root.gameObject.persistent)) DestroyNow(g);
			loadedLevel = scene.index;
			Time.LevelLoaded();
			holdAwake++;
			scene.build();
			holdAwake--;
			AwakeHeld();
			foreach (var b in Behaviours()) Call(b, "OnLevelWasLoaded", scene.index);
		}

		// One frame: Start for new scripts, physics, Update, coroutines, OnGUI, then the end of the
		// frame (input edges, destruction, a requested level load).
		public static void Frame()
		{
			Time.Advance();
			for (bool any = true; any;)
			{
				any = false;
				foreach (var b in Behaviours())
					if (!b.started && Runs(b)) { b.started = true; any = true; Call(b, "Start"); }
			}
			// Physics steps once per frame with the frame's deltaTime, and no FixedUpdate is sent.
			// Unity instead runs FixedUpdate and the physics on a fixed timestep, possibly several
			// times in one frame.
			foreach (var g in Live())
				if (g.GetComponent<Rigidbody>() is Rigidbody r && r) r.Step(Time.deltaTime);
			// No LateUpdate follows in this stub, unlike Unity, which sends it to every enabled
			// script after all the Update calls.
			foreach (var b in Behaviours()) if (b.started && Runs(b)) Call(b, "Update");
			foreach (var c in coroutines.ToList())
			{
				if (!c.owner || !InScene(c.owner.gameObject)) { coroutines.Remove(c); continue; }
				if (c.Ready()) Advance(c);
			}
			GUI.BeginFrame();
			// Each script gets one OnGUI call per frame here, unlike Unity, which calls OnGUI once
			// per GUI event, so at least a layout pass and a repaint pass each frame.
			foreach (var b in Behaviours()) if (b.started && Runs(b)) { GUI.BeginCall(); Call(b, "OnGUI"); }
			GUI.EndFrame();
			Input.EndFrame();
			DestroyDue();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
				DestroyDue();
			}
		}

		static void DestroyDue()
		{
			foreach (var d in doomed.Where(d => d.due <= Time.now + 1e-6).ToList())
			{
				doomed.Remove(d);
				DestroyNow(d.obj);
			}
		}

		// Calls a message method by name, private ones too; one that returns IEnumerator runs as a
		// coroutine. A method with no parameters takes the message without its argument.
		internal static bool Call(Component target, string name, params object[] args)
		{
			MethodInfo m = Method(target.GetType(), name, args.Length);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
				if (result is IEnumerator routine && target is MonoBehaviour mb) StartCoroutine(mb, routine);
			}
			catch (TargetInvocationException e) { Report(e.InnerException); }
			return true;
		}

		static MethodInfo Method(Type type, string name, int argCount)
		{
			if (methods.TryGetValue((type, name, argCount), out var found)) return found;
			MethodInfo best = null;
			for (Type t = type; t != null && best == null; t = t.BaseType)
			{
				var candidates = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= argCount).ToList();
				best = candidates.FirstOrDefault(m => m.GetParameters().Length == argCount) ?? candidates.FirstOrDefault();
			}
			methods[(type, name, argCount)] = best;
			return best;
		}

		static void Report(Exception e) => Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);

		internal static void SendMessage(GameObject g, string name, object value, bool children)
		{
			var targets = new List<GameObject> { g };
			if (children)
				for (int i = 0; i < targets.Count; i++) targets.AddRange(targets[i].transform.children.Select(t => t.gameObject));
			bool received = false;
			foreach (var b in targets.SelectMany(t => t.components.OfType<MonoBehaviour>()).ToList())
				received |= value == null ? Call(b, name) : Call(b, name, value);
			if (!received) Log("SendMessage " + name + " has no receiver!");
		}

		// Contacts that the host reports: each side's scripts hear of the other's collider.
		public static void Touch(GameObject a, GameObject b, bool collision)
		{
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			if (!ca || !cb || !ca.enabled || !cb.enabled) return;
			foreach (var (self, other) in new[] { (a, cb), (b, ca) })
				foreach (var s in self.components.OfType<MonoBehaviour>().ToList())
					if (collision) Call(s, "OnCollisionEnter", new Collision { collider = other });
					else Call(s, "OnTriggerEnter", other);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) { c.Finish(); coroutines.Remove(c); return; }
			}
			catch (Exception e) { Report(e); c.Finish(); coroutines.Remove(c); return; }
			c.Wait(c.routine.Current);
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj) doomed.Add((obj, Time.now + t));
		}

		/// <summary>
		/// Neither OnDisable nor OnDestroy is sent to the scripts on what is destroyed here, unlike
		/// Unity, which sends them.
		/// </summary>
		static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject g)
			{
				foreach (var child in g.transform.children.ToList()) DestroyNow(child.gameObject);
				foreach (var c in g.components) c.destroyed = true;
				g.transform.parent = null;
				objects.Remove(g);
			}
			else if (obj is Component c && !(c is Transform))
				c.gameObject.components.Remove(c);
			obj.destroyed = true;
		}

		// Instantiate: a copy of the object with its children and components, their field values
		// copied, references inside the copied hierarchy pointed at the copies.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			holdAwake++;
			GameObject copy = CloneTree(source, map);
			foreach (var pair in map.Where(p => p.Key is Component).ToList()) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			copy.name = source.name + "(Clone)";
			copy.transform.parent = null;
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localRotation = rotation ?? source.transform.rotation;
			holdAwake--;
			AwakeHeld();
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag };
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (var c in source.components.Where(c => !(c is Transform)))
				map[c] = copy.AddComponent(c.GetType());
			foreach (var child in source.transform.children)
			{
				GameObject childCopy = CloneTree(child.gameObject, map);
				childCopy.transform.parentTransform = copy.transform;
				copy.transform.children.Add(childCopy.transform);
			}
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly) continue;
					object v = f.GetValue(from);
					if (v is Array a && !(v is string))
					{
						var arr = (Array)a.Clone();
						for (int i = 0; i < arr.Length; i++)
							if (arr.GetValue(i) is object e && map.TryGetValue(e, out var m)) arr.SetValue(m, i);
						v = arr;
					}
					else if (v is Material mat)
						v = new Material { mainTexture = mat.mainTexture, color = mat.color };
					else if (v != null && map.TryGetValue(v, out var mapped)) v = mapped;
					f.SetValue(to, v);
				}
		}
	}
}
