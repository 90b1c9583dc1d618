/*
 * Plays the object's default animation once, animationDelay seconds after it starts.
 */
using UnityEngine;
using System.Collections;

public class AnimationTimer : MonoBehaviour {
	public float animationDelay;
	IEnumerator Start () {
		yield return new WaitForSeconds(animationDelay);
		animation.Play();
	}
	
	void Main () {}
}
