/*
 * Destroys any game object that enters this object's trigger collider; Start and Update do
 * nothing.
 */
using UnityEngine;

[System.Serializable]
public class DestroyCube : MonoBehaviour{

	public virtual void Start () {
	
	}

	public virtual void Update () {
	
	}

	public virtual void OnTriggerEnter (Collider trigger) {
		Destroy(trigger.gameObject);
	}
	
}
