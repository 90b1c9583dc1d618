/*
 * Tracks achievement conditions across scene loads and passes every unlock to the
 * SetSteamAchivement component on the same object. One instance is kept alive through the static
 * masterAchivement. On each load, OnLevelWasLoaded sets flags for the scene: level 6 is
 * single-player play, level 10 is multiplayer, and level 7 is the score screen. It then finds the
 * scene objects it needs and sets isReady. Update reads the score manager each frame and runs only
 * the checks those flags allow; Kiting.cs calls Kiting when its timer runs out.
 */
using UnityEngine;
using System.Collections;

public class Achivements : MonoBehaviour {
	/// <summary>
	/// The instance that survives scene loads; any other copy destroys itself when a level loads.
	/// </summary>
	static public GameObject masterAchivement;
	public bool mayFunction = true;
	public bool isReady = false;
	public ScoreManager scoreManager;
	public bool canCheckDevScore = true;
	/// <summary>
	/// Scores that currentScore must exceed for BeatTheDeveloper (single-player) and
	/// BeatTheDevelopers (multiplayer).
	/// </summary>
	public long developerSingleScore = 36636723L;
	public long developerMultiScore = 31546321L;
	public long currentScore;
	public int currentKillStreak;
	/// <summary>
	/// Inspector values, each compared for exact equality with currentKillStreak.
	/// </summary>
	public int rampageKillStreak;
	public int monsterKillStreak;
	public int ridiculousKillStreak;
	public bool canCheckKiting = false;
	public ScoreScreen scoreScreen;
	public bool canCheckRanks = false;
	public bool checkedRank = false;
	public bool checkTop10 = false;
	public bool checkTop1 = false;
	public bool multiplayer = false;
	public bool pulseTime = false;
	public bool life = false;
	public bool weapon = false;
	public bool point = false;
	public bool explosion = false;
	bool canGetCOT = true;
	public Transform player;
	public Vector3 playerStartPosition;
	public float centreOfAttentionTime = 0;
	public bool canGetSoPro;
	public float soProTime;
	float centreOfAttentionStart, soProStart;
	public PlayerFunctions playerFunctions;
	public SetSteamAchivement steamScript;

	// Keeps the inspector times, so each single-player run starts its timers afresh.
	void Awake(){
		centreOfAttentionStart = centreOfAttentionTime;
		soProStart = soProTime;
	}

	public virtual void SetVars(){
		steamScript = GetComponent(typeof(SetSteamAchivement)) as SetSteamAchivement;
	}

	/// <summary>
	/// Destroy takes effect at the end of the frame, so the rest of this method still runs on a
	/// copy that is being removed.
	/// </summary>
	IEnumerator OnLevelWasLoaded(int level){
		if(masterAchivement){
			if(masterAchivement != transform.gameObject)
				Destroy(gameObject);
		}
		else{
			masterAchivement = gameObject;
		}
		DontDestroyOnLoad(transform.gameObject);
		// Stays false until the level's references are found, so Update skips every check in the
		// meantime.
		isReady = false;
		if(level == 6){
			yield return null;
			// If no object named Player exists, the .transform access throws and isReady stays
			// false for the level.
			player = GameObject.Find ("Player").transform;
			multiplayer = false;
			checkedRank = false;
			canCheckRanks = false;
			canCheckKiting = true;
			canGetCOT = true;
			canGetSoPro = true;
			// Restores the timers saved in Awake; without this, a timer that reached zero in an
			// earlier run would unlock on the first frame of the next run.
			centreOfAttentionTime = centreOfAttentionStart;
			soProTime = soProStart;
			canCheckDevScore = true;
			// CheckCentreOfAttention compares against this position exactly, so any movement at
			// all ends that achievement for the run.
			playerStartPosition = player.position;
			playerFunctions = player.gameObject.GetComponent(typeof(PlayerFunctions)) as PlayerFunctions;
			scoreManager = GameObject.Find ("ScoreManager2").GetComponent(typeof(ScoreManager)) as ScoreManager;
			scoreManager.checkAchivements = true;
			scoreManager.achivements = this;
			SetVars();
			isReady = true;
		}
		// Every per-frame check is switched off and isReady is left false, so Update does nothing
		// on this level.
		if(level == 10){
			multiplayer = true;
			canCheckRanks = false;
			canCheckKiting = false;
			canGetCOT = false;
			canGetSoPro = false;
			canCheckDevScore = false;
			isReady = false;
		}
		// Only the rank check is active here; player is cleared, so the player-dependent block in
		// Update is skipped.
		if(level == 7){
			yield return null;
			canCheckRanks = true;
			canCheckKiting = false;
			canGetCOT = false;
			canGetSoPro = false;
			canCheckDevScore = false;
			scoreScreen = GameObject.Find("Main Camera").GetComponent(typeof(ScoreScreen)) as ScoreScreen;
			scoreManager = GameObject.Find ("ScoreManager2").GetComponent(typeof(ScoreManager)) as ScoreManager;
			player = null;
			SetVars();
			isReady = true;
		}
	}
		
