/*
 * Acts as a loading screen. Start sets the text of the Canvas's Panel/Text label, then runs a
 * coroutine that waits three seconds before loading the MainMenu scene asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("loadingngg0000000------------------");
        DealLoad();
        // Starting the coroutine by string requires a method named exactly Load.
        StartCoroutine("Load");
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator Load()
    {
        yield return new WaitForSeconds(3f);
        SceneManager.LoadSceneAsync("MainMenu");
    }

    public void DealLoad()
    {
        GameObject canvas = GameObject.Find("Canvas");
        // Skipped when no object named Canvas exists, but Panel/Text must exist under it.
        if (canvas)
        {
            canvas.transform.Find("Panel/Text").gameObject.GetComponent<Text>().text = "加载中...";
        }
    }
}
