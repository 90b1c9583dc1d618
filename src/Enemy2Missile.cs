/*
 * Missile that flies straight along its facing at moveSpeed. It removes itself after ten seconds,
 * or on touching an object tagged Player, in which case the ScoreManager's LoseLife receives
 * weaponDamage, the missile's position and the hit object's name.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Enemy2Missile : MonoBehaviour{
	
	public int weaponDamage;
	public float moveSpeed;
	public float chargeTime;
	public Transform missile;
	
	public virtual IEnumerator Start () {
		rigidbody.velocity = transform.forward * moveSpeed;	
		yield return new WaitForSeconds(10);
		Destroy(gameObject);
	}
	
	public virtual void OnTriggerEnter (Collider trigger) {
		if(trigger.tag == "Player") {
			((ScoreManager)GameObject.Find("ScoreManager2").GetComponent(typeof(ScoreManager))).LoseLife(weaponDamage, transform.position, trigger.transform.name );
			Destroy(gameObject);
		}
	}
	
}
