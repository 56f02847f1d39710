/*
 * Each time the object is enabled, this logs a line and then sets the caption of its child named
 * Text to a fixed Chinese string.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChinesLoadSplash : MonoBehaviour
{
    public void OnEnable()
    {
        ChineseFlash();
    }

    public void ChineseFlash()
    {
        Debug.Log("ChinesLoadSplash ----------model day");
        Transform flash_text = this.transform.Find("Text");
        // If there is no child named Text, nothing changes.
        if (flash_text)
        {
            flash_text.gameObject.GetComponent<Text>().text = "加载场景中...";
        }
    }
}
