/*
 * Holds a LanguageSource reference assigned in the Inspector, with no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

namespace I2.Loc
{
	public class LanguagePopup : MonoBehaviour
	{
		public LanguageSource Source;
	}
}
