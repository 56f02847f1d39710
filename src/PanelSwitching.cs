using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PanelSwitching : MonoBehaviour {
    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Button entry point; it runs the hide as a coroutine so the exit animation can play first.
    /// </summary>
    public void Swape(GameObject panel) {
        StartCoroutine(SwitchPanel(panel));
    }

    IEnumerator SwitchPanel(GameObject panel) {
        yield return new WaitForSeconds(0.0f);
        {
            panel.gameObject.GetComponentInChildren<Animation>().Play("exit");
            // The 0.3 s wait lets the "exit" clip play before the panel is hidden; a shorter clip
            // needs only this wait changed.
            yield return new WaitForSeconds(0.3f);
            panel.gameObject.SetActive(false);
        }
    }
}
