/*
 * Handles a localization-modified callback by replacing {PLAYER_COLOR} in the current main
 * translation with the translation of the Color/Red term, skipping empty translations.
 */
using UnityEngine;

namespace I2.Loc
{
	public class CallbackNotification : MonoBehaviour
	{
		public void OnModifyLocalization ()
		{
			if (string.IsNullOrEmpty (Localize.MainTranslation))
				return;
				
			string playerColor = LocalizationManager.GetTermTranslation ("Color/Red");
			Localize.MainTranslation = Localize.MainTranslation.Replace("{PLAYER_COLOR}", playerColor );
		}
	}
}