	void Update () {
		if(mayFunction && isReady){
			// Both values include scoreManager.theKey, and the developer scores and streak values
			// are compared against these sums.
			currentScore = scoreManager.score + scoreManager.theKey;
			currentKillStreak = scoreManager.killStreak + scoreManager.theKey;
			if(player){
				if(!multiplayer){
					if(canCheckDevScore)
						CheckBeatTheDeveloper();
					CheckKillStreaks();
					if(canGetCOT)
						CheckCentreOfAttention();
					if(canGetSoPro)
						CheckSoPro();
				}
				else{
					if(canCheckDevScore)
						CheckBeatTheDevelopers();
				}
			}
			// checkedRank makes the rank be acted on once per score-screen load; int.Parse throws
			// if the rank text is not a whole number.
			if (canCheckRanks && scoreScreen.gotRank && !checkedRank){
				checkedRank = true;
				RankAchivements(int.Parse(scoreScreen.rank));
			}
		}
	} 
		
	public virtual void CheckTop10 () {
		if(int.Parse(scoreScreen.rank) <= 10){
			if(!multiplayer)
				Unlock ("Champion");
			else
				Unlock ("Champions");
		}
	}
	
	public virtual void CheckTop1 () {
		if(int.Parse(scoreScreen.rank) == 1){
			if(!multiplayer)
				Unlock ("GrandChampion");
			else
				Unlock ("GrandChampions");
		}
	}
		
	/// <summary>
	/// Counts down only while the player sits exactly at the start position; the first frame it
	/// differs ends the chance. For example, a 10-second timer at 60 fps needs about 600 still
	/// frames.
	/// </summary>
	public virtual void CheckCentreOfAttention () {
		if(player.position == playerStartPosition){
			centreOfAttentionTime -= Time.deltaTime;
			if(centreOfAttentionTime <= 0){
				Unlock ("CentreOfAttention");
				canGetCOT = false;
			}
		}
		else{
			canGetCOT = false;
		}
	}
		
	/// <summary>
	/// Decided once: after soProTime seconds, it unlocks only if no weapon pickups were counted,
	/// and the check then stops either way.
	/// </summary>
	public virtual void CheckSoPro () {
		soProTime -= Time.deltaTime;
		if(soProTime <= 0){
			if(playerFunctions.weaponPickups == 0)
				Unlock("SoPro");
			canGetSoPro = false;
		}
	}
		
	/// <summary>
	/// A pickup flag counts only while pulseTime is set. A pulse pickup in the same call counts,
	/// because pulseTime is set first. A life pickup before any pulse pickup is ignored. The unlock
	/// needs all four flags, and it is called again on each later call while they stay set.
	/// </summary>
	public virtual void CheckJackOfallTrades (bool pulseTimeCheck, bool explosionCheck, bool lifeCheck, bool weaponCheck, bool pointCheck, bool reset) {
		if(pulseTimeCheck){
			pulseTime = true;
			print ("Pulsetime = true");
		}
		if(pulseTime == true){
			if(lifeCheck){
				print ("Life = true");
				life = true;
			}
			if(weaponCheck){
				weapon = true;
				print ("Weapon = true");
			}
			if(pointCheck){
				point = true;
				print ("Point = true");
			}
			if(explosionCheck){
				explosion = true;
				print ("Explision  = true");
			}
			if(life && weapon && point && explosion)
				Unlock("JackOfAllTrades");
			print (life.ToString()+weapon.ToString()+point.ToString()+explosion.ToString()+pulseTime.ToString()+reset.ToString());
		}
		// Reset runs after the unlock check, so a call with reset true still counts its own
		// pickups first.
		if(reset)
			ResetJackOfAllTrades();
	}
		
