/*
 * Removes its game object five seconds after Start begins; the coroutine waits out that delay.
 */
using System;
using UnityEngine;

[Serializable]
public class Pulse : MonoBehaviour
{
	public float pulseDuration;

	public int pulseMultiplier;

	public Pulse()
	{
	}

	public virtual System.Collections.IEnumerator Start()
	{
		yield return new WaitForSeconds(5);
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
