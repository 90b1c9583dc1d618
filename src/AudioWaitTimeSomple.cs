/*
 * Plays the attached audio once, waitTime seconds after it starts.
 */
using UnityEngine;
using System.Collections;

public class AudioWaitTimeSomple : MonoBehaviour {
	public float waitTime;
	
	IEnumerator Start () {
		yield return new WaitForSeconds(waitTime);
		audio.Play();
	}
	
	void Main () {}
}
