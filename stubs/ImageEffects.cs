// Stand-ins for the engine's post-processing image effects that the scripts look up on the
// cameras: Behaviours with the fields the scripts set, and nothing drawn.
using UnityEngine;

public class Vignetting : MonoBehaviour
{
	public float intensity;
}

public class BloomAndLensFlares : MonoBehaviour
{
	public float bloomIntensity;
	public float lensflareIntensity;
}

public class ColorCorrectionCurves : MonoBehaviour { }

public class BlurEffect : MonoBehaviour { }

public class TwirlEffect : MonoBehaviour { }
