/*
 * A serializable three-way HDR bloom setting: automatic, forced on or forced off.
 */
namespace UnityStandardAssets.ImageEffects
{ 
	[System.Serializable]
	public enum HDRBloomMode {
		Auto,
		On,
		Off,
	}
}