	public virtual void ResetJackOfAllTrades () {
		pulseTime = false;
		life = false;
		weapon = false;
		point = false;
		explosion = false;
	}
		
	public virtual void CheckBeatTheDeveloper () {
		if(currentScore > developerSingleScore){
			Unlock("BeatTheDeveloper");
			canCheckDevScore = false;
		}
	}
	
	public virtual void CheckBeatTheDevelopers () {
		if(currentScore > developerMultiScore){
			Unlock("BeatTheDevelopers");
			canCheckDevScore = false;
		}
	}
	
	public virtual void CheckKillStreaks () {
		if(currentKillStreak == rampageKillStreak)
			Unlock("Rampage");
		if(currentKillStreak == monsterKillStreak)
			Unlock("MonsterKill");
		if(currentKillStreak == ridiculousKillStreak)
			Unlock("Ridiculous");
	}
	
	public virtual void CentreOfAttention () {
		Unlock("CentreOfAttention");
	}
		
	/// <summary>
	/// Fires once per single-player run, because only the level 6 load sets canCheckKiting back to
	/// true.
	/// </summary>
	public virtual void Kiting () {
		if(canCheckKiting){
			canCheckKiting = false;
			Unlock("Kiting");
		}
	}
		
	public virtual void JackOfAllTrades () {
		Unlock("JackOfAllTrades");
	}
	
	public virtual void SoPro () {
	}
		
	/// <summary>
	/// The two thresholds are checked separately, so rank 1 unlocks both Champion and GrandChampion
	/// (or the plural names in multiplayer).
	/// </summary>
	public virtual void RankAchivements (int rank) {
		Debug.Log ("The rank is: " + rank);
		if(rank <= 10){ 
			if(!multiplayer)
				Unlock ("Champion");
			else
				Unlock ("Champions");
		}
		if(rank == 1){
			if(!multiplayer)
				Unlock ("GrandChampion");
			else
				Unlock ("GrandChampions");
		}
	}
		
	/// <summary>
	/// The switch only logs. Every name, including unknown ones that reach default, is then passed
	/// to SetSteamAchivement.Unlock; if that component is missing, the call throws.
	/// </summary>
	public virtual void Unlock (string achivement) {
		switch(achivement){
			case "BeatTheDeveloper":
				Debug.Log ("BeatTheDeveloper unlocked"+" time : " + Time.time);
				break;
			case "BeatTheDevelopers":
				Debug.Log ("BeatTheDevelopers unlocked" + " time : " + Time.time);
				break;
			case "Rampage":
				Debug.Log ("Rampage unlocked"+ " time : " + Time.time);
				break;
			case "MonsterKill":
				Debug.Log ("MonsterKill unlocked"+ " time : " + Time.time);
				break;
			case "Ridiculous":
				Debug.Log ("Ridiculous unlocked"+ " time : " + Time.time);
				break;
			case "CentreOfAttention":
				Debug.Log ("CentreOfAttention unlocked"+ " time : " + Time.time);
				break;
			case "Kiting":
				Debug.Log ("Kiting unlocked"+ " time : " + Time.time);
				break;
			case "JackOfAllTrades":
				Debug.Log ("JackOfAllTrades unlocked"+" time : " + Time.time);
				break;
			case "SoPro":
				Debug.Log ("SoPro unlocked"+" time : " + Time.time);
				break;
			case "Champion":
				Debug.Log ("Champion unlocked"+ " time : " + Time.time);
				break;
			case "GrandChampion":
				Debug.Log ("GrandChampion unlocked"+" time : " + Time.time);
				break;
			case "Champions":
				Debug.Log ("Champions unlocked"+" time : " + Time.time);
				break;
			case "GrandChampions":
				Debug.Log ("GrandChampions unlocked"+" time : " + Time.time);
				break;
			default:
				break;
		}
		((SetSteamAchivement)GetComponent(typeof(SetSteamAchivement))).Unlock(achivement);
	}

	void OnGUI () {
	}

	void Main () {}
}
