/*
 * Using Start as a coroutine, removes its own game object pulseDuration whole seconds after it
 * starts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ExplosivePulse : MonoBehaviour{
	
	public int pulseDuration;
	public AudioSource[] allAudioSources;
	
	public virtual IEnumerator Start() {
		yield return new WaitForSeconds(pulseDuration);
		Destroy(gameObject);
	}
}
