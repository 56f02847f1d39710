/*
 * Runs a mountain level: a countdown, a damage readout and four panels switched by the PanelName
 * string, with Time.timeScale and AudioSource muting changed by the pause, settings and resume
 * handlers. Update never changes PanelName itself; it only shows the panel that PanelName names,
 * while the handlers and two coroutines switch between play, pause, game over and level complete.
 * On level complete it stores an unlock flag keyed by the current mountain level, and Next moves
 * the static level number on and reloads the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

using UnityEngine;
using UnityEngine.SceneManagement;

public class GameMaster1 : MonoBehaviour
{

    public GameObject GamePlayPanel;
    public GameObject PausePanel;
    public GameObject GameOverPanel;
    public GameObject LevelCompletPanel;
    public GameObject LoadingSplash;

    public string PanelName;

    public Text TimerTex;
    public float TimeLeft;
    public Text damageText;
    public Text scoreText;

    public float damage;
    public float PlayerHealth;
    public float health;

    public bool togle;

    public int level;
    void Awake()
    {

        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            this.GetComponent<AudioSource>().Play();
        }
        else
        {
            this.GetComponent<AudioSource>().Stop();
        }
 
        // Fixed starting values for every mountain level: 1000 seconds on the clock and a damage
        // readout of 100.
        TimeLeft = 1000;
        damage = 100;

        Time.timeScale = 1;
    }
    void Start()
    {

        // Unlike GameMaster, the static level number is used without subtracting one.
        level = LockingManagementMountain.LevelNumberM;

        PanelName = "GamePlayPanel";
        LoadingSplash.gameObject.SetActive(false);

        togle = true;
        ChineseFlash();
    }
    void Update()
    {

        switch (PanelName)
        {
            case "GamePlayPanel":
                GamePlayPanel.gameObject.SetActive(true);
                PausePanel.gameObject.SetActive(false);
                GameOverPanel.gameObject.SetActive(false);
                LevelCompletPanel.gameObject.SetActive(false);

                //Time ,  Timer and damagetaken
                TimeLeft -= Time.deltaTime;
                float minutes = Mathf.Floor(TimeLeft / 60);

                float seconds = Mathf.Floor(TimeLeft % 60);
                TimerTex.text = string.Format("{0:00}:{1:00}", minutes, seconds);
                damageText.text = damage.ToString();

                break;
            case "PausePanel":

                GamePlayPanel.gameObject.SetActive(false);
                PausePanel.gameObject.SetActive(true);
                GameOverPanel.gameObject.SetActive(false);
                LevelCompletPanel.gameObject.SetActive(false);
                // The score is read from the ScoreManager instance on every frame while paused.
                scoreText.text = ScoreManager.Instance.score.ToString();
                break;




            case "GameOverPanel":
         
                GamePlayPanel.gameObject.SetActive(false);
                PausePanel.gameObject.SetActive(false);
                GameOverPanel.gameObject.SetActive(true);
                LevelCompletPanel.gameObject.SetActive(false);

                // The game is slowed to a fifth of its speed rather than stopped.
                Time.timeScale = 0.2f;
                //again and again this call 
                if (togle)
                {

                    // All sources are muted once, on the first frame of this panel; togle then
                    // stays false until Resume sets it again.
                    AudioSource[] allAudioSources = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
                    foreach (AudioSource audioS in allAudioSources)
                    {

                        audioS.mute = true;
                    }

                    if (togle)
                    {
                        togle = false;
                    }
                    togle = false;
                }
                break;





            case "LevelCompletPanel":
                GamePlayPanel.gameObject.SetActive(false);
                PausePanel.gameObject.SetActive(false);
                GameOverPanel.gameObject.SetActive(false);
                LevelCompletPanel.gameObject.SetActive(true);
                Time.timeScale = 0.2f;
                if (togle)
                {

                    AudioSource[] allAudioSources = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
                    foreach (AudioSource audioS in allAudioSources)
                    {

                        audioS.mute = true;
                    }

                    if (togle)
                    {
                        togle = false;
                    }
                    togle = false;
                }
                // Writes a flag only when level is between 0 and 27; level 3 writes "ML4", and any
                // other level writes nothing.
                for (int i = 0; i < 28; i++)
                {
                    if (i == level)
                    {
                        PlayerPrefs.SetInt("ML" + (i + 1), 1);
                    }
                }
                break;
        }

    }
    /// <summary>
    /// Mutes every source, slows the game to a fifth of its speed and switches Update to the pause
    /// panel.
    /// </summary>
    public void PausedHere()
    {
        AudioSource[] allAudioSources = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        foreach (AudioSource audioS in allAudioSources)
        {

            audioS.mute = true;
        }
        Time.timeScale = 0.2f;
        PanelName = "PausePanel";
    }
    public void SettingClicked()
    {
        Time.timeScale = 0;
        AudioSource[] allAudioSources = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        foreach (AudioSource audioS in allAudioSources)
        {

            audioS.mute = true;
        }
    }
    public void SettingBackClicked()
    {
        Time.timeScale = 1;

        AudioSource[] allAudioSources = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        foreach (AudioSource audioS in allAudioSources)
        {

            audioS.mute = false;
        }
    }



    /// <summary>
    /// Leaves game over or level complete as they are; only the pause panel returns to play.
    /// </summary>
    public void Resume()
    {
        AudioSource[] allAudioSources = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        foreach (AudioSource audioS in allAudioSources)
        {

            audioS.mute = false;
        }
        if (PausePanel.activeSelf)
        {
            PanelName = "GamePlayPanel";
        }
        Time.timeScale = 1;

        togle = true;
    }
    public void Restart()
    {

        AudioListener[] allAudiolisteners = FindObjectsOfType(typeof(AudioListener)) as AudioListener[];
        foreach (AudioListener listener in allAudiolisteners)
        {
            listener.enabled = true;
        }
        Time.timeScale = 1;
        // Reloading by build index in Single mode replaces the current scene with a fresh copy.
        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex, LoadSceneMode.Single);
        ChineseFlash();
    }
    public void MenuBack()
    {

        AudioListener[] allAudiolisteners = FindObjectsOfType(typeof(AudioListener)) as AudioListener[];
        foreach (AudioListener listener in allAudiolisteners)
        {
            listener.enabled = true;
        }

        Time.timeScale = 1;
        SceneManager.LoadSceneAsync("MainMenu");
    }
    /// <summary>
    /// The static level number is raised before the reload, so Start in the reloaded scene reads
    /// the next level.
    /// </summary>
    public void Next()
    {
        LockingManagementMountain.LevelNumberM += 1;

        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex, LoadSceneMode.Single);

        Time.timeScale = 1;
    }


    public void RateUS()
    {

    }
    public void Continue()
    {
        Time.timeScale = 1;
    }

    /// <summary>
    /// Shows level complete after two seconds of scaled time.
    /// </summary>
    IEnumerator WaitFroWhile()
    {
        yield return new WaitForSeconds(2);

        PanelName = "LevelCompletPanel";

    }
    /// <summary>
    /// Shows game over after two seconds of scaled time.
    /// </summary>
    IEnumerator WaitFroWhileOver()
    {
        yield return new WaitForSeconds(2);

        PanelName = "GameOverPanel";

    }

    void ShowAds()
    {
    }



    /// <summary>
    /// Sets the label on the loading splash's child named "Text" to a fixed string; if that child
    /// is missing, nothing changes.
    /// </summary>
    public void ChineseFlash()
    {
        Debug.Log("ChineseFlash ----------model day");
        Transform chinesText = LoadingSplash.transform.Find("Text");
        if (chinesText)
        {
            chinesText.gameObject.GetComponent<Text>().text = "加载中...";

        }
    }
}
