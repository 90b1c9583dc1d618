/*
 * Draws a volume options panel while showOptions is set, with a Return button and two sliders, for
 * music and sound effects, each from 0 to 1. Only the music value is written back, into the
 * maxMusicVolume property of the Music component that Start finds once.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using Boo.Lang;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class Options : MonoBehaviour
{
	public GUISkin guiSkin;
	public Rect musicVolumeRect = new Rect(2f, 850f, 50f, 20f);
	public Rect soundfxVolumeRect = new Rect(2f, 850f, 50f, 20f);
	public Rect back = new Rect(2f, 850f, 50f, 20f);
	public Rect musicValue = new Rect(2f, 850f, 50f, 20f);
	public Rect soundfxValue = new Rect(2f, 850f, 50f, 20f);
	public Rect musicOption = new Rect(2f, 850f, 50f, 20f);
	public Rect soundfxOption = new Rect(2f, 850f, 50f, 20f);
	public Component music;
	public float musicVolume;
	public float soundfxVolume;
	public bool showOptions;
	public virtual void Start()
	{
		music = GameObject.Find("Music").GetComponent("Music");
	}
	
	public virtual void OnGUI()
	{
		if (showOptions)
		{
			// This runs before the slider is drawn, so the component receives the value from the
			// previous OnGUI pass. A drag takes effect one call later.
			RuntimeServices.SetProperty(music, "maxMusicVolume", musicVolume);
			GUI.skin = guiSkin;
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1280f, Screen.height / 720f, 1f));
			GUI.Label(new Rect(musicOption), "Music Volume:");
			musicVolume = GUI.HorizontalSlider(new Rect(musicVolumeRect), musicVolume, 0f, 1f);
			// F1 rounds to one decimal for display, so 0.46 shows as 0.5.
			GUI.Label(new Rect(musicValue), musicVolume.ToString("F1"));
			GUI.Label(new Rect(soundfxOption), "Sound FX Volume:");
			soundfxVolume = GUI.HorizontalSlider(new Rect(soundfxVolumeRect), soundfxVolume, 0f, 1f);
			GUI.Label(new Rect(soundfxValue), soundfxVolume.ToString("F1"));
			if (GUI.Button(new Rect(back), "Return"))
			{
				Application.LoadLevel("");
			}
		}
	}
}
