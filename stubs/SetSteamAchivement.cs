// Stand-in for the bridge to the Steam achievement service: it records each achievement as set,
// once, and logs it. Nothing is sent anywhere.
using System.Collections.Generic;
using UnityEngine;

public class SetSteamAchivement : MonoBehaviour
{
	public List<string> unlocked = new List<string>();

	public void Unlock(string achievement)
	{
		if (unlocked.Contains(achievement)) return;
		unlocked.Add(achievement);
		Debug.Log("Steam: achievement " + achievement + " set");
	}
}
