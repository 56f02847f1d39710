/*
 * Switches the current language to the configured Language when an OnClick message arrives, but
 * only if LocalizationManager.HasLanguage accepts it.
 */
using UnityEngine;

namespace I2.Loc
{
    public class dfSetLanguage : MonoBehaviour
    {
        public string Language;

        // OnClick Callback
        private void OnClick()
        {
            if (LocalizationManager.HasLanguage(Language, true, true))
                LocalizationManager.CurrentLanguage = Language;
        }
    }
}
