using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Puts the settings panel's labels into Chinese; a label naming none of SETTING, SOUND, MUSIC or
/// BACK stays as it is.
/// </summary>
public class ChinseSetting : MonoBehaviour
{
    public void Awake()
    {
        ChineseState(transform);
    }

    public void ChineseState(Transform trans)
    {
        for (int i = 0; i < trans.childCount; i++)
        {
            Transform child = trans.GetChild(i);
            Text t = child.gameObject.GetComponent<Text>();
            if (t)
            {
                if (t.text.Contains("SETTING"))
                {
                    t.text = "设置";
                }
                else if (t.text.Contains("SOUND"))
                {
                    t.text = "音效";
                }
                else if (t.text.Contains("MUSIC"))
                {
                    t.text = "音乐";
                }
                else if (t.text.Contains("BACK"))
                {
                    t.text = "返回";
                }
            }
            ChineseState(child);
        }
    }
}
