/*
 * Localizes the in-game mode-selection window into Chinese, resets a few layout positions and
 * reports visits to the ad manager. Start runs once: it relabels the day, night and old mode
 * cards, hides the Dinosaur3d model, and recentres the scene panel and the slide strip. It then
 * wires the back button. OnEnable calls the ad manager with fixed arguments on every activation.
 * The back button's handler bumps WFSDKMgr's shared EnterMain counter and passes the new value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//这是一个挂载在ModeSelectWindowInGame的脚本 用于更改字体和
public class DealGameMode : MonoBehaviour
{
    public DealGameMode()
    {
    }

    public void Start()
    {
        Debug.Log("start -------DealGameMode-------------------");
        Dealsatte();

        // Wiring runs after the relabeling. AddListener appends to the event, and Start runs once
        // per component, so the back handler is registered a single time.
        AddBackList();
    }

    public void Dealsatte()
    {
        gameObject.transform.Find("Panel/BottonText/Text").gameObject.GetComponent<Text>().text = "选择任意模式开始你的狩猎冒险";

        gameObject.transform.Find("Dinosaur3d").gameObject.SetActive(false);
        gameObject.transform.Find("Panel/Scene/CONTENT/Jurassic day/Text").gameObject.GetComponent<Text>().text = "白天模式";
        gameObject.transform.Find("Panel/Scene/CONTENT/Jurassic day/Start/Text").gameObject.GetComponent<Text>().text = "开始";
        gameObject.transform.Find("Panel/Scene/CONTENT/Jurassic day/lower image/Text").gameObject.GetComponent<Text>().text = "选择";

        gameObject.transform.Find("Panel/Scene/CONTENT/Jurassic Night/Text").gameObject.GetComponent<Text>().text = "黑夜模式";
        gameObject.transform.Find("Panel/Scene/CONTENT/Jurassic Night/Start/Text").gameObject.GetComponent<Text>().text = "开始";
        gameObject.transform.Find("Panel/Scene/CONTENT/Jurassic Night/lowerbar/Text").gameObject.GetComponent<Text>().text = "选择";

        gameObject.transform.Find("Panel/Scene/CONTENT/Old way/Text").gameObject.GetComponent<Text>().text = "古老模式";
        gameObject.transform.Find("Panel/Scene/CONTENT/Old way/Start/Text").gameObject.GetComponent<Text>().text = "开始";
        // Zeroing the scene panel's local position puts the mode cards back at the parent's
        // origin.
        gameObject.transform.Find("Panel/Scene").transform.localPosition = Vector3.zero;
        gameObject.transform.Find("Panel/Scene/CONTENT/Old way/lower image/Text").gameObject.GetComponent<Text>().text = "选择";


        var leftLocalPos = gameObject.transform.Find("slides").transform.localPosition;
        // Only x is reset to 0; the slide strip keeps its current y.
        gameObject.transform.Find("slides").transform.localPosition = new Vector3(0, leftLocalPos.y, 0);
        // The next and previous arrows are pinned symmetrically at plus and minus 280 on x.
        gameObject.transform.Find("NEXT").transform.localPosition = new Vector3(280, 0, 0);

        gameObject.transform.Find("PRE").transform.localPosition = new Vector3(-280, 0, 0);


    }

    public void OnEnable()
    {
        Debug.Log("debug----------gamemode  ------------------------");
        WFSDKMgr.Instance.ShowNoRewardGG(2, 12, 1);
    }

    public void AddBackList()
    {
        var backBUtton = gameObject.transform.Find("Panel/Back").gameObject.GetComponent<Button>();
        // The listener is added only when Panel/Back carries a Button component.
        if (backBUtton)
        {
            Debug.Log("AddBackList------------------");
            backBUtton.onClick.AddListener(ClickModelSelectBack);
        }

    }

    //返回 退回到主界面事件报表
    public void ClickModelSelectBack()
    {
        // The counter is incremented before the call, so the value passed counts this return as
        // well.
        WFSDKMgr.Instance.EnterMain++;
        WFSDKMgr.Instance.ShowNoRewardGG(2, 11, WFSDKMgr.Instance.EnterMain);
    }

}
