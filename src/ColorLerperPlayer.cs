/*
 * Cycles a particle system's start colour by nudging one RGB channel at a time. Start copies the
 * current start colour into bodyColor and calls ChangeColor, which adjusts the channels and starts
 * RecheckColors. That coroutine waits changeInterval seconds, writes bodyColor back to the
 * particle system and calls ChangeColor again, so the two methods loop for the object's whole
 * lifetime.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ColorLerperPlayer : MonoBehaviour{
	
	public Color bodyColor;
 	public float changeColorSpeed = 1;
 	public float changeInterval = 0.1f;

 	public virtual void Start() {
    	// grabs the color of the particle
   		bodyColor = particleSystem.startColor;
   		ChangeColor();
	}

  	public virtual void ChangeColor() {
	    // Each check moves one channel whenever both of its conditions hold. For example, with red
	    // at 1 and blue at 0, green rises each pass. The step is changeColorSpeed times the
	    // deltaTime of the frame the call runs in, not changeInterval, and no channel is clamped.
	    if (bodyColor.r >= 1 && bodyColor.b <= 0) {
	       bodyColor.g = bodyColor.g + changeColorSpeed * Time.deltaTime;
	    }
	    if (bodyColor.g >= 1 && bodyColor.r >= 0) {
	       bodyColor.r = bodyColor.r - changeColorSpeed * Time.deltaTime;
	    }
	    if (bodyColor.r <= 0 && bodyColor.b <= 1) {
	       bodyColor.b = bodyColor.b + changeColorSpeed * Time.deltaTime;
	    }
	    if (bodyColor.b >= 1 && bodyColor.g >= 0) {
	       bodyColor.g = bodyColor.g - changeColorSpeed * Time.deltaTime;
	    }
	    if (bodyColor.g <= 0 && bodyColor.r <= 1) {
	       bodyColor.r = bodyColor.r + changeColorSpeed * Time.deltaTime;
	    }
	    if (bodyColor.r >= 1 && bodyColor.b >= 0) {
	       bodyColor.b = bodyColor.b - changeColorSpeed * Time.deltaTime;
	    }        
	 
	    StartCoroutine(RecheckColors());
	}

	public virtual IEnumerator RecheckColors() {
	    yield return new WaitForSeconds(changeInterval);
	    particleSystem.startColor = bodyColor;
	    ChangeColor();
	}
}
