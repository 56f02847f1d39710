/*
 * Each public handler assigns one fixed language name to I2 Localization's
 * LocalizationManager.CurrentLanguage. The handlers take no arguments, so each can be wired
 * directly to a UI button.
 */
using UnityEngine;
using I2.Loc;
public class SelectLanguage : MonoBehaviour {
    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }


    public void English() {
        LocalizationManager.CurrentLanguage = "English";
    }
    public void Spanish() {
        LocalizationManager.CurrentLanguage = "Spanish";
    }
    public void French() {
        LocalizationManager.CurrentLanguage = "French";
    }
    /// <summary>
    /// The value assigned is the language name, not the method's name: this handler sets
    /// "Portuguese".
    /// </summary>
    public void Portegese() {
        LocalizationManager.CurrentLanguage = "Portuguese";
    }
    public void Russian() {
        LocalizationManager.CurrentLanguage = "Russian";
    }
    public void Thai() {
        LocalizationManager.CurrentLanguage = "Thai";
    }
    public void Vetnamese() {
        LocalizationManager.CurrentLanguage = "Vietnamese";
    }
    public void Indonesian() {
        LocalizationManager.CurrentLanguage = "Indonesian";
    }
    public void Korean() {
        LocalizationManager.CurrentLanguage = "Korean";
    }
    public void Japnese() {
        LocalizationManager.CurrentLanguage = "Japanese";
    }
    /// <summary>
    /// Sets "Filipino", which differs from the handler's own name.
    /// </summary>
    public void Philipino() {
        LocalizationManager.CurrentLanguage = "Filipino";
    }
}
