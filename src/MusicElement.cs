using UnityEngine;

/// <summary>
/// One layer of the game music: heard at the music volume while audible, silent otherwise.
/// </summary>
[System.Serializable]
public class MusicElement : MonoBehaviour
{
	public bool audible;
	public Music music;

	public virtual void Start()
	{
		music = (Music)GameObject.Find("Music").GetComponent(typeof(Music));
	}

	public virtual void Update()
	{
		audio.volume = audible ? music.maxMusicVolume : 0;
	}

	public virtual void ChangeVolume(bool on)
	{
		audible = on;
	}
}
