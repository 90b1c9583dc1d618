/*
 * Enemy that flies toward its target until it comes within 100 units of the world origin. After a
 * random delay it switches to an attack mode in which it stops moving and fires missiles. Start
 * resolves the ScoreManager and target as the other enemies do, and Update aims, moves or fires
 * and runs the pulse glow. StartAttackMode delays StartAttack, and FireMissile charges for
 * chargeTime before spawning a missile aimed at the target. Trigger contacts route to Die.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Enemy2 : MonoBehaviour{
	
	public Transform player;
	public int reloadTime;
	public float chargeTime;
	public int lives;
	public float moveSpeed;
	public bool attacking = false;
	public bool startedAttack = false;
	public Transform shootPoint;
	public GameObject startAttackParticle;
	public GameObject deathParticle;
	public GameObject graphics;
	public GameObject missile;
	public GameObject pickupManager;
	public bool died = false;
	public int damagePoints;
	public int killScore;
	private int pulseMultiplier = 1;
	public float lastShotTime = 0;
	public ScoreManager gui;

	public float ememyPulseEffect = 0.0f;
	public float enemyPulseDuration=0.0f;
	public float pulseColorChangeSpeed;
	public float triggerTime=0.0f;
	public float fixedTime = 0.0f;
	public Color normalColor ;
	public Color pulseColor ;
	
	public bool affectedByPulse;
	public bool isMultiplayer;
	
	
	public virtual void Start () {
		gui = (ScoreManager)GameObject.Find("ScoreManager2").GetComponent(typeof(ScoreManager));
		if (gui.showLife > 0 ) {
			transform.parent = null;
			isMultiplayer = gui.isMultiplayer;
			if (isMultiplayer==false) {
				player = GameObject.Find("Player").transform;
			} else {
				// The target is cached once here; in multiplayer, index 0 or 1 of gui.players is
				// chosen at random.
				player = gui.players [Random.Range(0, 2)].transform;
			}
			Vector3 tempVectz = transform.position;
			tempVectz.z = -25;
			transform.position = tempVectz;
		}
		
	}
	
	public virtual void Update () {
		if (player!=null) {transform.LookAt(player.transform.position);}
		// Distance is measured from the world origin, not from the player. The startedAttack flag
		// makes this start the coroutine only once.
		if (Vector3.Distance(new Vector3(0,0,0), transform.position) < 100 && startedAttack == false ) {
			startedAttack=true;
		  	StartCoroutine(StartAttackMode());
		}
		if (affectedByPulse == true){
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
		// Once attacking is set it is never cleared, so forward movement stops for good and the
		// enemy only keeps turning to face the target.
		if (attacking == false) {
			transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
		}
		if (attacking == true) {
			// For example, with reloadTime 3 and a shot started at t=10, the next charge can start
			// just after t=13. Each missile appears chargeTime after its charge starts.
			if (Time.time > lastShotTime+reloadTime && player!=null) {
				GameObject tempClone;
				tempClone = (GameObject)Instantiate(startAttackParticle, shootPoint.position, Quaternion.identity);
				// Parenting the charge particle to the enemy makes it follow the enemy's movement
				// and rotation.
				tempClone.transform.parent = transform;
				StartCoroutine(FireMissile());
			}	
		}
	}
	
	public virtual void OnTriggerEnter (Collider trigger) {

		Die();
	}
	
	public virtual IEnumerator StartAttackMode() {
		// The int overload returns 1 or 2, so the attack begins one or two seconds after the enemy
		// comes within range.
		yield return new WaitForSeconds(Random.Range(1,3));
		StartAttack();
	}

	public virtual void StartAttack() {
		// graphics must carry an AnimationScript. Its speed is set to 1/16.5 before the attack
		// animation is started.
		attacking = true;
		((AnimationScript)graphics.GetComponent(typeof(AnimationScript))).animationSpeed = 1/16.5f;
		((AnimationScript)graphics.GetComponent(typeof(AnimationScript))).AttackAnim();
	}
	
	public virtual IEnumerator FireMissile() {
		// Stamping lastShotTime before the wait is what stops Update from starting another charge
		// while this one is still running.
		lastShotTime = Time.time;
		yield return new WaitForSeconds(chargeTime);
		// The target is checked again after the wait because it may have been destroyed during the
		// charge.
		if (player !=null) {
			GameObject shot;
			shot = (GameObject)Instantiate(missile, shootPoint.position, Quaternion.identity);
			// The missile is spawned unrotated and then turned toward the target, so
			// Enemy2Missile's Start launches it along this heading.
			shot.transform.LookAt(player.position);
			((AnimationScript)graphics.GetComponent(typeof(AnimationScript))).animationFrame = 0; //set animation to first frame
		}
	}

	/// <summary>
	/// Awards points and spawns effects once; the died flag stops a second trigger in the same
	/// frame.
	/// </summary>
	public virtual void Die() {
		if (died == true) return;
		died = true;
		gui.AddPoints(killScore);
		Instantiate(deathParticle, transform.position, transform.rotation);
		if (transform.position.x < 170 && transform.position.x > -150 && transform.position.y < 85 && transform.position.y > -100 ) {
			Instantiate(pickupManager, transform.position, Quaternion.identity);
		}
		Destroy(transform.gameObject);
	}

	public virtual void Pulse(float pulseDuration) {
		triggerTime = Time.time;
		enemyPulseDuration = pulseDuration;
	}

}
