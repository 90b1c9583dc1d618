/*
 * Runs a death sequence when this object starts and loads the Score scene afterwards. In single
 * player it freezes Player and destroys it after explosionTriggerTime. When isMultiplayer is true,
 * it does the same for Player1 and Player2 and also plays both camera animations and this object's
 * animation. The total delay is explosionTriggerTime plus deathAnimationTime, which is 6.2 seconds
 * by default.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class PlayerDeath : MonoBehaviour
{
	public float explosionTriggerTime = 1.2f;
	public float deathAnimationTime = 5;
	public virtual IEnumerator Start()
	{
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(GameObject.Find("ScoreManager2").GetComponent("ScoreManager"), "isMultiplayer"), false))
		{
			// Clearing canMove and making the rigidbody kinematic stop the player moving during
			// the delay.
			RuntimeServices.SetProperty(GameObject.Find("Player").GetComponent("PlayerFunctions"), "canMove", false);
			((Rigidbody)(GameObject.Find("Player").GetComponent(typeof(Rigidbody)))).isKinematic = true;
			// Unparenting the camera and the audio listener keeps them in the scene when the
			// player object is destroyed below.
			GameObject.Find("Camera").transform.parent = null;
			GameObject.Find("AudioListener").transform.parent = null;
			yield return new WaitForSeconds(explosionTriggerTime);
			UnityEngine.Object.Destroy(GameObject.Find("Player"));
		}
		else
		{
			RuntimeServices.SetProperty(GameObject.Find("Player1").GetComponent("PlayerFunctions"), "canMove", false);
			((Rigidbody)(GameObject.Find("Player1").GetComponent(typeof(Rigidbody)))).isKinematic = true;
			GameObject.Find("Camera1").animation.Play();
			GameObject.Find("Camera1").transform.parent = null;
			RuntimeServices.SetProperty(GameObject.Find("Player2").GetComponent("PlayerFunctions"), "canMove", false);
			((Rigidbody)(GameObject.Find("Player2").GetComponent(typeof(Rigidbody)))).isKinematic = true;
			GameObject.Find("Camera2").animation.Play();
			GameObject.Find("Camera2").transform.parent = null;
			yield return new WaitForSeconds(explosionTriggerTime);
			animation.Play();
			UnityEngine.Object.Destroy(GameObject.Find("Player1"));
			UnityEngine.Object.Destroy(GameObject.Find("Player2"));
		}
		yield return new WaitForSeconds(deathAnimationTime);
		Application.LoadLevel("Score");
	}
	
	public virtual void OnTriggerEnter(Collider trigger)
	{
		if (trigger.tag == "Enemy")
		{
			// An object tagged Enemy that enters this trigger is sent LoseLife with the value
			// 9001.
			trigger.transform.gameObject.SendMessage("LoseLife", 9001);
		}
	}
}
