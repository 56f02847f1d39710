/*
 * Runs the modern-night level select. Each frame the open or locked badges follow the
 * MMLN-prefixed saved flags. LoadLevel1 records the level and mode and shows the splash, and
 * LoadScene stores the scene name and starts loading the Inventory scene asynchronously. Loading
 * does not begin until LoadScene is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LockingManagementModrenNight : MonoBehaviour
{
    bool togleAchievement;
    public GameObject[] LevelsNo;
    public GameObject[] LevelLocked;
    /// <summary>
    /// Static, so the chosen level outlives this object across the scene change.
    /// </summary>
    public static int LevelNumberMMN = 1;
    public GameObject LoadingSplash;
    // Use this for initialization
    void Start()
    {
        togleAchievement = true;
        if (LoadingSplash)
        {
            LoadingSplash.gameObject.SetActive(false);
        }
        ChineseFlash();
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < LevelsNo.Length; ++i)
        {
            // Key MMLN(i+2): badge 0 is level 2, so level 1 has no badge. LevelLocked must be at
            // least as long as LevelsNo.
            if (PlayerPrefs.GetInt("MMLN" + (i + 2)) == 1)
            {
                LevelsNo[i].gameObject.SetActive(true);
                LevelLocked[i].gameObject.SetActive(false);
            }
            else
            {
                LevelsNo[i].gameObject.SetActive(false);
                LevelLocked[i].gameObject.SetActive(true);
            }
        }
    }

    public void LoadLevel1(int lvl)
    {
        LevelNumberMMN = lvl;
        LoadingSplash.gameObject.SetActive(true);
        PlayerPrefs.SetString("mode", "modernNight");
        ChineseFlash();
    }

    public void LoadScene(string scene)
    {
        PlayerPrefs.SetString("scene", scene);
        SceneManager.LoadSceneAsync("Inventory");
    }
    /// <summary>
    /// LoadingSplash must be assigned; Find checks only direct children named Text.
    /// </summary>
    public void ChineseFlash()
    {
        Transform text = LoadingSplash.transform.Find("Text");
        if (text)
        {
            text.gameObject.GetComponent<Text>().text = "加载中...";
        }
    }
}
