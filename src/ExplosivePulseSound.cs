/*
 * Detaches itself from its parent at once, so the parent's destruction no longer removes it, then
 * destroys its own object after pulseSoundDuration seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ExplosivePulseSound : MonoBehaviour {
	public float pulseSoundDuration = 1.0f;
	
	public virtual IEnumerator Start() {
		transform.parent = null;
		yield return new WaitForSeconds(pulseSoundDuration);
		Destroy(transform.gameObject);
	}
}
