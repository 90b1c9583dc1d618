/*
 * Counts kitingTime down and, when it reaches zero, calls Kiting once on the object named
 * Achivements.
 */
using UnityEngine;

public class Kiting : MonoBehaviour {
	public float kitingTime;
	public bool canCheckKite = true;

	void Update () {
		if(canCheckKite){
			kitingTime -= Time.deltaTime;
			if(kitingTime <= 0){
				((Achivements)GameObject.Find("Achivements").
				GetComponent(typeof(Achivements))).Kiting();
				canCheckKite = false;
			}
		}
	}
	
	void Main () {}
}
