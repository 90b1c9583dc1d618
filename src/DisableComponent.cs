/*
 * Using Start as a coroutine, waits destroyTime whole seconds and then removes the component named
 * componentName from this object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DisableComponent : MonoBehaviour{
	
	public string componentName;
	public int destroyTime;
	
	public virtual IEnumerator Start () {
		yield return new WaitForSeconds(destroyTime);
		Destroy(GetComponent(componentName));
	}
	
}
