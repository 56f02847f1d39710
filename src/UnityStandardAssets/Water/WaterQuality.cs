/*
 * Serializable water quality levels, where higher quality has the larger value: Low is 0 and High
 * is 2.
 */
namespace UnityStandardAssets.Water
{
	[System.Serializable]
	public enum WaterQuality { 
		High = 2,
		Medium = 1,
		Low = 0,
	}
}
