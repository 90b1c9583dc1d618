using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class HowToPlayMusicUnique : MonoBehaviour
{
  
	public IEnumerator OnLevelWasLoaded()
    {
        UnityEngine.Object.DontDestroyOnLoad((UnityEngine.Object)this.transform.gameObject);
        if (this.transform.name == "HowToPlayMusic2")
            UnityEngine.Object.Destroy((UnityEngine.Object)GameObject.Find("HowToPlayMusic"));
        yield return (object)null;
        this.transform.name = "HowToPlayMusic2";
    }
}
