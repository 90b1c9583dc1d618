/*
 * At start, sets this object's z to the z of the object named "Player", keeping x and y.
 */
using UnityEngine;

[System.Serializable]
public class SetPlayHeight : MonoBehaviour
{

	public virtual void Start()
	{
		Vector3 position;
		float playerZ;
		playerZ = GameObject.Find( "Player" ).transform.position.z;
		position = transform.position;
		position.z = playerZ;
		transform.position = position;
	}

	public virtual void Main()
	{
	}

}
