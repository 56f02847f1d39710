// Stand-in for the publisher's ad SDK (WFSDKMgr, also known to the scripts as DalnoNo, and AppInit).
// No ads are served: reports, toasts and exit prompts are logged and kept; it answers that an ad is
// ready unless IsHaveGG is set false; a rewarded ad plays to its end at once and gives its reward
// through the game's own calls.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WFSDKMgr : MonoBehaviour
{
    static WFSDKMgr instance;
    GameObject saveTemp;

    public int EnterMain;
    public int EnterLevel;
    public GameObject AppInitObject;
    public bool IsHaveGG = true;
    public readonly List<string> Reports = new List<string>();
    public readonly List<string> Toasts = new List<string>();
    public int ExitPrompts;

    public static WFSDKMgr Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("WFSDKMgr");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<WFSDKMgr>();
            }
            return instance;
        }
    }

    // The template of the SDK's ad buttons: a Button with a "Text" child holding a Text.
    public GameObject SaveTemp
    {
        get
        {
            if (saveTemp == null)
            {
                saveTemp = new GameObject("SaveTemp");
                saveTemp.AddComponent<Button>();
                GameObject text = new GameObject("Text");
                text.AddComponent<Text>();
                text.transform.SetParent(saveTemp.transform);
                saveTemp.transform.SetParent(transform);
            }
            return saveTemp;
        }
    }

    public void GetSDKOpenValue()
    {
        Log("WFSDKMgr: SDK open");
    }

    public bool GetIsHaveGG()
    {
        return IsHaveGG;
    }

    public void ShowNoRewardGG(int type, int place, int count)
    {
        Log("WFSDKMgr: report " + type + "," + place + "," + count);
        Reports.Add(type + "," + place + "," + count);
    }

    public void ShowRewardGG(int type, int id)
    {
        Log("WFSDKMgr: rewarded ad " + id + " played");
        if (id == 1)
        {
            GameMaster.Instance.AddFullBlooad();
            GameMaster.Instance.ResumePauseTime();
        }
        else if (id == 2)
        {
            GameMaster.Instance.AddTime(30);
            GameMaster.Instance.ResumePauseTime();
        }
        else if (id == 3 || id == 5)
        {
            ScoreManager.Instance.AddScore(1500);
        }
    }

    public void ShowToast(string text)
    {
        Log("WFSDKMgr: toast " + text);
        Toasts.Add(text);
    }

    public void androidinitExit()
    {
        Log("WFSDKMgr: exit prompt");
        ExitPrompts++;
    }

    public void Log(string text)
    {
        Debug.Log(text);
    }

    public void GetAllchild(Transform trans)
    {
        for (int i = 0; i < trans.childCount; i++)
        {
            Log("WFSDKMgr: child " + trans.GetChild(i).gameObject.name + " of " + trans.gameObject.name);
            GetAllchild(trans.GetChild(i));
        }
    }
}

public class DalnoNo : WFSDKMgr
{
}

public class AppInit : MonoBehaviour
{
    void Awake()
    {
        Debug.Log("AppInit: SDK started on " + gameObject.name);
    }
}

namespace WFEvent
{
    internal class Namespace
    {
    }
}

namespace DigitalRuby.Tween
{
    internal class Namespace
    {
    }
}
