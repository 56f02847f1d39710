/*
 * A serializable choice between screen-blending bloom and adding it.
 */
namespace UnityStandardAssets.ImageEffects
{
	[System.Serializable]
	public enum BloomScreenBlendMode {
		Screen,
		Add,
	}
}
