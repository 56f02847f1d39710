using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// Splash scene that waits one second and then opens the main menu.
/// </summary>
public class LoadSplash : MonoBehaviour {



	// Use this for initialization
	void Start () {
        Debug.Log("LoadSplash---------------");
        // DalnoNo.Instance must already exist here, or Start throws before the timer begins.
        DalnoNo.Instance.GetAllchild(transform);
        // Restores normal time, because WaitForSeconds never finishes while timeScale is 0.
        Time.timeScale = 1;
        StartCoroutine("Load");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    IEnumerator Load()
    {
        yield return new WaitForSeconds(1f);
        Debug.Log("run");
        SceneManager.LoadSceneAsync("MainMenu");
    }
}
