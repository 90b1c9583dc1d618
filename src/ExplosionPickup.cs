/*
 * Spawns the explosion prefab at this object's position and detaches the object from its parent.
 * Unless the ScoreManager is in slow motion, it rewinds the hit animation and plays the explosion
 * camera effect, on "Camera" in single player or on both "Camera1" and "Camera2" in multiplayer.
 * It then destroys this object.
 */
using UnityEngine;

[System.Serializable]
public class ExplosionPickup : MonoBehaviour{
	
	public GameObject explosion;
	

	public virtual void Explode () {
		Instantiate(explosion, transform.position, Quaternion.identity);
		transform.parent = null;
		ScoreManager scoreManager;
		scoreManager = (ScoreManager)GameObject.Find("ScoreManager2").GetComponent(typeof(ScoreManager));
		if (scoreManager.slomo ==false) {
			if (scoreManager.isMultiplayer == false) {
				// Rewinding "PlayerGetsHit" returns that clip to its start before the pickup
				// effect plays.
				GameObject.Find("Camera").animation.Rewind("PlayerGetsHit");
				GameObject.Find("Camera").animation.Play("ExplosionPickupCameraEffect");
			} else {
				GameObject.Find("Camera1").animation.Rewind("PlayerGetsHit");
				GameObject.Find("Camera2").animation.Rewind("PlayerGetsHit");		
				GameObject.Find("Camera1").animation.Play("ExplosionPickupCameraEffect");
				GameObject.Find("Camera2").animation.Play("ExplosionPickupCameraEffect");
			}
		}
		Destroy(this.gameObject);
	}
}
