/*
 * Spins the object each frame by xRotate, yRotate and zRotate degrees per second, scaled by
 * deltaTime.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerPArticleRotater : MonoBehaviour
{
	public int xRotate;

	public int yRotate;

	public int zRotate;

	public PlayerPArticleRotater()
	{
	}

	public virtual void Update()
	{
		transform.Rotate(new Vector3(xRotate, yRotate, zRotate) * Time.deltaTime);
	}

	public virtual void Main()
	{
	}
}
