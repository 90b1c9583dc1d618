/*
 * Keeps one music object across scenes: it destroys an existing BackGroundMusic2, then takes that
 * name itself.
 */
using UnityEngine;

public class BackgroundMusic : MonoBehaviour {
	
	void Start () {
		if(GameObject.Find("BackGroundMusic2")){
			Destroy(GameObject.Find("BackGroundMusic2"));
		}
		DontDestroyOnLoad(transform.gameObject);
		transform.name = "BackGroundMusic2";
	}
	
	void Main () {}
}
