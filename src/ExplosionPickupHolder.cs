/*
 * On any collision, tells the ScoreManager a bomb was picked up, resets its life-loss state and
 * lowers its explosivePickups count. It then disables its own collider, destroys childs, calls
 * Explode on the explosion object's ExplosionPickup, and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class ExplosionPickupHolder : MonoBehaviour{
	
	public GameObject explosion;
	public GameObject childs;

	
	public virtual void OnCollisionEnter (Collision trigger) {
		ScoreManager scoreManager;
		scoreManager = (ScoreManager)GameObject.Find("ScoreManager2").GetComponent(typeof(ScoreManager));
		scoreManager.PickedUpBomb();
		scoreManager.ResetCanLoseLife();
		scoreManager.explosivePickups-=1;
		((Collider)GetComponent(typeof(Collider))).enabled = false;
		
		// The collider was switched off just above, so no further collision can repeat the count
		// changes before this object is gone.
		Destroy(childs);
		ExplosionPickup tempExplosive;
		tempExplosive = (ExplosionPickup)explosion.GetComponent(typeof(ExplosionPickup));
		tempExplosive.Explode();
		Destroy(this.gameObject);
	}
}
