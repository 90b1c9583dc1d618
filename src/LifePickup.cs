using UnityEngine;

[System.Serializable]
public class LifePickup : MonoBehaviour
{

	public int lifeValue = 1;
	public GameObject lifePickupParticle;

	/// <summary>
	/// Gives the lives to the score held by the object named "ScoreManager2", spawns the particle
	/// effect, then removes the pickup.
	/// </summary>
	public virtual void OnCollisionEnter( Collision trigger  ) 
	{
		((ScoreManager)GameObject.Find( "ScoreManager2" ).GetComponent( typeof( ScoreManager ) )).AddLife( lifeValue );
		Object.Instantiate( lifePickupParticle, transform.position, Quaternion.identity );
		Destroy( transform.gameObject );
	}

	public virtual void Main()
	{
	}

}
