/*
 * Rolls once on start to decide whether to leave a pickup at this position, then destroys its own
 * game object. The roll is a float from 0 up to randomRange. Up to 10 places a score pickup. Above
 * 10 up to 11 places an explosion pickup, but only while the ScoreManager2 counter is below
 * maxExplosionPickups. Above 11 up to 12 places a life pickup, and anything higher places nothing.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class PickupManager : MonoBehaviour
{
	public int maxExplosionPickups = 2;
	public GameObject scorePickup;
	public GameObject explosionPickup;
	public GameObject lifePickup;
	public int pickupPlaceValue;
	private int scorePickupTreshhold = 10;
	private int explosionPickupValue = 11;
	private int lifePickupValue = 12;
	public virtual void Start()
	{
		// The range stays 300 for the first 300 seconds, then becomes (time*2) mod 301. At 400 s
		// that is 800 mod 301 = 198, and a smaller range makes a pickup likelier.
		float randomRange = 300;
		if (!(Time.timeSinceLevelLoad <= 300))
		{
			randomRange = (Time.timeSinceLevelLoad * 2) % 301;
		}
		float randomNumber = UnityEngine.Random.Range(0f, randomRange);
		if (randomNumber < 13)
		{
			if (randomNumber <= scorePickupTreshhold)
			{
				PlaceScorePickup();
			}
			else if (randomNumber <= explosionPickupValue)
			{
				// The counter on ScoreManager2 is checked, then incremented before placing, which
				// caps how many explosion pickups this check allows.
				if (((ScoreManager)(GameObject.Find("ScoreManager2").GetComponent(typeof(ScoreManager)))).explosivePickups < maxExplosionPickups)
				{
					((ScoreManager)(GameObject.Find("ScoreManager2").GetComponent(typeof(ScoreManager)))).explosivePickups = ((ScoreManager)(GameObject.Find("ScoreManager2").GetComponent(typeof(ScoreManager)))).explosivePickups + 1;
					PlaceExplosion();
				}
			}
			else if (randomNumber <= lifePickupValue)
			{
				PlaceLife();
			}
		}
		// This runs whatever the roll was, so each manager object acts only once.
		UnityEngine.Object.Destroy(transform.gameObject);
	}
	
	public virtual void PlaceScorePickup()
	{
		UnityEngine.Object.Instantiate(scorePickup, transform.position, Quaternion.Euler(0f, 0f, 0f));
	}
	
	public virtual void PlaceExplosion()
	{
		UnityEngine.Object.Instantiate(explosionPickup, transform.position, Quaternion.Euler(0f, 0f, 0f));
	}
	
	public virtual void PlaceLife()
	{
		UnityEngine.Object.Instantiate(lifePickup, transform.position, Quaternion.Euler(0f, 0f, 0f));
	}
}
