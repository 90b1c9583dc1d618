/*
 * Enemy that chases a player, glows while pulsed, and on any trigger contact awards score, spawns
 * effects and destroys itself. Start finds the ScoreManager on the object named "ScoreManager2"
 * and, only while its showLife is positive, picks a target and moves the enemy to z = -25. Update
 * steers toward that target and fades the emissive colour, and Pulse sets the time window that
 * Update reads.
 */
using UnityEngine;

[System.Serializable]
public class Enemy : MonoBehaviour{
	
	public GameObject player;
	public int lives;
	public float moveSpeed;
	public GameObject missile;
	public GameObject deathParticle;
	public int damagePoints;
	public int killScore;
	public ScoreManager gui;
	private int pulseMultiplier = 1;
	
	public GameObject graphics ;
	public float ememyPulseEffect = 0.0f;
	public float enemyPulseDuration=0.0f;
	public float pulseColorChangeSpeed;
	public float triggerTime=0.0f;
	public Color normalColor ;
	public Color pulseColor ;

	public bool affectedByPulse;
	public bool isMultiplayer;
	public GameObject pickupManager;
	public bool died = false;
	
	public virtual void Start () {
		// The ScoreManager lookup always runs, but target selection is skipped when showLife is
		// zero or less, so Update moves the enemy only if player was set some other way.
		gui = (ScoreManager)GameObject.Find("ScoreManager2").GetComponent(typeof(ScoreManager));
		if (gui.showLife > 0 ) {
			transform.parent = null;
			isMultiplayer = gui.isMultiplayer;
			if (isMultiplayer==false) {
				player = GameObject.Find("Player");
			} else {
				// Random.Range with ints excludes the upper bound, so this picks index 0 or 1 of
				// gui.players.
				player = gui.players [Random.Range(0, 2)];
			}
			Vector3 tempVectz = transform.position;
			tempVectz.z = -25;
			transform.position = tempVectz;
		}
	}
	
	public virtual void Update () {
		if (player!=null) {
			// The up hint is used only as a direction, so (0,90,0) acts as world up. Translate
			// then moves along the new local forward, toward the target.
			transform.LookAt(player.transform.position, new Vector3(0,90,0));
			transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
		} 
		if (affectedByPulse == true){
			// The colour is set before ememyPulseEffect changes, so it trails by one frame. For
			// example, after Pulse(2) with pulseColorChangeSpeed 0.5, the effect rises by
			// deltaTime/0.5 per frame and reaches 1 in about half a second. It holds until two
			// seconds after the trigger, then falls back to 0 over another half second.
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
	
	public virtual void OnTriggerEnter (Collider trigger) {
		Die();
	}

	public virtual void OnTriggerExit (Collider trigger) {
		Debug.Log("I am out!");
	}

	public virtual void Die() {
		// The died flag lets Die run only once, even if several triggers fire before Destroy takes
		// effect.
		if (died == true) return;
		died = true;
		gui.AddPoints(killScore);
		Instantiate(deathParticle, transform.position, transform.rotation);
		// A pickup spawns only when the enemy dies with x between -150 and 170 and y between -100
		// and 85; points and the death particle are given regardless.
		if (transform.position.x < 170 && transform.position.x > -150 && transform.position.y < 85 && transform.position.y > -100 ) {  
			Instantiate(pickupManager, transform.position, Quaternion.identity);	
		}

		Destroy(transform.gameObject);
	}

	public virtual void Pulse(float pulseDuration) {
		// Only the start time and duration are recorded here; Update derives the colour fade from
		// them each frame.
		triggerTime = Time.time;
		enemyPulseDuration = pulseDuration;
	}

}
