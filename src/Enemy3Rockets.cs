/*
 * Rocket that aims at a player, flies toward it, and can be destroyed for points. Start runs as a
 * coroutine: it resolves the ScoreManager and target, points and launches its parent and itself,
 * and re-aims itself half a second later. One frame after that it enables its collider and
 * schedules its own destruction eight seconds on. Any trigger contact calls Die, which acts only
 * once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Enemy3Rockets : MonoBehaviour{

	public Transform player;
	public int life = 1;
	public float moveSpeed;
	public int weaponDamage =1;
	public GameObject destroyParticle;
	public ScoreManager gui;
	public int killScore;

	public bool isMultiplayer;
	public bool died=false;
	public GameObject pickupManager;
	
	public virtual IEnumerator Start () {
		gui = (ScoreManager)GameObject.Find("ScoreManager2").GetComponent(typeof(ScoreManager));
		// A target is chosen only while life plus theKey is positive. Otherwise player stays
		// unset, and the rocket is never launched, aimed or timed out.
		if (gui.life + gui.theKey > 0) {
			isMultiplayer = gui.isMultiplayer;
			if (isMultiplayer==false) {
				player = GameObject.Find("Player").transform;
			} else {
				player = gui.players [Random.Range(0, 2)].transform;
			}
		}
		if (player!=null) {
			// The rocket needs a parent with a Rigidbody. The parent is turned toward the target
			// and given a velocity along the rocket's own forward axis.
			transform.parent.transform.LookAt(player.transform.position, new Vector3(0,0,90));
			transform.parent.rigidbody.velocity = transform.forward * moveSpeed;
			rigidbody.velocity = transform.forward * moveSpeed;
			yield return new WaitForSeconds(.5f);
			// The re-aim checks that the chosen target still exists, in single and multiplayer alike.
			if (player!=null) { 
				transform.LookAt(player.transform.position, new Vector3(0,0,90));
				rigidbody.velocity = transform.forward * moveSpeed;
			}
			
			yield return null;
			((Collider)GetComponent(typeof(Collider))).enabled = true;
			
			// The eight-second delay counts from here, roughly half a second plus one frame after
			// Start began.
			Destroy(gameObject, 8);
		}
	}
	
	public virtual void OnTriggerEnter () {
		Die();
	}
	public virtual void Die() {
		if (died == false) {
			died = true;
			gui.AddPoints(killScore);
			Instantiate(destroyParticle, transform.position, transform.rotation);
			if (transform.position.x < 170 && transform.position.x > -150 && transform.position.y < 85 && transform.position.y > -100 ) {
				Instantiate(pickupManager, transform.position, Quaternion.identity); 
			}
			Destroy(transform.gameObject);
		}
	}
}
