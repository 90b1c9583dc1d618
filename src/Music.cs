using UnityEngine;
using System.Collections;

/// <summary>
/// The layered game music on the object named "Music". Every layer plays all the time; its
/// MusicElement decides whether it is heard, at maxMusicVolume. Each level step makes one more layer
/// audible and a lost life leaves the first layer alone.
/// </summary>
[System.Serializable]
public class Music : MonoBehaviour
{
	public GameObject[] musicLayers;
	public float maxMusicVolume = 0.6f;
	public bool options;
	public float slowMoPitch = 0.5f;

	public virtual void Start()
	{
		for (int i = 0; i < musicLayers.Length; i++)
		{
			musicLayers[i].audio.loop = true;
			musicLayers[i].audio.Play();
		}
	}

	public virtual void AddMusicLayer()
	{
		for (int i = 0; i < musicLayers.Length; i++)
		{
			MusicElement element = (MusicElement)musicLayers[i].GetComponent(typeof(MusicElement));
			if (!element.audible)
			{
				element.ChangeVolume(true);
				break;
			}
		}
	}

	public virtual void ResetMusic()
	{
		for (int i = 0; i < musicLayers.Length; i++)
			((MusicElement)musicLayers[i].GetComponent(typeof(MusicElement))).ChangeVolume(i == 0);
	}

	/// <summary>
	/// Glides the pitch of every layer down to slowMoPitch when slow motion starts, and back to 1
	/// when it stops.
	/// </summary>
	public virtual IEnumerator SlowMoEffect(bool slow)
	{
		float target = slow ? slowMoPitch : 1;
		float pitch = musicLayers[0].audio.pitch;
		while (pitch != target)
		{
			pitch = pitch < target ? System.Math.Min(pitch + 0.05f, target) : System.Math.Max(pitch - 0.05f, target);
			for (int i = 0; i < musicLayers.Length; i++)
				musicLayers[i].audio.pitch = pitch;
			yield return null;
		}
	}
}
