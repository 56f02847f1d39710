/*
 * Cycles the current language through all available languages every three seconds, starting three
 * seconds after Start, because test reschedules itself with Invoke.
 */
using UnityEngine;

namespace I2.Loc
{
    public class ToggleLanguage : MonoBehaviour
    {
        void Start()
        {
            Invoke("test", 3);
        }

        void test()
        {
            var AllowedLanguages = LocalizationManager.GetAllLanguages();
            int index = AllowedLanguages.IndexOf(LocalizationManager.CurrentLanguage);
            // An unlisted current language restarts at entry 0. Otherwise the index wraps, so with
            // 3 languages, index 2 becomes 0.
            if (index < 0)
                index = 0;
            else
                index = (index + 1) % AllowedLanguages.Count;
            LocalizationManager.CurrentLanguage = AllowedLanguages[index];

            Invoke("test", 3);
        }
    }
}
