/*
 * Runs the mountain level select. While LevelSelection is active, each frame shows the open or
 * locked badge for each level from the ML-prefixed saved flags. LoadMountainLevel stores the level
 * in a static field, writes scene and mode to PlayerPrefs, shows the splash and switches to the
 * Inventory scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LockingManagementMountain : MonoBehaviour {

    public GameObject LevelSelection;
    public GameObject[] LevelsNo;
    public GameObject[] LevelLocked;
    /// <summary>
    /// Static, so the chosen level outlives this object when the scene changes.
    /// </summary>
    public static int LevelNumberM = 1;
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
    void Update()
    {
        if (LevelSelection.gameObject.activeSelf)
        {
            for (int i = 0; i < LevelsNo.Length; ++i)
            {
                // Key ML(i+2): badge 0 is level 2, so level 1 has no badge here. LevelLocked must
                // be at least as long as LevelsNo.
                if (PlayerPrefs.GetInt("ML" + (i + 2)) == 1)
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
    /// PlayerPrefs are written before the switch. Application.LoadLevel returns no AsyncOperation,
    /// unlike the LoadSceneAsync calls used elsewhere.
    /// </summary>
    public void LoadMountainLevel(int lvl)
    {
        LevelNumberM = lvl;
        PlayerPrefs.SetString("scene", "Mountain");
        PlayerPrefs.SetString("mode", "notModern");
        LoadingSplash.gameObject.SetActive(true);
        ChineseFlash();        
        Application.LoadLevel("Inventory");
    }
    /// <summary>
    /// LoadingSplash must be assigned; Find looks only at direct children named Text.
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
