/*
 * Bounces a Player-tagged body away from the star object when it collides with this object. The
 * player is stopped, turned toward star and pushed backward with a fixed force, then canMove on
 * its PlayerFunctions is set back to true 0.1 seconds later.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Rebound : MonoBehaviour
{
	public GameObject star;

	/// <summary>
	/// Force magnitude, set to 100 in the constructor.
	/// </summary>
	private float reboundSpeed;

	public Rebound()
	{
		reboundSpeed = 100;
	}

	public virtual System.Collections.IEnumerator OnCollisionEnter(Collision trigger)
	{
		if (trigger.transform.tag == "Player")
		{
			// The player is turned to face star; a negative force along its forward axis pushes it away.
			trigger.transform.LookAt(star.transform.position);
			RuntimeServices.SetProperty(trigger.transform.gameObject.GetComponent("PlayerFunctions"), "canMove", false);
			trigger.transform.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
			// Forward now points at star, so a force of -100 along it pushes the player away.
			trigger.transform.GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * -reboundSpeed);
			yield return new WaitForSeconds(0.1f);
			RuntimeServices.SetProperty(trigger.transform.gameObject.GetComponent("PlayerFunctions"), "canMove", true);
		}
	}

	public virtual void Main()
	{
	}
}
