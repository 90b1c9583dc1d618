/*
 * Enemy that slides straight toward its target and, when it dies, releases a deathRockets object
 * along with the usual points, particle and possible pickup. Start resolves the ScoreManager,
 * which is kept in a Component-typed field and cast back on every use, and caches the target.
 * Update moves the enemy and drives the same pulse glow as the other enemies, and Pulse sets the
 * glow window.
 */
using UnityEngine;

[System.Serializable]
public class Enemy3 : MonoBehaviour{
	
	public Transform player;
	public int lives;
	public float moveSpeed;
	public GameObject deathRockets;
	public GameObject deathParticle;
	public GameObject graphics;
	public int damagePoints;
	public int killScore;
	private int pulseMultiplier = 1;
	public Component gui;

	
	public bool affectedByPulse;
	public bool isMultiplayer;
	public bool died = false;
	public float ememyPulseEffect = 0.0f;
	public float enemyPulseDuration=0.0f;
	public float pulseColorChangeSpeed;
	public float triggerTime=0.0f;
	public float fixedTime = 0.0f;
	public Color normalColor ;
	public Color pulseColor ;
	
	public GameObject pickupManager;
	
	public virtual void Start () {
		gui = (ScoreManager)GameObject.Find("ScoreManager2").GetComponent(typeof(ScoreManager));
		if (((ScoreManager)gui).showLife>0 ) {
			transform.parent = null;
			isMultiplayer = ((ScoreManager)gui).isMultiplayer;
			if (isMultiplayer==false) {
				player = GameObject.Find("Player").transform;
			} else {
				player = ((ScoreManager)gui).players [Random.Range(0, 2)].transform;
			}
			Vector3 tempVectz = transform.position;
			tempVectz.z = -25;
			transform.position = tempVectz;
		}
	}
	
	public virtual void Update () {
		if (player!=null) {
			// MoveTowards steps at most moveSpeed times deltaTime and never past the target. For
			// example, moveSpeed 20 at 60 frames per second gives about 0.33 units per frame.
			transform.position = Vector3.MoveTowards(transform.position, player.position, (moveSpeed) * Time.deltaTime);
			Vector3 tempVect = transform.eulerAngles;
			// Yaw is forced to 270 every frame rather than turned toward the target, so the model
			// keeps a fixed facing while it moves.
			tempVect.y = 270;
			transform.eulerAngles = tempVect;
		}
		if (affectedByPulse){
			graphics.renderer.material.SetColor("_EmisColor", Color.Lerp(normalColor, pulseColor, ememyPulseEffect));
			if (Time.time < triggerTime+enemyPulseDuration &&
				ememyPulseEffect < 1.0f){
				ememyPulseEffect = ememyPulseEffect + 
				   (Time.deltaTime / pulseColorChangeSpeed);
					pulseMultiplier = 2;
			}
			if (Time.time > triggerTime+enemyPulseDuration &&
				ememyPulseEffect>0.0f){
				ememyPulseEffect = ememyPulseEffect - 
				   (Time.deltaTime / pulseColorChangeSpeed);
					pulseMultiplier = 1;
			}
		}
	}
	public virtual void ReleaseRockets () {
		// The rockets spawn at the enemy's position with no rotation.
		Instantiate(deathRockets, transform.position, Quaternion.identity);   
	}
	
	public virtual void OnTriggerEnter (Collider trigger) {
		Die();
	}
	
	public virtual void Die() {
		// Unlike the other enemies, the pickup is spawned before the particle and points, and the
		// rockets are released last before destruction. The died flag still limits this to a
		// single run.
		if (died == false) {
			died = true;
			if (transform.position.x < 170 && transform.position.x > -150 && transform.position.y < 85 && transform.position.y > -100 ) {
				Instantiate(pickupManager, transform.position, Quaternion.identity); 
			}
			Instantiate(deathParticle, transform.position, transform.rotation);
			((ScoreManager)gui).AddPoints(killScore);
			ReleaseRockets();
			Destroy(transform.gameObject);
		}
	}

	public virtual void Pulse(float pulseDuration) {
		triggerTime = Time.time;
		enemyPulseDuration = pulseDuration;
	}

}
