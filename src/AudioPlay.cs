/*
 * Waits waitTime seconds after the object starts, then plays its attached audio.
 */
using UnityEngine;
using System.Collections;

public class AudioPlay : MonoBehaviour {
	public float waitTime; 
	IEnumerator Start () {
		yield return new WaitForSeconds (waitTime);
		audio.Play ();
	}
}
