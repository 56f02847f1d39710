/*
 * Runs the jungle level select. While LevelSelection is active, each frame shows the open or
 * locked badge for each level from the JL-prefixed saved flags. LoadJungleLevel stores the level
 * in a static field, writes scene and mode to PlayerPrefs, shows the splash and switches to the
 * Inventory scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LockingManagementJungle : MonoBehaviour {

    public GameObject LevelSelection;
    public GameObject[] LevelsNo;
    public GameObject[] LevelLocked;
    /// <summary>
    /// Static, so the chosen level outlives this object when the scene changes.
    /// </summary>
    public static int LevelNumberJ = 1;
    public GameObject LoadingSplash;
    // Use this for initialization
    void Start()
    {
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
                // Key JL(i+2): badge 0 is level 2, so level 1 has no badge here. LevelLocked must
                // be at least as long as LevelsNo.
                if (PlayerPrefs.GetInt("JL" + (i + 2)) == 1)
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
    /// Both PlayerPrefs strings are written before the scene switch. Application.LoadLevel is used
    /// here, which returns no AsyncOperation, unlike the LoadSceneAsync calls in the other level
    /// selects.
    /// </summary>
    public void LoadJungleLevel(int lvl)
    {
        LevelNumberJ = lvl;
        PlayerPrefs.SetString("scene", "Jungle");
        PlayerPrefs.SetString("mode", "notModern");
        LoadingSplash.gameObject.SetActive(true);
        ChineseFlash();
        Application.LoadLevel("Inventory");
    }
    /// <summary>
    /// Find looks only at direct children of LoadingSplash named Text, and LoadingSplash must be
    /// assigned.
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
