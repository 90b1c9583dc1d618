/*
 * A component whose only method, Main, has an empty body.
 */
using UnityEngine;

[System.Serializable]
public class SetSpeed : MonoBehaviour
{

	public virtual void Main()
	{
	}

}
