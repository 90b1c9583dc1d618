/*
 * Halves the player's fireSpeed on touch, then doubles it after duration seconds.
 */
using UnityEngine;
using System.Collections;

public class AttackSpeedPickup : MonoBehaviour {
	public int duration;
	
	IEnumerator OnTriggerEnter (Collider trigger) {
		if(trigger.tag == "Player"){
			var tempSpeed = ((PlayerFunctions)trigger.transform.gameObject.GetComponent("PlayerFunctions")).fireSpeed;
			((PlayerFunctions)trigger.transform.gameObject.GetComponent("PlayerFunctions")).fireSpeed = tempSpeed/2;
			// The restore doubles the current value, so overlapping pickups still even out: 0.4
			// becomes 0.2, then 0.1, then 0.2 and 0.4.
			yield return new WaitForSeconds(duration);
			((PlayerFunctions)trigger.transform.gameObject.GetComponent("PlayerFunctions")).fireSpeed = ((PlayerFunctions)trigger.transform.gameObject.GetComponent("PlayerFunctions")).fireSpeed * 2;
		}
	}
	
	void Main () {}
}
