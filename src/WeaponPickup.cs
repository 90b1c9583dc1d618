using UnityEngine;

[System.Serializable]
public class WeaponPickup : MonoBehaviour
{

	public GameObject weaponPickupParticle;

	/// <summary>
	/// Raises the weapon level of the player that picked it up, tells the object named
	/// "ScoreManager2", spawns the particle effect, then removes the pickup.
	/// </summary>
	public virtual void OnCollisionEnter( Collision trigger  ) 
	{
		((PlayerFunctions)trigger.gameObject.GetComponent( typeof( PlayerFunctions ) )).weaponPickups++;
		((ScoreManager)GameObject.Find( "ScoreManager2" ).GetComponent( typeof( ScoreManager ) )).PickedUpWeapon();
		Object.Instantiate( weaponPickupParticle, transform.position, Quaternion.identity );
		Destroy( transform.gameObject );
	}

	public virtual void Main()
	{
	}

}
