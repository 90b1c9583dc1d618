/*
 * Drives a player ship each frame: reads keyboard, mouse and gamepad axes, pushes its Rigidbody
 * with per-axis speed caps and idle damping, spawns copies of the current weapon prefab on a
 * shared reload timer, and toggles a looping shot sound. Start must run first, since it caches the
 * player and camera depths that turn the cursor into a world point and fetches the score manager
 * that Update and OnTriggerEnter call by name at run time. A single-player path and two
 * multiplayer paths, chosen by isMultiplayer, isPlayer1 and isPlayer2, share the same reload time,
 * weapon and audio state.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PlayerFunctions : MonoBehaviour
{
	/// <summary>
	/// True while the shot sound is set to loop; ShootAudio flips it, so the shooting code starts
	/// the sound only when it is false and stops it only when it is true.
	/// </summary>
	public bool playAudio;

	/// <summary>
	/// Set while the aim stick is deflected, so that centring the stick stops the sound and
	/// releasing the mouse button does not.
	/// </summary>
	public bool usingController;

	/// <summary>
	/// Same role as usingController, but for player one's gamepad aim in multiplayer.
	/// </summary>
	public bool usingControllerMP;

	public bool isMultiplayer;

	public bool isPlayer1;

	public bool isPlayer2;

	public GameObject[] colorParticles;

	/// <summary>
	/// When false, movement input is ignored; Rebound clears it for 0.1 seconds after a bump.
	/// </summary>
	public bool canMove;

	public bool mayShoot;

	public bool emit;

	public bool speedUpgrade;

	/// <summary>
	/// Weapon prefabs; Start equips index 0 and ChangeWeapon picks others.
	/// </summary>
	public GameObject[] weapons;

	public GameObject weapon;

	public GameObject shot;

	public GameObject bullet;

	/// <summary>
	/// Sent to each new shot through SetWeaponLevel, but only when above zero.
	/// </summary>
	public int weaponPickups;

	/// <summary>
	/// Time.time after which the next shot may fire; every firing path reads and sets it, so with a
	/// positive fireSpeed the mouse and the stick cannot both fire in one reload window.
	/// </summary>
	private float reloadTime;

	public float speedUpgradeDuration;

	public float speedBonusPickupTime;

	public float moveSpeed;

	/// <summary>
	/// Cap applied to x and y separately, so diagonal speed can reach about 1.41 times this value.
	/// </summary>
	public float maxSpeed;

	public float fireSpeed;

	public float normalFireSpeed;

	public float tempFireSpeed;

	public float vertical;

	public float horizontal;

	/// <summary>
	/// Its difference from cameraZ is the camera-to-player distance that ScreenToWorldPoint needs.
	/// </summary>
	public float playerZ;

	public float cameraZ;

	/// <summary>
	/// Seconds left before a slow-motion pulse is allowed; starting at 1 blocks pulses during the
	/// first second.
	/// </summary>
	private float pulseTimeStart;

	public int weaponDamage;

	public Vector3 shootDirection;

	public Vector3 mousePos;

	public Vector3 normal;

	public Vector3 endPoint;

	public Component bodyParticle;

	/// <summary>
	/// Found by object name in Start and used only through late-bound property reads and method
	/// calls, so a misspelt member name fails at run time rather than at compile time.
	/// </summary>
	public Component ScoreManager;

	public PlayerFunctions()
	{
		canMove = true;
		mayShoot = true;
		moveSpeed = 10f;
		pulseTimeStart = 1;
	}

	/// <summary>
	/// Runs as a coroutine: caches depth, body particles and the first weapon, then waits one frame
	/// before finding ScoreManager2 and the camera depth, so those keep their defaults until then.
	/// </summary>
	public virtual System.Collections.IEnumerator Start()
	{
		// Restores normal time, which the slow-motion check requires to be above zero.
		Time.timeScale = 1;
		playerZ = transform.position.z;
		bodyParticle = GameObject.Find("Body").GetComponent("ParticleSystem");
		// Requires weapons to hold at least one entry.
		weapon = weapons[0];
		yield return null;
		this.ScoreManager = GameObject.Find("ScoreManager2").GetComponent("ScoreManager");
		// The camera follows the score manager's isMultiplayer, not this component's own field:
		// one shared camera in single player, otherwise a child camera named after the player
		// object.
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.ScoreManager, "isMultiplayer"), false))
		{
			cameraZ = GameObject.Find("Camera").transform.position.z;
		}
		else if (transform.name == "Player1")
		{
			this.cameraZ = this.transform.Find("Camera1").transform.position.z;
		}
		else if (transform.name == "Player2")
		{
			this.cameraZ = this.transform.Find("Camera2").transform.position.z;
		}
	}

	public virtual void Update()
	{
		// Counts the cooldown down; it stops decreasing once at or below zero.
		if (!(pulseTimeStart <= 0))
		{
			pulseTimeStart -= Time.deltaTime;
		}
		// Fires on releasing the SlowMotion button or on the SlowMotion axis passing 0.5, so an
		// axis held past halfway requests a pulse every frame.
		if (Input.GetButtonUp("SlowMotion") || !(Input.GetAxis("SlowMotion") <= 0.5f))
		{
			// A pulse needs the cooldown expired, the manager's slowMoCharges plus theKey above
			// zero, and time not paused.
			if (!(pulseTimeStart > 0) && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(this.ScoreManager, "slowMoCharges"), UnityRuntimeServices.GetProperty(this.ScoreManager, "theKey")), 0)) && !(Time.timeScale <= 0))
			{
				UnityRuntimeServices.Invoke(this.ScoreManager, "SlowMoPulse", new object[0], typeof(MonoBehaviour));
			}
		}
		Vector3 velocity;
		if (!isMultiplayer)
		{
			mousePos = Input.mousePosition;
			// The stick is checked before the mouse, so in a frame where both ask to fire, the
			// stick shot sets reloadTime first.
			if (Input.GetAxis("AimX") != 0 || Input.GetAxis("AimY") != 0)
			{
				usingController = true;
				if (mayShoot && !(Time.time <= reloadTime))
				{
					// The normalised stick vector gives a point one unit from the ship; for
					// example, a stick reading of (0.5, 0.5) becomes about (0.71, 0.71).
					normal = new Vector3(Input.GetAxis("AimX"), Input.GetAxis("AimY"), 0);
					normal.Normalize();
					endPoint = (transform.position + normal);
					bullet = (GameObject)UnityEngine.Object.Instantiate(weapon, transform.position, Quaternion.identity);
					// Points the shot's forward axis at that point, with Vector3.left as the up
					// hint.
					bullet.transform.LookAt(endPoint, Vector3.left);
					if (weaponPickups > 0)
					{
						bullet.BroadcastMessage("SetWeaponLevel", weaponPickups);
					}
					// For example, firing at Time.time 5.0 with fireSpeed 0.2 blocks further shots
					// until Time.time passes 5.2.
					reloadTime = Time.time + fireSpeed;
					// Starts the looping sound on the first shot; later shots leave it running.
					if (!playAudio)
					{
						StartCoroutine(ShootAudio());
					}
				}
			}
			if (Input.GetButton("Fire1"))
			{
				usingController = false;
				if (mayShoot && !(Time.time <= reloadTime))
				{
					// Giving the cursor the camera-to-player distance as depth makes
					// ScreenToWorldPoint return a point on the player's plane; a camera at z -10
					// and a player at z 0 give depth 10.
					mousePos.z = (playerZ - cameraZ);
					shootDirection = Camera.main.ScreenToWorldPoint(mousePos);
					shot = (GameObject)UnityEngine.Object.Instantiate(weapon, transform.position, Quaternion.identity);
					shot.transform.LookAt(shootDirection);
					if (weaponPickups > 0)
					{
						shot.BroadcastMessage("SetWeaponLevel", weaponPickups);
					}
					reloadTime = Time.time + fireSpeed;
					if (!playAudio)
					{
						StartCoroutine(ShootAudio());
					}
				}
			}
			// Releasing the mouse button stops the loop, unless the stick is in use.
			if (Input.GetButtonUp("Fire1") && !usingController && playAudio)
			{
				StartCoroutine(ShootAudio());
			}
			// Centring the stick after aiming stops the loop and ends stick mode.
			if (Input.GetAxis("AimX") == 0 && Input.GetAxis("AimY") == 0 && usingController)
			{
				if (playAudio)
					StartCoroutine(ShootAudio());
				usingController = false;
			}
			if (canMove)
			{
				// Per-frame input is axis × moveSpeed × deltaTime; the Vertical and Horizontal
				// axes replace the p1 axes when either is non-zero.
				vertical = Input.GetAxis("Verticalp1") * moveSpeed;
				horizontal = Input.GetAxis("Horizontalp1") * moveSpeed;
				vertical *= Time.deltaTime;
				horizontal *= Time.deltaTime;
				if (Input.GetAxis("Vertical") != 0 || Input.GetAxis("Horizontal") != 0)
				{
					vertical = Input.GetAxis("Vertical") * moveSpeed;
					horizontal = Input.GetAxis("Horizontal") * moveSpeed;
					vertical *= Time.deltaTime;
					horizontal *= Time.deltaTime;
				}
				// Velocity is capped at ±maxSpeed only on an axis that has input; an idle axis is
				// damped further down instead.
				if (Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Horizontalp1") != 0)
				{
					emit = true;
					if (!(GetComponent<Rigidbody>().velocity.x <= maxSpeed))
					{
						velocity = GetComponent<Rigidbody>().velocity;
						velocity.x = maxSpeed;
						GetComponent<Rigidbody>().velocity = velocity;
					}
					if (!(GetComponent<Rigidbody>().velocity.x >= -maxSpeed))
					{
						velocity = GetComponent<Rigidbody>().velocity;
						velocity.x = -maxSpeed;
						GetComponent<Rigidbody>().velocity = velocity;
					}
				}
				if (Input.GetAxis("Vertical") != 0 || Input.GetAxis("Verticalp1") != 0)
				{
					emit = true;
					if (!(GetComponent<Rigidbody>().velocity.y <= maxSpeed))
					{
						velocity = GetComponent<Rigidbody>().velocity;
						velocity.y = maxSpeed;
						GetComponent<Rigidbody>().velocity = velocity;
					}
					if (!(GetComponent<Rigidbody>().velocity.y >= -maxSpeed))
					{
						velocity = GetComponent<Rigidbody>().velocity;
						velocity.y = -maxSpeed;
						GetComponent<Rigidbody>().velocity = velocity;
					}
				}
				// Dividing by 1.2 each frame decays an idle axis, for example 6 to 5 to about
				// 4.17; the decay rate depends on frame rate because it does not use deltaTime.
				if (horizontal == 0)
				{
					velocity = GetComponent<Rigidbody>().velocity;
					velocity.x = velocity.x / 1.2f;
					GetComponent<Rigidbody>().velocity = velocity;
				}
				if (vertical == 0)
				{
					velocity = GetComponent<Rigidbody>().velocity;
					velocity.y = velocity.y / 1.2f;
					GetComponent<Rigidbody>().velocity = velocity;
				}
				if (horizontal == 0 && vertical == 0)
				{
					// emit is cleared once neither axis has input.
					emit = false;
				}
				// Force is the frame's movement value × 1000; a full axis, moveSpeed 10 and
				// deltaTime 0.016 give 160, so the push grows with frame time.
				GetComponent<Rigidbody>().AddForce(new Vector3(horizontal * 1000, 0, 0));
				GetComponent<Rigidbody>().AddForce(new Vector3(0, vertical * 1000, 0));
			}
		}
		if (isMultiplayer)
		{
			// Player one fires with the mouse through Camera1 and can also move and aim with the
			// p1MC gamepad axes.
			if (isPlayer1)
			{
				mousePos = Input.mousePosition;
				if (Input.GetButton("Fire1"))
				{
					usingController = false;
					if (mayShoot && !(Time.time <= reloadTime))
					{
						mousePos.z = (playerZ - cameraZ);
						// Uses the object named Camera1 instead of Camera.main; Start read cameraZ
						// from a child camera with the same name.
						shootDirection = ((Camera)GameObject.Find("Camera1").GetComponent(typeof(Camera))).ScreenToWorldPoint(mousePos);
						shot = (GameObject)UnityEngine.Object.Instantiate(weapon, transform.position, Quaternion.identity);
						shot.transform.LookAt(shootDirection);
						if (weaponPickups > 0)
						{
							shot.BroadcastMessage("SetWeaponLevel", weaponPickups);
						}
						reloadTime = Time.time + fireSpeed;
						if (!playAudio)
						{
							StartCoroutine(ShootAudio());
						}
					}
				}
				if (Input.GetButtonUp("Fire1") && !usingController && playAudio)
				{
					StartCoroutine(ShootAudio());
				}
				if (canMove)
				{
					// Keyboard axes drive movement only while both p1MC stick axes are centred,
					// and the next branch runs only when they are not, so each frame uses one of
					// the two.
					if (Input.GetAxis("Verticalp1MC") == 0 && Input.GetAxis("Horizontalp1MC") == 0)
					{
						vertical = Input.GetAxis("Vertical") * moveSpeed;
						horizontal = Input.GetAxis("Horizontal") * moveSpeed;
						vertical *= Time.deltaTime;
						horizontal *= Time.deltaTime;
						if (Input.GetAxis("Horizontal") != 0)
						{
							emit = true;
							if (!(GetComponent<Rigidbody>().velocity.x <= maxSpeed))
							{
								velocity = GetComponent<Rigidbody>().velocity;
								velocity.x = maxSpeed;
								GetComponent<Rigidbody>().velocity = velocity;
							}
							if (!(GetComponent<Rigidbody>().velocity.x >= -maxSpeed))
							{
								velocity = GetComponent<Rigidbody>().velocity;
								velocity.x = -maxSpeed;
								GetComponent<Rigidbody>().velocity = velocity;
							}
						}
						if (Input.GetAxis("Vertical") != 0)
						{
							emit = true;
							if (!(GetComponent<Rigidbody>().velocity.y <= maxSpeed))
							{
								velocity = GetComponent<Rigidbody>().velocity;
								velocity.y = maxSpeed;
								GetComponent<Rigidbody>().velocity = velocity;
							}
							if (!(GetComponent<Rigidbody>().velocity.y >= -maxSpeed))
							{
								velocity = GetComponent<Rigidbody>().velocity;
								velocity.y = -maxSpeed;
								GetComponent<Rigidbody>().velocity = velocity;
							}
						}
						if (horizontal == 0)
						{
							velocity = GetComponent<Rigidbody>().velocity;
							velocity.x = velocity.x / 1.2f;
							GetComponent<Rigidbody>().velocity = velocity;
						}
						if (vertical == 0)
						{
							velocity = GetComponent<Rigidbody>().velocity;
							velocity.y = velocity.y / 1.2f;
							GetComponent<Rigidbody>().velocity = velocity;
						}
						else
						{
							emit = false;
						}
						GetComponent<Rigidbody>().AddForce(new Vector3(horizontal * 1000, 0, 0));
						GetComponent<Rigidbody>().AddForce(new Vector3(0, vertical * 1000, 0));
					}
					if (Input.GetAxis("Verticalp1MC") != 0 || Input.GetAxis("Horizontalp1MC") != 0)
					{
						vertical = Input.GetAxis("Verticalp1MC") * moveSpeed;
						horizontal = Input.GetAxis("Horizontalp1MC") * moveSpeed;
						vertical *= Time.deltaTime;
						horizontal *= Time.deltaTime;
						if (Input.GetAxis("Horizontalp1MC") != 0)
						{
							emit = true;
							if (!(GetComponent<Rigidbody>().velocity.x <= maxSpeed))
							{
								velocity = GetComponent<Rigidbody>().velocity;
								velocity.x = maxSpeed;
								GetComponent<Rigidbody>().velocity = velocity;
							}
							if (!(GetComponent<Rigidbody>().velocity.x >= -maxSpeed))
							{
								velocity = GetComponent<Rigidbody>().velocity;
								velocity.x = -maxSpeed;
								GetComponent<Rigidbody>().velocity = velocity;
							}
						}
						if (Input.GetAxis("Verticalp1MC") != 0)
						{
							emit = true;
							if (!(GetComponent<Rigidbody>().velocity.y <= maxSpeed))
							{
								velocity = GetComponent<Rigidbody>().velocity;
								velocity.y = maxSpeed;
								GetComponent<Rigidbody>().velocity = velocity;
							}
							if (!(GetComponent<Rigidbody>().velocity.y >= -maxSpeed))
							{
								velocity = GetComponent<Rigidbody>().velocity;
								velocity.y = -maxSpeed;
								GetComponent<Rigidbody>().velocity = velocity;
							}
						}
						if (horizontal == 0)
						{
							velocity = GetComponent<Rigidbody>().velocity;
							velocity.x = velocity.x / 1.2f;
							GetComponent<Rigidbody>().velocity = velocity;
						}
						if (vertical == 0)
						{
							velocity = GetComponent<Rigidbody>().velocity;
							velocity.y = velocity.y / 1.2f;
							GetComponent<Rigidbody>().velocity = velocity;
						}
						else
						{
							emit = false;
						}
						GetComponent<Rigidbody>().AddForce(new Vector3(horizontal * 1000, 0, 0));
						GetComponent<Rigidbody>().AddForce(new Vector3(0, vertical * 1000, 0));
					}
					// Player one's stick aim is read only while canMove is true, unlike the mouse
					// fire above.
					if (Input.GetAxis("AimXp1MC") != 0 || Input.GetAxis("AimYp1MC") != 0)
					{
						usingControllerMP = true;
						if (mayShoot && !(Time.time <= reloadTime))
						{
							normal = new Vector3(Input.GetAxis("AimXp1MC"), Input.GetAxis("AimYp1MC"), 0);
							normal.Normalize();
							endPoint = (transform.position + normal);
							bullet = (GameObject)UnityEngine.Object.Instantiate(weapon, transform.position, Quaternion.identity);
							bullet.transform.LookAt(endPoint, Vector3.left);
							if (weaponPickups > 0)
							{
								bullet.BroadcastMessage("SetWeaponLevel", weaponPickups);
							}
							reloadTime = Time.time + fireSpeed;
							if (!playAudio)
							{
								StartCoroutine(ShootAudio());
							}
						}
					}
				}
				// Stops the loop when player one's aim stick returns to centre.
				if (Input.GetAxis("AimXp1MC") == 0 && Input.GetAxis("AimYp1MC") == 0 && usingControllerMP)
				{
					if (playAudio)
						StartCoroutine(ShootAudio());
					usingControllerMP = false;
				}
			}
			// Player two moves with the p2 axes and fires only with the AimX/AimY stick, which it
			// shares with the single-player stick code along with usingController.
			if (isPlayer2)
			{
				if (canMove)
				{
					vertical = Input.GetAxis("Verticalp2") * moveSpeed;
					horizontal = Input.GetAxis("Horizontalp2") * moveSpeed;
					vertical *= Time.deltaTime;
					horizontal *= Time.deltaTime;
					if (Input.GetAxis("Horizontalp2") != 0)
					{
						emit = true;
						if (!(GetComponent<Rigidbody>().velocity.x <= maxSpeed))
						{
							velocity = GetComponent<Rigidbody>().velocity;
							velocity.x = maxSpeed;
							GetComponent<Rigidbody>().velocity = velocity;
						}
						if (!(GetComponent<Rigidbody>().velocity.x >= -maxSpeed))
						{
							velocity = GetComponent<Rigidbody>().velocity;
							velocity.x = -maxSpeed;
							GetComponent<Rigidbody>().velocity = velocity;
						}
					}
					if (Input.GetAxis("Verticalp2") != 0)
					{
						emit = true;
						if (!(GetComponent<Rigidbody>().velocity.y <= maxSpeed))
						{
							velocity = GetComponent<Rigidbody>().velocity;
							velocity.y = maxSpeed;
							GetComponent<Rigidbody>().velocity = velocity;
						}
						if (!(GetComponent<Rigidbody>().velocity.y >= -maxSpeed))
						{
							velocity = GetComponent<Rigidbody>().velocity;
							velocity.y = -maxSpeed;
							GetComponent<Rigidbody>().velocity = velocity;
						}
					}
					if (horizontal == 0)
					{
						velocity = GetComponent<Rigidbody>().velocity;
						velocity.x = velocity.x / 1.2f;
						GetComponent<Rigidbody>().velocity = velocity;
					}
					if (vertical == 0)
					{
						velocity = GetComponent<Rigidbody>().velocity;
						velocity.y = velocity.y / 1.2f;
						GetComponent<Rigidbody>().velocity = velocity;
					}
					else
					{
						emit = false;
					}
					GetComponent<Rigidbody>().AddForce(new Vector3(horizontal * 1000, 0, 0));
					GetComponent<Rigidbody>().AddForce(new Vector3(0, vertical * 1000, 0));
				}
				if (Input.GetAxis("AimX") != 0 || Input.GetAxis("AimY") != 0)
				{
					usingController = true;
					if (mayShoot && !(Time.time <= reloadTime))
					{
						normal = new Vector3(Input.GetAxis("AimX"), Input.GetAxis("AimY"), 0);
						normal.Normalize();
						endPoint = (transform.position + normal);
						bullet = (GameObject)UnityEngine.Object.Instantiate(weapon, transform.position, Quaternion.identity);
						bullet.transform.LookAt(endPoint, Vector3.left);
						if (weaponPickups > 0)
						{
							bullet.BroadcastMessage("SetWeaponLevel", weaponPickups);
						}
						reloadTime = Time.time + fireSpeed;
						if (!playAudio)
						{
							StartCoroutine(ShootAudio());
						}
					}
				}
				if (Input.GetAxis("AimX") == 0 && Input.GetAxis("AimY") == 0 && usingController)
				{
					if (playAudio)
						StartCoroutine(ShootAudio());
					usingController = false;
				}
			}
		}
	}

	/// <summary>
	/// Works as a toggle: when the sound is off, it turns looping on, plays, waits 0.1 seconds and
	/// plays again from the start; when it is on, it clears looping so the clip stops at the end of
	/// its current pass. The flag flips at once, so a second call during the wait takes the stop
	/// branch.
	/// </summary>
	public virtual System.Collections.IEnumerator ShootAudio()
	{
		if (!playAudio)
		{
			playAudio = true;
			GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(0.1f);
			GetComponent<AudioSource>().Play();
		}
		else if (playAudio)
		{
			playAudio = false;
			GetComponent<AudioSource>().loop = false;
		}
	}

	/// <summary>
	/// Has no range check, so a number outside weapons throws IndexOutOfRangeException; the new
	/// prefab takes effect from the next shot.
	/// </summary>
	public virtual void ChangeWeapon(int weaponNumber)
	{
		weapon = weapons[weaponNumber];
	}

	/// <summary>
	/// Sets the start colour of the ParticleSystem on each colorParticles entry; particles already
	/// emitted keep their colour.
	/// </summary>
	public virtual void ChangeColor(Color color1)
	{
		for (int i = 0; i < colorParticles.Length; i++)
		{
			((ParticleSystem)colorParticles[i].GetComponent(typeof(ParticleSystem))).startColor = color1;
		}
	}

	/// <summary>
	/// Destroys whatever enters this ship's trigger, then calls the score manager's LoseLife with
	/// 1, the ship's position and its object name.
	/// </summary>
	public virtual void OnTriggerEnter(Collider trigger)
	{
		UnityEngine.Object.Destroy(trigger.transform.gameObject);
		UnityRuntimeServices.Invoke(this.ScoreManager, "LoseLife", new object[]{1, transform.position, transform.name}, typeof(MonoBehaviour));
	}

	public virtual void Main()
	{
	}
}
