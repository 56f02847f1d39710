/*
 * Runs the desert level select. While the LevelSelection panel is active, each frame toggles the
 * open and locked badges from the L-prefixed saved flags. LoadDesertLevel stores the chosen level
 * in a static field, writes mode and scene to PlayerPrefs, shows the loading splash and starts
 * loading the Inventory scene asynchronously.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LockingManagementDesert : MonoBehaviour {

    public GameObject LevelSelection;
    public GameObject[] LevelsNo;
    public GameObject[] LevelLocked;
    public static int LevelNumber = 1;
    public GameObject LoadingSplash;

    // Use this for initialization
    void Start() {
        if (LoadingSplash)
        {
            LoadingSplash.gameObject.SetActive(false);
        }
        ChineseFlash();
    }
	// Update is called once per frame
	void Update () {

   
        // The loop is skipped while the panel is hidden, so no PlayerPrefs reads happen then; the
        // badges catch up on the first frame the panel is visible.
        if (LevelSelection.gameObject.activeSelf)
        {
            for (int i = 0; i < LevelsNo.Length; ++i)
            {
                // Key L(i+2): badge 0 stands for level 2, so level 1 has no badge here.
                // LevelLocked must be at least as long as LevelsNo.
                if (PlayerPrefs.GetInt("L" + (i + 2)) == 1)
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
    }
    /// <summary>
    /// The static level number and both PlayerPrefs strings are written before LoadSceneAsync
    /// starts, so they are already set when the load begins.
    /// </summary>
    public void LoadDesertLevel(int lvl)
    {
        LevelNumber = lvl;
        PlayerPrefs.SetString("mode", "notModern");
        PlayerPrefs.SetString("scene", "Desert");
        StartCoroutine(ShowAds());
        LoadingSplash.gameObject.SetActive(true);  
        ChineseFlash();
        SceneManager.LoadSceneAsync("Inventory");
    }
    IEnumerator ShowAds()
    {
        yield return new WaitForSeconds(0.5f);
	
    }
    /// <summary>
    /// Needs LoadingSplash to be assigned; Find searches only direct children named Text, and
    /// nothing changes if there is none.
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
