/*
 * Keeps two on/off settings in PlayerPrefs, "MusicOn" and "SoundOn", stored as the strings "True"
 * or "False", and mirrors them onto paired UI icons. Start normalizes both keys and starts this
 * object's own AudioSource unless music is off. Update redraws the icons every frame from the
 * stored strings. The two toggle methods flip a key, save it, and then act on every AudioSource
 * found in the scene.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {
    /// <summary>
    /// Each On/Off pair is shown one at a time, so exactly one icon of a pair is active once a key
    /// holds "True" or "False".
    /// </summary>
    public GameObject SoundOn;
    public GameObject SoundOff;
    public GameObject MusicOn;
    public GameObject MusicOff;
    // Start is called before the first frame update
    void Start() {
        Debug.Log("MusicManager   start ------------------"+gameObject.name);

        // A missing or unknown value is written back as "True", so after Start each key holds
        // exactly "True" or "False". Music starts on load unless the stored "MusicOn" is "False".
        if (PlayerPrefs.GetString("MusicOn", "True") == "False") {
            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();
        } else {
            // Needs an AudioSource on this same GameObject; without one, GetComponent returns null
            // and this call throws.
            GetComponent<AudioSource>().Play();
            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
        }
        if (PlayerPrefs.GetString("SoundOn", "True") == "False") {
            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
        } else {
            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
        }
    }
    // Update is called once per frame
    void Update() {
        // GetString with no default returns an empty string for a missing key, which matches
        // neither branch and leaves the icons as they are; Start has already written both keys by
        // the time Update runs.
        if (PlayerPrefs.GetString("SoundOn") == "True") {
            SoundOn.gameObject.SetActive(true);
            SoundOff.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetString("SoundOn") == "False") {
            SoundOn.gameObject.SetActive(false);
            SoundOff.gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetString("MusicOn") == "True") {
            MusicOn.gameObject.SetActive(true);
            MusicOff.gameObject.SetActive(false);
        } else if (PlayerPrefs.GetString("MusicOn") == "False") {
            MusicOn.gameObject.SetActive(false);
            MusicOff.gameObject.SetActive(true);
        }
    }
    public void SoundOnOff() {
        Debug.Log("SoundOnOff-----------------" + PlayerPrefs.GetString("SoundOn"));
        // Only the exact strings "True" and "False" toggle anything; any other stored value makes
        // this method only log.
        if (PlayerPrefs.GetString("SoundOn").Equals("True")) {
            SoundOn.gameObject.SetActive(false);
            SoundOff.gameObject.SetActive(true);
            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
            AudioSource[] allAudioSources = FindObjectsOfType<AudioSource>();
            for (int i = 0; i < allAudioSources.Length; i++) {
                // Skips looped sources that are playing, so music keeps its enabled state. A
                // one-shot effect (loop false) is disabled, and so is a looped source that is
                // stopped or paused.
                if (!allAudioSources[i].isPlaying || !allAudioSources[i].loop) {
                    allAudioSources[i].enabled = false;
                }
            }
        } else if (PlayerPrefs.GetString("SoundOn").Equals("False")) {
            SoundOn.gameObject.SetActive(true);
            SoundOff.gameObject.SetActive(false);
            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
            AudioSource[] allAudioSources = FindObjectsOfType<AudioSource>();
            for (int i = 0; i < allAudioSources.Length; i++) {
                if (!allAudioSources[i].isPlaying || !allAudioSources[i].loop) {
                    allAudioSources[i].enabled = true;
                }
            }
        }
    }
    /// <summary>
    /// Flips "MusicOn": turning off pauses every playing source, turning on enables and plays only
    /// looped ones, which the sound switch may have disabled while paused.
    /// </summary>
    public void MusicOnOff() {
        Debug.Log("MusicOnOff-----------------" + PlayerPrefs.GetString("MusicOn"));
        if (PlayerPrefs.GetString("MusicOn").Equals("True")) {
            MusicOn.gameObject.SetActive(false);
            MusicOff.gameObject.SetActive(true);
            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();
            AudioSource[] allAudioSources = FindObjectsOfType<AudioSource>();
            for (int i = 0; i < allAudioSources.Length; i++) {
                // Pauses every playing source, including non-looped effects.
                if (allAudioSources[i].isPlaying) {
                    allAudioSources[i].Pause();
                }
            }
        } else if (PlayerPrefs.GetString("MusicOn").Equals("False")) {
            MusicOn.gameObject.SetActive(true);
            MusicOff.gameObject.SetActive(false);
            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
            AudioSource[] allAudioSources = FindObjectsOfType<AudioSource>();
            for (int i = 0; i < allAudioSources.Length; i++) {
                // Only looped sources are played again, including looped ones that were not
                // playing before; paused non-looped effects stay paused.
                if (allAudioSources[i].loop) {
                    allAudioSources[i].enabled = true;
                    allAudioSources[i].Play();
                }
            }
        }
    }
}
