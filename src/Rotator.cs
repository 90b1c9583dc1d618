/*
 * Orbits the object around rotationPoint about the world up axis at 20 degrees per second.
 */
using System;
using UnityEngine;

[Serializable]
public class Rotator : MonoBehaviour
{
	public GameObject rotationPoint;

	public Rotator()
	{
	}

	public virtual void Update()
	{
		transform.RotateAround(rotationPoint.transform.position, Vector3.up, 20 * Time.deltaTime);
	}

	public virtual void Main()
	{
	}
}
