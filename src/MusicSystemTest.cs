/*
 * Shows five on-screen toggles, one per music layer, and turns the matching layer's volume on or
 * off when a toggle changes. Start resolves each layer's MusicElement component once, through
 * late-bound calls on the Music component of the scene object named Music. OnGUI compares each
 * toggle's new state with its stored flag, so ChangeVolume runs only on the frame the toggle is
 * flipped.
 */
using System;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class MusicSystemTest : MonoBehaviour
{
	/// <summary>
	/// Last toggle state already sent to layer 1. It starts false and is updated only after
	/// ChangeVolume has been sent.
	/// </summary>
	public bool track1;
	public bool track2;
	public bool track3;
	public bool track4;
	public bool track5;
	public Component musicTrack1;
	public Component musicTrack2;
	public Component musicTrack3;
	public Component musicTrack4;
	public Component musicTrack5;
	/// <summary>
	/// Rectangles in the 1280x720 reference space that OnGUI scales. All five share the same
	/// default, so the toggles overlap until they are set in the inspector.
	/// </summary>
	public Rect location1 = new Rect(2f, 850f, 50f, 20f);
	public Rect location2 = new Rect(2f, 850f, 50f, 20f);
	public Rect location3 = new Rect(2f, 850f, 50f, 20f);
	public Rect location4 = new Rect(2f, 850f, 50f, 20f);
	public Rect location5 = new Rect(2f, 850f, 50f, 20f);
	public virtual void Start()
	{
		// Indices 0 to 4 of the Music component's musicLayers map to tracks 1 to 5. Each element's
		// MusicElement component is fetched by name and coerced to Component.
		musicTrack1 = (Component)RuntimeServices.Coerce(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(GameObject.Find("Music").GetComponent("Music"), "musicLayers", new object[]{0}), "GetComponent", new object[]{"MusicElement"}, typeof(MonoBehaviour)), typeof(Component));
		musicTrack2 = (Component)RuntimeServices.Coerce(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(GameObject.Find("Music").GetComponent("Music"), "musicLayers", new object[]{1}), "GetComponent", new object[]{"MusicElement"}, typeof(MonoBehaviour)), typeof(Component));
		musicTrack3 = (Component)RuntimeServices.Coerce(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(GameObject.Find("Music").GetComponent("Music"), "musicLayers", new object[]{2}), "GetComponent", new object[]{"MusicElement"}, typeof(MonoBehaviour)), typeof(Component));
		musicTrack4 = (Component)RuntimeServices.Coerce(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(GameObject.Find("Music").GetComponent("Music"), "musicLayers", new object[]{3}), "GetComponent", new object[]{"MusicElement"}, typeof(MonoBehaviour)), typeof(Component));
		musicTrack5 = (Component)RuntimeServices.Coerce(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(GameObject.Find("Music").GetComponent("Music"), "musicLayers", new object[]{4}), "GetComponent", new object[]{"MusicElement"}, typeof(MonoBehaviour)), typeof(Component));
	}
	
	public virtual void OnGUI()
	{
		// Scales the GUI from a 1280x720 layout to the real screen. On 1920x1080 both factors are
		// 1.5, so a rect at x=2 draws at x=3.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1280f, Screen.height / 720f, 1f));
		bool t1 = GUI.Toggle(new Rect(location1), track1, "Audio Layer 1");
		bool t2 = GUI.Toggle(new Rect(location2), track2, "Audio Layer 2");
		bool t3 = GUI.Toggle(new Rect(location3), track3, "Audio Layer 3");
		bool t4 = GUI.Toggle(new Rect(location4), track4, "Audio Layer 4");
		bool t5 = GUI.Toggle(new Rect(location5), track5, "Audio Layer 5");
		// Only a change is sent. Storing t1 afterwards stops the next frame from sending
		// ChangeVolume again for the same state.
		if ((t1 != track1))
		{
			UnityRuntimeServices.Invoke(musicTrack1, "ChangeVolume", new object[]{t1}, typeof(MonoBehaviour));
			track1 = t1;
		}
		if ((t2 != track2))
		{
			UnityRuntimeServices.Invoke(musicTrack2, "ChangeVolume", new object[]{t2}, typeof(MonoBehaviour));
			track2 = t2;
		}
		if ((t3 != track3))
		{
			UnityRuntimeServices.Invoke(musicTrack3, "ChangeVolume", new object[]{t3}, typeof(MonoBehaviour));
			track3 = t3;
		}
		if ((t4 != track4))
		{
			UnityRuntimeServices.Invoke(musicTrack4, "ChangeVolume", new object[]{t4}, typeof(MonoBehaviour));
			track4 = t4;
		}
		if ((t5 != track5))
		{
			UnityRuntimeServices.Invoke(musicTrack5, "ChangeVolume", new object[]{t5}, typeof(MonoBehaviour));
			track5 = t5;
		}
	}
}
