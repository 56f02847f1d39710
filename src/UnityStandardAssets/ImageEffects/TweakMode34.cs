/*
 * A serializable choice between the basic and complex tweak modes, valued 0 and 1.
 */
namespace UnityStandardAssets.ImageEffects
{
	[System.Serializable]
	public enum TweakMode34 {
		Basic = 0,
		Complex = 1,
	}
}
