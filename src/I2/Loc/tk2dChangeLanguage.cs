/*
 * Exposes public methods that set the current language, either by name or through fixed English,
 * French and Spanish shortcuts. Each request is applied only when LocalizationManager.HasLanguage
 * accepts the name.
 */
using UnityEngine;

namespace I2.Loc
{
    public class tk2dChangeLanguage : MonoBehaviour
    {
        public void SetLanguage_English()
        {
            SetLanguage("English");
        }

        public void SetLanguage_French()
        {
            SetLanguage("French");
        }

        public void SetLanguage_Spanish()
        {
            SetLanguage("Spanish");
        }

        public void SetLanguage(string LangName)
        {
            if (LocalizationManager.HasLanguage(LangName, true, true))
                LocalizationManager.CurrentLanguage = LangName;
        }
    }
}
