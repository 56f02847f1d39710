/*
 * Each time the object is enabled, this overwrites its own Text component with a fixed Chinese
 * label.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChinseSenser : MonoBehaviour
{

    public void OnEnable()
    {
        this.gameObject.GetComponent<Text>().text = "灵敏度";
    }
}
