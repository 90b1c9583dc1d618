/*
 * Waits one second after start, then puts the assigned movie texture on this object's renderer
 * material and starts playback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class PlayMP4 : MonoBehaviour
{
	public MovieTexture movieTexture;
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(1);
		renderer.material.mainTexture = movieTexture;
		movieTexture.Play();
	}
}
