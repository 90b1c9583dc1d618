/*
 * Plays the Camera-PlayerDeath clip on this object when PlayerDies is called.
 */
using UnityEngine;

public class ChangeAnimation : MonoBehaviour {
	
	public void PlayerDies () {
		animation.Play("Camera-PlayerDeath");
	}
	
	void Main () {}
}
