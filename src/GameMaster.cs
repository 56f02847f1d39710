/*
 * Drives one level of the day, night and ancient modes: it picks the active enemy group and the
 * scene look from the saved "mode" string and the static level numbers, then runs the countdown,
 * health display and panel state every frame. Update counts objects tagged "Flesh" and compares
 * health and time to move between play, game over and level complete. The panel shown is named by
 * PanelName, a string that the button handlers and the WaitFroWhile coroutine also set. Pausing,
 * settings and revival change Time.timeScale and mute or unmute every AudioSource found.
 * Completing a level stores an unlock flag for the next level in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

using System;

public class GameMaster : MonoBehaviour
{
    public GameObject GamePlayPanel;
    public GameObject PausePanel;
    public GameObject GameOverPanel;
    public GameObject LevelCompletPanel;
    public GameObject Instructions;
    public GameObject LoadingSplash;

    /// <summary>
    /// Update shows the panel this string names; it recognizes "GamePlayPanel", "PausePanel",
    /// "GameOverPanel" and "LevelCompletPanel", and any other value leaves the panels as they are.
    /// </summary>
    public string PanelName;
    public int LevelNo;

    /// <summary>
    /// Number of active objects tagged "Flesh", recounted every frame; zero or less, with time and
    /// health left, counts as a win.
    /// </summary>
    public int totalEnemy;
    public Text enemyLeft;
    public bool togleAchievement;
    public GameObject[] enemyLevels;
    public GameObject[] Levels;



    public Text TimerTex;
    public float TimeLeft;
    public float[] timePerLevel;
    public Text HealthText;
    public Image healthimage;

    public FPSPlayer PlayerHealth;
    public float health;

    /// <summary>
    /// Set false on the first frame of the game over or level complete panel, and set true again by
    /// Resume.
    /// </summary>
    public bool togle;

    public int modrenLevelDay;
    public int modernLevelNight;
    public int ancientLevel;
    public Material day;
    public Material night;
    public GameObject Rain;
    public GameObject StartPoint;
    public int ClickTime;




    public DealGameState dealGameState;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it points at the live level's manager only while
    /// that scene is loaded.
    /// </summary>
    public static GameMaster instance;

    /// <summary>
    /// While true, Update stops counting down TimeLeft and stops refreshing the enemy text, even on
    /// the play panel.
    /// </summary>
    public bool isGGPause;
    /// <summary>
    /// Time.time of the last pause that reached the SDK call in PausedHere; it starts at zero.
    /// </summary>
    public float clickPauseTime;
    /// <summary>
    /// Runs before Start, so audio and time scale are set before the level is built.
    /// </summary>
    void Awake()
    {
        isGGPause = false;
        instance = this;
        if (!PlayerHealth)
            Debug.Log("Assign fps player script to game manager");

        //for music open or not 
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            this.GetComponent<AudioSource>().Play();
        }
        else
        {
            this.GetComponent<AudioSource>().Stop();
        }

        // for sound open or not 
        Debug.Log("MusicOnOff-----------------" + PlayerPrefs.GetString("MusicOn"));
        // With sound off, only sources that are not playing at this moment are disabled; a
        // "SoundOn" value that is neither "False" nor "True" leaves every source as it is.
        if (PlayerPrefs.GetString("SoundOn").Equals("False"))
        {
           
            Debug.Log("sdsds000000000000----------");
            AudioSource[] allAudioSources = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];

            for (int i = 0; i < allAudioSources.Length; i++)
            {
                if (allAudioSources[i].isPlaying == false)
                {
                    allAudioSources[i].enabled = false;
                }
            }

        }
        if (PlayerPrefs.GetString("SoundOn").Equals("True"))
        {
            
            AudioSource[] allAudioSources = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];

            foreach (AudioSource item in allAudioSources)
            {
                item.enabled = true;
            }

        }



        
        // Time.timeScale is global and outlives scene loads, so a slowed or frozen value from the
        // last scene is cleared here.
        Time.timeScale = 1;
        LoadingSplash.AddComponent<ChinesLoadSplash>();

    }

    // Use this for initialization
    void Start()
    {
        ChineseFlash();
        dealGameState = this.gameObject.AddComponent<DealGameState>();
        GameOverPanel.AddComponent<DealGameOver>();
        PausePanel.AddComponent<DealGamePause>();
        LevelCompletPanel.AddComponent<DealGameWin>();
        togleAchievement = true;
        // The static level numbers are one-based and enemyLevels is zero-based, so level 3 selects
        // enemyLevels[2].
        modrenLevelDay = LockingManagementModren.LevelNumberMMD - 1;
        modernLevelNight = LockingManagementModrenNight.LevelNumberMMN - 1;
        ancientLevel = LockingManagementAncient.LevelNumberAncient - 1;


        PanelName = "GamePlayPanel";
        LoadingSplash.gameObject.SetActive(false);

        togle = true;

       

        // Only the enemy group at the mode's index is switched on and the rest are switched off;
        // if "mode" matches none of the three strings, no group is touched and no time limit is
        // set.
        if (PlayerPrefs.GetString("mode") == "modernDay")
        {
            RenderSettings.skybox = day;
            RenderSettings.sun.enabled = true;
            RenderSettings.fog = true;
            Rain.gameObject.SetActive(false);

           

            for (int i = 0; i < enemyLevels.Length; i++)
            {
                if (i == modrenLevelDay)
                {
                    Debug.Log("modernLevel1");
                    // 500 seconds is kept only when ResetTimeCount has no entry for the level
                    // number, which happens outside levels 1 to 5.
                    TimeLeft = 500;
                    ResetTimeCount();
                    // Update recounts this tag on every frame, so this first count is replaced
                    // right away.
                    totalEnemy = GameObject.FindGameObjectsWithTag("Flesh").Length;


                    enemyLevels[i].gameObject.SetActive(true);
                }
                else
                {
                    enemyLevels[i].gameObject.SetActive(false);
                }
            }
        }
        else if (PlayerPrefs.GetString("mode") == "ancient")
        {
            // Ancient mode keeps the scene's own skybox, sun, fog and rain settings.
            for (int i = 0; i < enemyLevels.Length; i++)
            {
                if (i == ancientLevel)
                {
                    Debug.Log("ancient");
                    TimeLeft = 500;
                    ResetTimeCount();
                    totalEnemy = GameObject.FindGameObjectsWithTag("Flesh").Length;

                    enemyLevels[i].gameObject.SetActive(true);
                }
                else
                {
                    enemyLevels[i].gameObject.SetActive(false);
                }
            }
        }
        else if (PlayerPrefs.GetString("mode") == "modernNight")
        {
            RenderSettings.skybox = night;
            RenderSettings.sun.enabled = false;
            RenderSettings.fog = false;
            Rain.gameObject.SetActive(true);


            for (int i = 0; i < enemyLevels.Length; i++)
            {
                if (i == modernLevelNight)
                {
                    Debug.Log("ancient");
                    TimeLeft = 500;
                    ResetTimeCount();
                    totalEnemy = GameObject.FindGameObjectsWithTag("Flesh").Length;

                    enemyLevels[i].gameObject.SetActive(true);
                }
                else
                {
                    enemyLevels[i].gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// The win and loss checks run before the switch, so a panel change they make is shown in the
    /// same frame.
    /// </summary>
    void Update()
    {
        PauseOnEscape();
        totalEnemy = GameObject.FindGameObjectsWithTag("Flesh").Length;

        health = PlayerHealth.hitPoints;
        // Health is treated as a 0 to 100 scale; 42.7 hit points gives a fill of 0.427 and the
        // text "42".
        healthimage.fillAmount = health / 100.0f;
        HealthText.text = Mathf.Floor(health).ToString();
        // Health at or below 5.1, or time below zero, ends the game only while enemies remain;
        // with none left, the win branch is tried instead.
        if ((health <= 5.1f || (TimeLeft < 0)) && (totalEnemy > 0))
        {
            PanelName = "GameOverPanel";
        }
        else if (TimeLeft > 0 && totalEnemy <= 0 && health > 5.1f)
        {
            // This runs on every frame the win holds, so the coroutine is started each frame; the
            // panel changes two seconds of scaled time after the first start.
            StartCoroutine("WaitFroWhile");
        }


        switch (PanelName)
        {
            case "GamePlayPanel":
                GamePlayPanel.gameObject.SetActive(true);
                PausePanel.gameObject.SetActive(false);
                GameOverPanel.gameObject.SetActive(false);
                LevelCompletPanel.gameObject.SetActive(false);


                //Time ,  Timer and enemies left
                if (!isGGPause)
                {
                    // The clock only runs on the play panel, so time does not drain while paused
                    // or after the game ends.
                    TimeLeft -= Time.deltaTime;
                    // For 95.4 seconds, minutes is 1 and seconds is 35, shown as "01:35".
                    float minutes = Mathf.Floor(TimeLeft / 60);
                    float seconds = Mathf.Floor(TimeLeft % 60);
                    TimerTex.text = string.Format("{0:00}:{1:00}", minutes, seconds);

                    enemyLeft.text = totalEnemy.ToString();
                }
                break;


            case "PausePanel":

                GamePlayPanel.gameObject.SetActive(false);
                PausePanel.gameObject.SetActive(true);
                GameOverPanel.gameObject.SetActive(false);
                LevelCompletPanel.gameObject.SetActive(false);
                break;




            case "GameOverPanel":

                GamePlayPanel.gameObject.SetActive(false);
                PausePanel.gameObject.SetActive(false);
                GameOverPanel.gameObject.SetActive(true);
                LevelCompletPanel.gameObject.SetActive(false);


                // Set again on every frame this panel is shown, so the game runs at a tenth of its
                // speed until a button restores the scale.
                Time.timeScale = 0.1f;
                //again and again this call 
                if (togle)
                {
                    togle = false;
                }
                break;



            case "LevelCompletPanel":
                GamePlayPanel.gameObject.SetActive(false);
                PausePanel.gameObject.SetActive(false);
                GameOverPanel.gameObject.SetActive(false);
                LevelCompletPanel.gameObject.SetActive(true);
                Time.timeScale = 0.1f;
                if (togle)
                {
                    togle = false;
                }
                // Every frame on this panel, the next level of the mode that was played is
                // unlocked. The key suffix is index + 2 because the index is the zero-based
                // current level. For example, day level 1 (index 0) writes "MMLD2".
                for (int i = 0; i < enemyLevels.Length; i++)
                {
                    if (i == modrenLevelDay)
                    {
                        if (PlayerPrefs.GetString("mode") == "modernDay")
                        {
                            PlayerPrefs.SetInt("MMLD" + (i + 2), 1);
                            if (togleAchievement)
                            {
                                
                                togleAchievement = false;
                            }
                        }
                    }
                }


                // The same next-level unlock for night mode, under the "MMLN" prefix.
                for (int i = 0; i < enemyLevels.Length; i++)
                {
                    if (i == modernLevelNight)
                    {
                        if (PlayerPrefs.GetString("mode") == "modernNight")
                        {
                            PlayerPrefs.SetInt("MMLN" + (i + 2), 1);
                            if (togleAchievement)
                            {
                               
                                togleAchievement = false;
                            }
                        }
                    }
                }

                // The same next-level unlock for ancient mode, under the "AL" prefix.
                for (int i = 0; i < enemyLevels.Length; i++)
                {
                    if (i == ancientLevel)
                    {
                        if (PlayerPrefs.GetString("mode") == "ancient")
                        {
                            PlayerPrefs.SetInt("AL" + (i + 2), 1);
                            if (togleAchievement)
                            {
                                
                                togleAchievement = false;
                            }
                        }
                    }
                }
                break;
        }

    }


    public void ClickHereToContinue()
    {
        Instructions.gameObject.SetActive(false);
        Time.timeScale = 1;
    }
    /// <summary>
    /// Always pauses first; the SDK call after that is limited to one per two seconds.
    /// </summary>
    public void PausedHere()
    {
        PauserSave();
        // Time.time is scaled time, so while paused at a tenth of normal speed, two seconds here
        // take about twenty real seconds.
        if (Time.time - clickPauseTime > 2)
        {
            clickPauseTime = Time.time;
            WFSDKMgr.Instance.ShowNoRewardGG(2, 19, 1);
        }
    }

    /// <summary>
    /// Freezes time completely and mutes all sources without changing PanelName, so the panel
    /// behind the settings stays as it was.
    /// </summary>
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
    /// Returns to play only from the pause panel; from other panels it still unmutes, restores full
    /// speed and sets togle again.
    /// </summary>
    public void Resume()
    {
        if (PausePanel.activeSelf)
        {
            PanelName = "GamePlayPanel";
        }
        AudioSource[] allAudioSources = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        foreach (AudioSource audioS in allAudioSources)
        {

            audioS.mute = false;
        }
        Time.timeScale = 1;
        togle = true;
    }
    /// <summary>
    /// Reloads the current scene by its index; listeners are re-enabled first so the reloaded scene
    /// is heard.
    /// </summary>
    public void Restart()
    {

        AudioListener[] allAudiolisteners = FindObjectsOfType(typeof(AudioListener)) as AudioListener[];
        foreach (AudioListener listener in allAudiolisteners)
        {
            listener.enabled = true;
        }
        // Time scale is reset before loading because the new scene would otherwise start slowed.
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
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
        Application.LoadLevel("MainMenu");
    }
    /// <summary>
    /// Goes back to the main menu, like MenuBack, but leaves the audio listeners as they are.
    /// </summary>
    public void Next()
    {
        Time.timeScale = 1;
        Application.LoadLevel("MainMenu");
    }


    public void OnGun()
    {
        Time.timeScale = 1;
        Application.LoadLevel("Inventory");
    }

    public void Dinosaurs()
    {
    }

    public void RateUS()
    {

        Debug.Log("RateUS----------------------");
    }
    void PlayerSpawnpoint()
    {
        int spwanpoint = LockingManagementDesert.LevelNumber;

    }

    public void Continue()
    {
        Time.timeScale = 1;
    }

    public void ShowRewardedAd()
    {
    }


    /// <summary>
    /// Revives the player after game over: full health, sound back on, full speed, a fresh clock if
    /// it ran out, and a move back to the start point.
    /// </summary>
    public void GameOverResume()
    {


        // Adds the missing amount to reach 100; at 3 hit points it adds 97.
        float extraHealth = 100.0f - PlayerHealth.hitPoints;
        PlayerHealth.hitPoints += extraHealth;

        AudioSource[] allAudioSources = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        foreach (AudioSource audioS in allAudioSources)
        {

            // The revived game goes on with its sound.
            audioS.mute = false;
        }

        Time.timeScale = 1;
        // If time had run out, it starts again from the level's limit, so game over does not fire
        // again on the next frame while enemies remain.
        if (TimeLeft < 0)
        {
            TimeLeft = 500;
            ResetTimeCount();
        }
        // The player's transform is moved to the start point, so the revival happens away from
        // where the player fell.
        PlayerHealth.transform.position = StartPoint.transform.position;

        if (GameOverPanel.activeSelf)
        {
            PanelName = "GamePlayPanel";
        }
    }
    /// <summary>
    /// The wait uses scaled time, so the two seconds stretch when the time scale is low.
    /// </summary>
    IEnumerator WaitFroWhile()
    {
        yield return new WaitForSeconds(2);

        PanelName = "LevelCompletPanel";

    }

    /// <summary>
    /// Logs the name of the given transform and then of each parent in turn, up to the scene root.
    /// </summary>
    public void GetPrant(Transform tran)
    {
        WFSDKMgr.Instance.Log("GetClickObJect---88888888----"+tran.gameObject.name);
        if (tran.transform.parent != null)
        {
            GetPrant(tran.transform.parent);
        }
    }


    /// <summary>
    /// Called from Update each frame; the Escape key, which Unity also reports for the Android back
    /// button, takes the same path as the pause button.
    /// </summary>
    private void PauseOnEscape()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PausedHere();
        }
    }

    /// <summary>
    /// Slows the game to a tenth of its speed instead of freezing it, and mutes every AudioSource
    /// found.
    /// </summary>
    public void PauserSave()
  {
        PanelName = "PausePanel";
    AudioSource[] allAudioSources = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        foreach (AudioSource audioS in allAudioSources)
        {

            audioS.mute = true;
        }
        Time.timeScale = 0.1f;
    }


    /// <summary>
    /// Sets ClickTime to 2 after two seconds of scaled time.
    /// </summary>
    IEnumerator WaitForClickTime()
    {
        yield return new WaitForSeconds(2);
        ClickTime = 2;
    }

    public void OnDestroy()
    {

        instance = null;
    }


    /// <summary>
    /// Reads and writes the same static field that Awake sets.
    /// </summary>
    public static GameMaster Instance
    {
        get
        {
            return instance;
        }
        set
        {
            instance = value;
        }
    }





    /// <summary>
    /// Sets the level time limit in seconds from the mode and its one-based level number; for
    /// example, ancient level 4 gives 70 seconds, shown as "01:10". Level numbers outside 1 to 5
    /// leave TimeLeft unchanged, which is why callers set 500 first.
    /// </summary>
    public void ResetTimeCount()
    {
        if (PlayerPrefs.GetString("mode") == "modernDay")
        {
            if (LockingManagementModren.LevelNumberMMD == 1)
            {
                TimeLeft = 90;
            }
            if (LockingManagementModren.LevelNumberMMD == 2)
            {
                TimeLeft = 90;
            }
            if (LockingManagementModren.LevelNumberMMD == 3)
            {
                TimeLeft = 55;
            }
            if (LockingManagementModren.LevelNumberMMD == 4)
            {
                TimeLeft = 60;
            }
            if (LockingManagementModren.LevelNumberMMD == 5)
            {
                TimeLeft = 60;
            }

            Debug.Log("ResetTimeCount111");
        }
        else if (PlayerPrefs.GetString("mode") == "ancient")
        {
            if (LockingManagementAncient.LevelNumberAncient == 1)
            {
                TimeLeft = 100;
            }
            if (LockingManagementAncient.LevelNumberAncient == 2)
            {
                TimeLeft = 90;
            }
            if (LockingManagementAncient.LevelNumberAncient == 3)
            {
                TimeLeft = 55;
            }
            if (LockingManagementAncient.LevelNumberAncient == 4)
            {
                TimeLeft = 70;
            }
            if (LockingManagementAncient.LevelNumberAncient == 5)
            {
                TimeLeft = 65;
            }

            Debug.Log("ResetTimeCount222");
        }
        else if (PlayerPrefs.GetString("mode") == "modernNight")
        {
            if (LockingManagementModrenNight.LevelNumberMMN == 1)
            {
                TimeLeft = 95;
            }
            if (LockingManagementModrenNight.LevelNumberMMN == 2)
            {
                TimeLeft = 90;
            }
            if (LockingManagementModrenNight.LevelNumberMMN == 3)
            {
                TimeLeft = 80;
            }
            if (LockingManagementModrenNight.LevelNumberMMN == 4)
            {
                TimeLeft = 80;
            }
            if (LockingManagementModrenNight.LevelNumberMMN == 5)
            {
                TimeLeft = 75;
            }

        }
    }

    /// <summary>
    /// Adds seconds to the clock; a negative value shortens it and can trigger game over on the
    /// next frame.
    /// </summary>
    public void AddTime(float value)
    {
        TimeLeft += value;

    }

    /// <summary>
    /// Sets hit points straight to 100, as GameOverResume does, but without the other revival
    /// steps.
    /// </summary>
    public void AddFullBlooad()
    {
        PlayerHealth.hitPoints = 100;
    }
    /// <summary>
    /// Nearly freezes the game and holds the clock; ResumePauseTime undoes both.
    /// </summary>
    public void TempPauseTime()
    {
        Time.timeScale = 0.01f;
        isGGPause = true;
        Debug.Log("this.PanelName-----------" + PanelName);
    }
    /// <summary>
    /// Always returns to full speed, whatever the time scale was before TempPauseTime.
    /// </summary>
    public void ResumePauseTime()
    {
        isGGPause = false;
        Time.timeScale = 1f;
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
