/*
 * Reads input every frame to steer a Rigidbody, fire weapon prefabs and toggle a looping firing
 * sound, with the input set chosen by the isMultiplayer, isPlayer1 and isPlayer2 flags. Start
 * records the z depths used to turn the mouse position into a world point, then waits one frame
 * before looking up the ScoreManager component. Update pushes the body with per-axis forces,
 * clamps speed on axes that have input and damps axes that have none. All firing paths share
 * reloadTime as a cooldown, and all sound changes go through ShootAudio, which flips playAudio.
 * Any trigger contact destroys the other object and reports a lost life to ScoreManager.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class dg : MonoBehaviour
{
    /// <summary>
    /// Checked before the single-player, Player 1 keyboard and Player 2 movement blocks in Update;
    /// the Player 1 gamepad movement block does not read it.
    /// </summary>
    public bool canMove = true;

    /// <summary>
    /// Each firing path needs this and an expired reloadTime.
    /// </summary>
    public bool mayShoot = true;

    /// <summary>
    /// Scales raw axis input before deltaTime and the force factor of 1000; for example axis 1,
    /// moveSpeed 10 and deltaTime 0.02 give 0.2, which becomes a 200 force.
    /// </summary>
    public float moveSpeed = 10f;

    /// <summary>
    /// Per-axis speed limit, applied only while that axis has input; it stays 0 unless set
    /// elsewhere, and at 0 the clamp sets that axis's velocity to 0 each frame before the force is
    /// added.
    /// </summary>
    public float maxSpeed;

    /// <summary>
    /// Candidate prefabs for shots; Start takes index 0, so the array needs at least one element,
    /// and ChangeWeapon indexes it directly.
    /// </summary>
    public GameObject[] weapons;

    /// <summary>
    /// Prefab cloned once for each shot fired.
    /// </summary>
    public GameObject weapon;

    /// <summary>
    /// Game time after which the next shot may fire; a shot fires only when Time.time is strictly
    /// greater, e.g. firing at 5.0 with fireSpeed 0.25 blocks shots until after 5.25.
    /// </summary>
    private float reloadTime;

    /// <summary>
    /// Cooldown in seconds added to Time.time after each shot.
    /// </summary>
    public float fireSpeed;

    public float normalFireSpeed;

    public float tempFireSpeed;

    /// <summary>
    /// When above zero, each new shot receives it through a SetWeaponLevel broadcast.
    /// </summary>
    public int weaponPickups;

    public int weaponDamage;

    /// <summary>
    /// World point under the mouse that a mouse-fired shot is turned to face.
    /// </summary>
    public Vector3 shootDirection;

    /// <summary>
    /// Per-frame scaled vertical input; a value of exactly 0 triggers damping on y.
    /// </summary>
    public float vertical;

    public float horizontal;

    /// <summary>
    /// Set true when either movement axis has input and false when both scaled values are zero.
    /// </summary>
    public bool emit;

    public Component bodyParticle;

    /// <summary>
    /// Combined with cameraZ to give the mouse point's distance from the camera.
    /// </summary>
    public float playerZ;

    public float cameraZ;

    public GameObject[] colorParticles;

    public bool speedUpgrade;

    public float speedUpgradeDuration;

    public float speedBonusPickupTime;

    /// <summary>
    /// True while the looping shot sound is on; ShootAudio reads and flips it.
    /// </summary>
    public bool playAudio;

    /// <summary>
    /// True while the aim stick is off centre, so that centring the stick can turn the sound off
    /// once.
    /// </summary>
    public bool usingController;

    /// <summary>
    /// Same role as usingController for the Player 1 gamepad in multiplayer.
    /// </summary>
    public bool usingControllerMP;

    public bool isMultiplayer;

    public bool isPlayer1;

    public bool isPlayer2;

    public Vector3 mousePos;

    public GameObject shot;

    /// <summary>
    /// Unit aim direction from the stick, kept only on the x-y plane.
    /// </summary>
    public Vector3 normal;

    /// <summary>
    /// Point one unit from the body along the aim direction, used as the LookAt target.
    /// </summary>
    public Vector3 endPoint;

    public GameObject bullet;

    /// <summary>
    /// Found by name and called late-bound through the runtime services, so its members are looked
    /// up by string at run time.
    /// </summary>
    public Component ScoreManager;

    /// <summary>
    /// Runs as a coroutine, so everything after the yield happens one frame after the first part.
    /// </summary>
    public virtual IEnumerator Start()
    {
        Time.timeScale = 1f;
        // The body's depth; mousePos.z is later set to playerZ - cameraZ, e.g. body at 0 and
        // camera at -10 give 10.
        playerZ = transform.position.z;
        bodyParticle = GameObject.Find("Body").GetComponent("ParticleSystem");
        weapon = weapons[0];
        yield return null;
        ScoreManager = GameObject.Find("ScoreManager2").GetComponent("ScoreManager");
        // The isMultiplayer property on ScoreManager is read by name; when false the scene object
        // named Camera supplies the depth, otherwise a child camera chosen by this object's own
        // name does.
        if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(ScoreManager, "isMultiplayer"), false)) cameraZ = GameObject.Find("Camera").transform.position.z;
        else
        {
            // If the name is neither Player1 nor Player2, cameraZ keeps its default of 0.
            if (transform.name == "Player1") cameraZ = transform.Find("Camera1").transform.position.z;
            if (transform.name == "Player2") cameraZ = transform.Find("Camera2").transform.position.z;
        }
    }

    /// <summary>
    /// Three input branches run in order: single-player when isMultiplayer is false, Player 1 when
    /// isMultiplayer and isPlayer1 are set, and Player 2 whenever isPlayer2 is set, whatever
    /// isMultiplayer holds.
    /// </summary>
    public virtual void Update()
    {
        if (!isMultiplayer)
        {
            mousePos = Input.mousePosition;
            // Stick aiming: any nonzero aim axis marks controller use and may fire in the stick
            // direction.
            if (Input.GetAxis("AimX") != 0 || Input.GetAxis("AimY") != 0)
            {
                usingController = true;
                if (mayShoot && !(Time.time <= reloadTime))
                {
                    normal = new Vector3(Input.GetAxis("AimX"), Input.GetAxis("AimY"), 0f);
                    // Normalising makes the aim point one unit away whatever the stick deflection,
                    // so a half-pushed stick aims the same way as a full one.
                    normal.Normalize();
                    endPoint = transform.position + normal;
                    bullet = (GameObject) UnityEngine.Object.Instantiate(weapon, transform.position, Quaternion.identity);
                    // Vector3.left is passed as the up hint, so the shot's roll about its aim axis
                    // is fixed by that vector.
                    bullet.transform.LookAt(endPoint, Vector3.left);
                    if (weaponPickups > 0) bullet.BroadcastMessage("SetWeaponLevel", weaponPickups);
                    // Sets the shared cooldown, so stick and mouse shots cannot together exceed
                    // one shot per fireSpeed seconds.
                    reloadTime = Time.time + fireSpeed;
                    // Starts the looping sound only if it is not already on; later shots in the
                    // same burst leave it running.
                    if (!playAudio) StartCoroutine(ShootAudio());
                }
            }
            if (Input.GetButton("Fire1"))
            {
                usingController = false;
                if (mayShoot && !(Time.time <= reloadTime))
                {
                    // ScreenToWorldPoint needs z as the distance from the camera, so this projects
                    // the cursor onto the body's plane.
                    mousePos.z = playerZ - cameraZ;
                    shootDirection = Camera.main.ScreenToWorldPoint(mousePos);
                    shot = (GameObject)UnityEngine.Object.Instantiate(weapon, transform.position, Quaternion.identity);
                    shot.transform.LookAt(shootDirection);
                    if (weaponPickups > 0) shot.BroadcastMessage("SetWeaponLevel", weaponPickups);
                    reloadTime = Time.time + fireSpeed;
                    if (!playAudio) StartCoroutine(ShootAudio());
                }
            }
            // Releasing the mouse button calls ShootAudio again, which switches the sound off when
            // it is on.
            if (Input.GetButtonUp("Fire1") && !usingController) StartCoroutine(ShootAudio());
            // Centring the stick after stick aiming switches the sound off and clears the flag, so
            // this runs once per release.
            if (Input.GetAxis("AimX") == 0 && Input.GetAxis("AimY") == 0 && usingController)
            {
                StartCoroutine(ShootAudio());
                usingController = false;
            }
            if (canMove)
            {
                // The p1 axes give the default movement; the next block overrides them whenever
                // the Vertical or Horizontal axes have input.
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
                if (Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Horizontalp1") != 0)
                {
                    emit = true;
                    // The clamp runs only while horizontal input is held, so momentum above
                    // maxSpeed persists with no input, where damping takes over.
                    if (!(rigidbody.velocity.x <= maxSpeed))
                    {
                        Vector3 velocity = rigidbody.velocity;
                        velocity.x = maxSpeed;
                        rigidbody.velocity = velocity;
                    }
                    if (!(rigidbody.velocity.x >= -maxSpeed))
                    {
                        Vector3 velocity = rigidbody.velocity;
                        velocity.x = -maxSpeed;
                        rigidbody.velocity = velocity;
                    }
                }
                if (Input.GetAxis("Vertical") != 0 || Input.GetAxis("Verticalp1") != 0)
                {
                    emit = true;
                    if (!(rigidbody.velocity.y <= maxSpeed))
                    {
                        Vector3 velocity = rigidbody.velocity;
                        velocity.y = maxSpeed;
                        rigidbody.velocity = velocity;
                    }
                    if (!(rigidbody.velocity.y >= -maxSpeed))
                    {
                        Vector3 velocity = rigidbody.velocity;
                        velocity.y = -maxSpeed;
                        rigidbody.velocity = velocity;
                    }
                }
                // Damping divides the velocity by 1.2 each frame the scaled input is 0, e.g. 6
                // becomes 5 and then about 4.17; it is not scaled by deltaTime.
                if (horizontal == 0)
                {
                    Vector3 velocity = rigidbody.velocity;
                    velocity.x = velocity.x / 1.2f;
                    rigidbody.velocity = velocity;
                }
                if (vertical == 0)
                {
                    Vector3 velocity = rigidbody.velocity;
                    velocity.y = velocity.y / 1.2f;
                    rigidbody.velocity = velocity;
                }
                if (horizontal == 0 && vertical == 0) emit = false;
                // Forces use the deltaTime-scaled input times 1000, so the push per frame shrinks
                // as frame time drops.
                rigidbody.AddForce(new Vector3(horizontal * 1000, 0, 0));
                rigidbody.AddForce(new Vector3(0, vertical * 1000, 0));
            }
        }
        // Player 1 in multiplayer: the keyboard and mouse block runs only while the gamepad
        // movement stick is at rest, and the gamepad block runs otherwise.
        if (isMultiplayer && isPlayer1)
        {
            if (Input.GetAxis("Verticalp1MC") == 0 && Input.GetAxis("Horizontalp1MC") == 0)
            {
                mousePos = Input.mousePosition;
                if (Input.GetButton("Fire1"))
                {
                    usingController = false;
                    if (mayShoot && !(Time.time <= reloadTime))
                    {
                        mousePos.z = playerZ - cameraZ;
                        // Uses the Player 1 camera instead of Camera.main, searching for it by
                        // name on every shot.
                        shootDirection = ((Camera) GameObject.Find("Camera1").GetComponent(typeof(Camera))).ScreenToWorldPoint(mousePos);
                        shot = (GameObject)UnityEngine.Object.Instantiate(weapon, transform.position, Quaternion.identity);
                        shot.transform.LookAt(shootDirection);
                        if (weaponPickups > 0) shot.BroadcastMessage("SetWeaponLevel", weaponPickups);
                        reloadTime = Time.time + fireSpeed;
                        if (!playAudio) StartCoroutine(ShootAudio());
                    }
                }
                // Same release toggle as the single-player mouse path.
                if (Input.GetButtonUp("Fire1") && !usingController) StartCoroutine(ShootAudio());
                if (canMove)
                {
                    vertical = Input.GetAxis("Vertical") * moveSpeed;
                    horizontal = Input.GetAxis("Horizontal") * moveSpeed;
                    vertical *= Time.deltaTime;
                    horizontal *= Time.deltaTime;
                    if (Input.GetAxis("Horizontal") != 0)
                    {
                        emit = true;
                        if (!(rigidbody.velocity.x <= maxSpeed))
                        {
                            Vector3 velocity = rigidbody.velocity;
                            velocity.x = maxSpeed;
                            rigidbody.velocity = velocity;
                        }
                        if (!(rigidbody.velocity.x >= -maxSpeed))
                        {
                            Vector3 velocity = rigidbody.velocity;
                            velocity.x = -maxSpeed;
                            rigidbody.velocity = velocity;
                        }
                    }
                    if (Input.GetAxis("Vertical") != 0)
                    {
                        emit = true;
                        if (!(rigidbody.velocity.y <= maxSpeed))
                        {
                            Vector3 velocity = rigidbody.velocity;
                            velocity.y = maxSpeed;
                            rigidbody.velocity = velocity;
                        }
                        if (!(rigidbody.velocity.y >= -maxSpeed))
                        {
                            Vector3 velocity = rigidbody.velocity;
                            velocity.y = -maxSpeed;
                            rigidbody.velocity = velocity;
                        }
                    }
                    if (horizontal == 0)
                    {
                        Vector3 velocity = rigidbody.velocity;
                        velocity.x = velocity.x / 1.2f;
                        rigidbody.velocity = velocity;
                    }
                    if (vertical == 0)
                    {
                        Vector3 velocity = rigidbody.velocity;
                        velocity.y = velocity.y / 1.2f;
                        rigidbody.velocity = velocity;
                    }
                    if (horizontal == 0 && vertical == 0) emit = false;
                    rigidbody.AddForce(new Vector3(horizontal * 1000, 0, 0));
                    rigidbody.AddForce(new Vector3(0, vertical * 1000, 0));
                }
            }
            // Gamepad movement for Player 1; it applies the same clamp, damping and force steps as
            // the keyboard paths.
            if (Input.GetAxis("Verticalp1MC") != 0 || Input.GetAxis("Horizontalp1MC") != 0)
            {
                vertical = Input.GetAxis("Verticalp1MC") * moveSpeed;
                horizontal = Input.GetAxis("Horizontalp1MC") * moveSpeed;
                vertical *= Time.deltaTime;
                horizontal *= Time.deltaTime;
                if (Input.GetAxis("Horizontalp1MC") != 0)
                {
                    emit = true;
                    if (!(rigidbody.velocity.x <= maxSpeed))
                    {
                        Vector3 velocity = rigidbody.velocity;
                        velocity.x = maxSpeed;
                        rigidbody.velocity = velocity;
                    }
                    if (!(rigidbody.velocity.x >= -maxSpeed))
                    {
                        Vector3 velocity = rigidbody.velocity;
                        velocity.x = -maxSpeed;
                        rigidbody.velocity = velocity;
                    }
                }
                if (Input.GetAxis("Verticalp1MC") != 0)
                {
                    emit = true;
                    if (!(rigidbody.velocity.y <= maxSpeed))
                    {
                        Vector3 velocity = rigidbody.velocity;
                        velocity.y = maxSpeed;
                        rigidbody.velocity = velocity;
                    }
                    if (!(rigidbody.velocity.y >= -maxSpeed))
                    {
                        Vector3 velocity = rigidbody.velocity;
                        velocity.y = -maxSpeed;
                        rigidbody.velocity = velocity;
                    }
                }
                if (horizontal == 0)
                {
                    Vector3 velocity = rigidbody.velocity;
                    velocity.x = velocity.x / 1.2f;
                    rigidbody.velocity = velocity;
                }
                if (vertical == 0)
                {
                    Vector3 velocity = rigidbody.velocity;
                    velocity.y = velocity.y / 1.2f;
                    rigidbody.velocity = velocity;
                }
                if (horizontal == 0 && vertical == 0) emit = false;
                rigidbody.AddForce(new Vector3(horizontal * 1000, 0, 0));
                rigidbody.AddForce(new Vector3(0, vertical * 1000, 0));
            }
            // Gamepad aiming for Player 1, with the same normalise, LookAt and cooldown steps as
            // single-player stick aiming.
            if (Input.GetAxis("AimXp1MC") != 0 || Input.GetAxis("AimYp1MC") != 0)
            {
                usingControllerMP = true;
                if (mayShoot && !(Time.time <= reloadTime))
                {
                    normal = new Vector3(Input.GetAxis("AimXp1MC"), Input.GetAxis("AimYp1MC"), 0f);
                    normal.Normalize();
                    endPoint = transform.position + normal;
                    bullet = (GameObject) UnityEngine.Object.Instantiate(weapon, transform.position, Quaternion.identity);
                    bullet.transform.LookAt(endPoint, Vector3.left);
                    if (weaponPickups > 0) bullet.BroadcastMessage("SetWeaponLevel", weaponPickups);
                    reloadTime = Time.time + fireSpeed;
                    if (!playAudio) StartCoroutine(ShootAudio());
                }
            }
            // Centring the Player 1 aim stick toggles the sound off once and clears
            // usingControllerMP.
            if (Input.GetAxis("AimXp1MC") == 0 && Input.GetAxis("AimYp1MC") == 0 && usingControllerMP)
            {
                StartCoroutine(ShootAudio());
                usingControllerMP = false;
            }
        }
        // Player 2 moves with the p2 axes and aims with the same AimX and AimY axes that
        // single-player uses.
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
                    if (!(rigidbody.velocity.x <= maxSpeed))
                    {
                        Vector3 velocity = rigidbody.velocity;
                        velocity.x = maxSpeed;
                        rigidbody.velocity = velocity;
                    }
                    if (!(rigidbody.velocity.x >= -maxSpeed))
                    {
                        Vector3 velocity = rigidbody.velocity;
                        velocity.x = -maxSpeed;
                        rigidbody.velocity = velocity;
                    }
                }
                if (Input.GetAxis("Verticalp2") != 0)
                {
                    emit = true;
                    if (!(rigidbody.velocity.y <= maxSpeed))
                    {
                        Vector3 velocity = rigidbody.velocity;
                        velocity.y = maxSpeed;
                        rigidbody.velocity = velocity;
                    }
                    if (!(rigidbody.velocity.y >= -maxSpeed))
                    {
                        Vector3 velocity = rigidbody.velocity;
                        velocity.y = -maxSpeed;
                        rigidbody.velocity = velocity;
                    }
                }
                if (horizontal == 0)
                {
                    Vector3 velocity = rigidbody.velocity;
                    velocity.x = velocity.x / 1.2f;
                    rigidbody.velocity = velocity;
                }
                if (vertical == 0)
                {
                    Vector3 velocity = rigidbody.velocity;
                    velocity.y = velocity.y / 1.2f;
                    rigidbody.velocity = velocity;
                }
                if (horizontal == 0 && vertical == 0) emit = false;
                rigidbody.AddForce(new Vector3(horizontal * 1000, 0, 0));
                rigidbody.AddForce(new Vector3(0, vertical * 1000, 0));
            }
            // Stick firing for Player 2; it shares reloadTime and usingController with the other
            // paths on this same component.
            if (Input.GetAxis("AimX") != 0 || Input.GetAxis("AimY") != 0)
            {
                usingController = true;
                if (mayShoot && !(Time.time <= reloadTime))
                {
                    normal = new Vector3(Input.GetAxis("AimX"), Input.GetAxis("AimY"), 0f);
                    normal.Normalize();
                    endPoint = transform.position + normal;
                    bullet = (GameObject) UnityEngine.Object.Instantiate(weapon, transform.position, Quaternion.identity);
                    bullet.transform.LookAt(endPoint, Vector3.left);
                    if (weaponPickups > 0) bullet.BroadcastMessage("SetWeaponLevel", weaponPickups);
                    reloadTime = Time.time + fireSpeed;
                    if (!playAudio)
                    {
                        Debug.Log("Shooting it 3");
                        StartCoroutine(ShootAudio());
                    }
                }
            }
            if (Input.GetAxis("AimX") == 0 && Input.GetAxis("AimY") == 0 && usingController)
            {
                StartCoroutine(ShootAudio());
                Debug.Log("Shooting it1");
                usingController = false;
            }
        }
    }

    /// <summary>
    /// Toggles the firing sound: when off it turns on looping playback, and when on it clears the
    /// loop flag.
    /// </summary>
    public virtual IEnumerator ShootAudio()
    {
        Debug.Log("Shooting it");
        if (!playAudio)
        {
            // The flag is set before the wait, so a second call during the 0.1 second wait takes
            // the other branch.
            playAudio = true;
            audio.loop = true;
            // Playback is started, then started again after 0.1 seconds.
            audio.Play();
            yield return new WaitForSeconds(0.1f);
            audio.Play();
        }
        else if (playAudio)
        {
            // Turning off only clears looping, so the clip already playing runs to its end rather
            // than being cut.
            playAudio = false;
            audio.loop = false;
        }
    }

    /// <summary>
    /// Swaps the prefab used for later shots; an index outside weapons throws.
    /// </summary>
    public virtual void ChangeWeapon(int weaponNumber)
    {
        weapon = weapons[weaponNumber];
    }

    /// <summary>
    /// Applies the colour as the start colour of the ParticleSystem on each object in
    /// colorParticles.
    /// </summary>
    public virtual void ChangeColor(Color color1)
    {
        for (int i = 0; i < colorParticles.Length; i++)
        {
            GameObject obj = colorParticles[i];
            ((ParticleSystem) obj.GetComponent(typeof(ParticleSystem))).particleSystem.startColor = color1;
        }
    }

    /// <summary>
    /// Any trigger collider that enters is destroyed, and then LoseLife is called on ScoreManager
    /// with 1, this object's position and its name.
    /// </summary>
    public virtual void OnTriggerEnter(Collider trigger)
    {
        UnityEngine.Object.Destroy(trigger.transform.gameObject);
        UnityRuntimeServices.Invoke(ScoreManager, "LoseLife", new object[]{1, transform.position, transform.name}, typeof(MonoBehaviour));
    }

    public virtual void Main()
    {
    }

    /// <summary>
    /// Repeats the field initialisers; serialized public fields may still be overwritten by values
    /// stored on the object after construction.
    /// </summary>
    public dg()
    {
        canMove = true;
        mayShoot = true;
        moveSpeed = 10;
    }
}
