// Stand-in for the engine's built-in components and assets (UnityEngine namespace). Nothing is
// drawn or heard: each keeps the state the scripts set and read, and a Rigidbody moves by its
// velocity in Engine's frame loop.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture() { }
		public Texture(string name) { this.name = name; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(string name) : base(name) { }
	}

	public class MovieTexture : Texture
	{
		public bool isPlaying;
		public MovieTexture(string name) : base(name) { }
		public void Play() { isPlaying = true; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = new Color(1, 1, 1);
		public readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
		public Color GetColor(string propertyName) => colors.TryGetValue(propertyName, out var c) ? c : default;
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AnimationClip : Object
	{
		public float length;
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class Flare : Object
	{
		public Flare(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool mute, loop, isPlaying;
		public float time;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	// Plays by name; `playing` is the clip last started and not stopped.
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public string playing;
		public void Play() { playing = clip != null ? clip.name : ""; }
		public bool Play(string animation) { playing = animation; return true; }
		public void Rewind(string name) { }
		public void Stop() { playing = null; }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class ParticleSystem : Component
	{
		public Color startColor = new Color(1, 1, 1);
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		[NonSerialized] internal Vector3 force;
		public void AddForce(Vector3 f) { force += f; }
		public void AddRelativeForce(Vector3 f) { force += transform.rotation * f; }

		internal void Step(float dt)
		{
			if (!isKinematic)
			{
				velocity += force * dt;
				transform.position += velocity * dt;
			}
			force = Vector3.zero;
		}
	}

	// Text on screen at its position in viewport units (0 to 1, origin bottom left); each frame's
	// GUI record lists it as a Label.
	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class Light : Behaviour
	{
		public Flare flare;
	}

	// An orthographic view: orthographicSize is half the height of the view in world units.
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				foreach (GameObject g in Engine.Live())
					if (g.tag == "MainCamera" && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unitsPerPixel = orthographicSize * 2 / (Screen.height * rect.height);
			float cx = Screen.width * (rect.x + rect.width / 2), cy = Screen.height * (rect.y + rect.height / 2);
			return transform.position + transform.rotation * new Vector3((p.x - cx) * unitsPerPixel, (p.y - cy) * unitsPerPixel, p.z);
		}
	}
}
