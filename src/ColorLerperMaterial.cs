/*
 * Runs the same colour cycle as ColorLerper, starting from the inspector colour and writing each
 * step to the material's _EmisColor property straight away.
 */
using UnityEngine;
using System.Collections;

public class ColorLerperMaterial : MonoBehaviour {
	public Color bodyColor;
	public float changeColorSpeed = 1;
	public float changeInterval = 0.1f;
	
	void Start () {
		ChangeColor();
	}
	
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
		// renderer.material gives this renderer its own material copy, so other objects that share
		// the material keep their colour.
		renderer.material.SetColor("_EmisColor", bodyColor);
		StartCoroutine(RecheckColors());
	}
	
	public virtual IEnumerator RecheckColors () {
		yield return new WaitForSeconds(changeInterval);
		ChangeColor();
	}
	
	void Main () {}
}
