/*
 * After waitTime seconds, enables BloomAndLensFlares and ramps its lensflareIntensity from 0 by
 * twice deltaTime per step. At 60 fps each step adds about 0.033, so a maximum of 1 takes about
 * half a second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ScoreScreenAnimations : MonoBehaviour
{

	public float waitTime;
	public float maxFlareIntensity;

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds( waitTime );
		((BloomAndLensFlares)GetComponent( typeof( BloomAndLensFlares ) )).enabled = true;
		StartCoroutine_Auto( IncreaseFlare() );
	}

	public virtual IEnumerator IncreaseFlare()
	{
		float i;
		i = 0;
		for ( ; i < maxFlareIntensity; )
		{
			yield return new WaitForSeconds( Time.deltaTime );
			((BloomAndLensFlares)GetComponent( typeof( BloomAndLensFlares ) )).lensflareIntensity = i;
			i += Time.deltaTime * 2;
		}
	}

	public virtual void Main()
	{
	}

}
