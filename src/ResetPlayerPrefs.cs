/*
 * Overwrites the saved single-player and multiplayer scores, counters and best times with zero
 * values, then quits the application as soon as this component wakes.
 */
using System;
using UnityEngine;

[Serializable]
public class ResetPlayerPrefs : MonoBehaviour
{
	public ResetPlayerPrefs()
	{
	}

	public virtual void Awake()
	{
		ResetSinglePLayerPrefs();
		ResetMultiPlayerPrefs();
		// Application.Quit is ignored when running in the editor.
		Application.Quit();
	}

	public virtual void ResetSinglePLayerPrefs()
	{
		PlayerPrefs.SetString("singlePlayerScore", "0");
		PlayerPrefs.SetInt("singlePlayerGamesPlayed", 0);
		PlayerPrefs.SetInt("singlePlayerKillStreak", 0);
		PlayerPrefs.SetInt("singlePlayerHours", 0);
		PlayerPrefs.SetInt("singlePlayerMinutes", 0);
		PlayerPrefs.SetInt("singlePlayerSeconds", 0);
		PlayerPrefs.SetString("bestSinglePlayerTime", "00:00:00");
	}

	public virtual void ResetMultiPlayerPrefs()
	{
		PlayerPrefs.SetString("multiPlayerScore", "0");
		PlayerPrefs.SetInt("multiPlayerKillStreak", 0);
		PlayerPrefs.SetInt("multiPlayerHours", 0);
		PlayerPrefs.SetInt("multiPlayerMinutes", 0);
		PlayerPrefs.SetInt("multiPlayerSeconds", 0);
		PlayerPrefs.SetString("bestMultiPlayerTime", "00:00:00");
	}

	public virtual void Main()
	{
	}
}
