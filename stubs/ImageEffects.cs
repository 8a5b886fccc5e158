// Stand-in for the engine's standard image effects: plain behaviours that can be switched on and
// off; nothing is rendered.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class BloomAndFlares : MonoBehaviour
	{
	}

	public class VignetteAndChromaticAberration : MonoBehaviour
	{
	}

	public class ColorCorrectionCurves : MonoBehaviour
	{
	}
}
