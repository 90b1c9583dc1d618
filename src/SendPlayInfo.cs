/*
 * A component whose only method, Main, has an empty body.
 */
using UnityEngine;

[System.Serializable]
public class SendPlayInfo : MonoBehaviour
{

	public virtual void Main()
	{
	}

}
