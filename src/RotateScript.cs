/*
 * Rotates the object each frame by rotateX, rotateY and rotateZ, each scaled by rotateSpeed and
 * deltaTime.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateScript : MonoBehaviour
{
	public float rotateX;

	public float rotateY;

	public float rotateZ;

	public float rotateSpeed;

	public RotateScript()
	{
	}

	public virtual void Update()
	{
		// For example, rotateY 1 with rotateSpeed 90 turns the object 90 degrees per second about
		// y.
		Vector3 eulerAngles = new Vector3(rotateX * rotateSpeed * Time.deltaTime, rotateY * rotateSpeed * Time.deltaTime, rotateZ * rotateSpeed * Time.deltaTime);
		transform.Rotate(eulerAngles);
	}

	public virtual void Main()
	{
	}
}
