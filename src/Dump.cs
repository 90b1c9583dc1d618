/*
 * Component whose Start and Update are empty, so it adds no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class Dump : MonoBehaviour{
	
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	
	}

}
