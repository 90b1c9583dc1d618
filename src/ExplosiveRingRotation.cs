/*
 * Spins the object every frame by three per-axis speeds in degrees per second; scaling by
 * deltaTime keeps the spin rate independent of frame rate.
 */
using UnityEngine;

[System.Serializable]
public class ExplosiveRingRotation : MonoBehaviour{
	
	public float rotateSpeedX;
	public float rotateSpeedY;
	public float rotateSpeedZ;
	
	
	public virtual void Update () {
		transform.Rotate(rotateSpeedX*Time.deltaTime, rotateSpeedY*Time.deltaTime,rotateSpeedZ*Time.deltaTime);
	}
}
