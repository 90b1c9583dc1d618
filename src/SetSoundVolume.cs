/*
 * Sets this object's AudioSource volume from InGameMenu.soundfxVolume one frame after start, and
 * again every frame while shouldCheckConstantly is true.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SetSoundVolume : MonoBehaviour
{

	public bool shouldCheckConstantly;
	[System.NonSerialized]
	public static float musicVolume;
	[System.NonSerialized]
	public static float soundfxVolume;

	public virtual IEnumerator Start()
	{
		yield return null;
		audio.volume = InGameMenu.soundfxVolume;
	}

	public virtual void Update()
	{
		if ( shouldCheckConstantly )
			audio.volume = InGameMenu.soundfxVolume;
	}

	public virtual void Main()
	{
	}

}
