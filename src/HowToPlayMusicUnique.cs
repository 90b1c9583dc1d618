/*
 * Keeps this music object across scene loads. Once renamed HowToPlayMusic2, each later load
 * destroys the object named HowToPlayMusic. The rename happens one frame after the load.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class HowToPlayMusicUnique : MonoBehaviour
{
  
	public IEnumerator OnLevelWasLoaded()
    {
        UnityEngine.Object.DontDestroyOnLoad(this.transform.gameObject);
        if (this.transform.name == "HowToPlayMusic2")
            UnityEngine.Object.Destroy(GameObject.Find("HowToPlayMusic"));
        yield return null;
        this.transform.name = "HowToPlayMusic2";
    }
}
