/*
 * Runs the modern-day level select. Start hides the loading splash, attaches a ChinesLoadSplash
 * component to it and sets its label. Each frame the open or locked badges follow the
 * MMLD-prefixed saved flags. LoadLevel1 records the level and mode and shows the splash, while
 * LoadScene stores the scene name and starts loading the Inventory scene asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LockingManagementModren : MonoBehaviour
{
    bool togleAchievement;
    public GameObject[] LevelsNo;
    public GameObject[] LevelLocked;
    public static int LevelNumberMMD = 1;
    public GameObject LoadingSplash;
    // Use this for initialization
    void Start()
    {
        Debug.Log("LockingManagementModren----------------" + gameObject.name);
        togleAchievement = true;
        if (LoadingSplash)
        {
            LoadingSplash.gameObject.SetActive(false);
        }        
        // LoadingSplash must be assigned, because this call sits outside the null check above.
        LoadingSplash.AddComponent<ChinesLoadSplash>();
        ChineseFlash();
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < LevelsNo.Length; ++i)
        {
            // Key MMLD(i+2): badge 0 stands for level 2, so level 1 has no badge. LevelLocked must
            // be at least as long as LevelsNo.
            if (PlayerPrefs.GetInt("MMLD" + (i + 2)) == 1)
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

    /// <summary>
    /// Only stores the level number, shows the splash and writes the mode; nothing loads until
    /// LoadScene is called.
    /// </summary>
    public void LoadLevel1(int lvl)
    {
        Debug.Log("LoadLevel1---------" + lvl);
        LevelNumberMMD = lvl;
        LoadingSplash.gameObject.SetActive(true);  
        ChineseFlash();
        PlayerPrefs.SetString("mode", "modernDay");
    }
    /// <summary>
    /// The scene name is written before the asynchronous load of Inventory starts.
    /// </summary>
    public void LoadScene(string scene)
    {
        Debug.Log("LoadScene---------"+scene);
        PlayerPrefs.SetString("scene", scene);
        SceneManager.LoadSceneAsync("Inventory");
    }
    /// <summary>
    /// Needs LoadingSplash to be assigned; only a direct child named Text is updated.
    /// </summary>
    public void ChineseFlash()
    {
        Debug.Log("ChineseFlash ----------model day");
        Transform text = LoadingSplash.transform.Find("Text");
        if (text)
        {
            text.gameObject.GetComponent<Text>().text = "加载中...";
        }
    }
}
