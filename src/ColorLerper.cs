/*
 * Cycles a particle system's start colour, beginning from its current value. Each step raises or
 * lowers channels depending on which others are at their limits. ChangeColor and RecheckColors
 * call each other after every changeInterval, so the loop lasts as long as the component.
 */
using UnityEngine;
using System.Collections;

public class ColorLerper : MonoBehaviour {
	public Color bodyColor;
	public float changeColorSpeed = 1;
	public float changeInterval = 0.1f;
	
	void Start () {
		bodyColor = particleSystem.startColor;
		ChangeColor();
	}
	
	/// <summary>
	/// Each step is changeColorSpeed times the frame's deltaTime, not times changeInterval; at 60
	/// fps and speed 1, a step is about 0.017.
	/// </summary>
	public virtual void ChangeColor () {
		if(!(bodyColor.r < 1) && !(bodyColor.b > 0))
			bodyColor.g += changeColorSpeed * Time.deltaTime;
		if(!(bodyColor.g < 1) && !(bodyColor.r < 0))
			bodyColor.r -= changeColorSpeed * Time.deltaTime;
		if(!(bodyColor.r > 0) && !(bodyColor.b > 1))
			bodyColor.b += changeColorSpeed * Time.deltaTime;
		if(!(bodyColor.b < 1) && !(bodyColor.g < 0))
			bodyColor.g -= changeColorSpeed * Time.deltaTime;
		if(!(bodyColor.g > 0) && !(bodyColor.r > 1))
			bodyColor.r += changeColorSpeed * Time.deltaTime;
		if(!(bodyColor.r < 1) && !(bodyColor.b < 0))
			bodyColor.b -= changeColorSpeed * Time.deltaTime;
		StartCoroutine(RecheckColors());
	}
	
	public virtual IEnumerator RecheckColors () {
			yield return new WaitForSeconds(changeInterval);
			particleSystem.startColor = bodyColor;
		ChangeColor();
	}
	
	void Main () {}
}
