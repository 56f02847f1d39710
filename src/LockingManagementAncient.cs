/*
 * Drives the ancient-mode level select. Each frame it shows the open or locked badge for each
 * level from saved flags. LoadLevel1 records the chosen level and mode and shows the loading
 * splash, but loading only begins in LoadScene, which stores the scene name and starts loading the
 * Inventory scene asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LockingManagementAncient : MonoBehaviour {
    bool togleAchievement;
    public GameObject[] LevelsNo;
    public GameObject[] LevelLocked;
    /// <summary>
    /// Static, so the chosen level outlives this object when the scene changes.
    /// </summary>
    public static int LevelNumberAncient = 1;

    public GameObject LoadingSplash;
	// Use this for initialization
	void Start () {
        togleAchievement = true;
        if (LoadingSplash)
        {
            LoadingSplash.gameObject.SetActive(false);
        }
        ChineseFlash();
	}
	
	// Update is called once per frame
	void Update () {
        for (int j = 0; j < LevelsNo.Length; ++j)
        {
            // Index j maps to key AL(j+2), so badge 0 tracks level 2 and level 1 has no badge
            // here. LevelLocked must be at least as long as LevelsNo.
            if (PlayerPrefs.GetInt("AL" + (j + 2)) == 1)
            {
                LevelsNo[j].gameObject.SetActive(true);
                LevelLocked[j].gameObject.SetActive(false);
            }
            else
            {
                LevelsNo[j].gameObject.SetActive(false);
                LevelLocked[j].gameObject.SetActive(true);
            }
        }
    }

    public void LoadLevel1(int lvl)
    {
        LevelNumberAncient = lvl;

        LoadingSplash.gameObject.SetActive(true);
        PlayerPrefs.SetString("mode", "ancient");
        ChineseFlash();
    }

    public void LoadScene(string scene)
    {
        PlayerPrefs.SetString("scene", scene);
        SceneManager.LoadSceneAsync("Inventory");
    }
    /// <summary>
    /// Needs LoadingSplash to be assigned; Find looks only at direct children named Text, and
    /// nothing changes if there is none.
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
