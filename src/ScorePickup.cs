/*
 * On any collision, adds scoreValue to the ScoreManager on the object named "ScoreManager2",
 * spawns scorePickupParticle at this position, then destroys this pickup.
 */
using UnityEngine;

[System.Serializable]
public class ScorePickup : MonoBehaviour
{

	public int scoreValue;
	public GameObject scorePickupParticle;

	public virtual void OnCollisionEnter( Collision trigger  ) 
	{
		((ScoreManager)GameObject.Find( "ScoreManager2" ).GetComponent( typeof( ScoreManager ) )).AddScorePickup( scoreValue );
		Object.Instantiate( scorePickupParticle, transform.position, Quaternion.identity );
		Destroy( transform.gameObject );
	}

	public virtual void Main()
	{
	}

}
