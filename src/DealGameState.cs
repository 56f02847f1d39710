/*
 * Adjusts the 2D HUD of the in-game scene. On Start it hides the banner ad bars. When WFSDKMgr
 * reports an ad available, it also turns two existing rate-us buttons into rewarded-ad buttons
 * beside the health display. CloneKKTwoGG takes those buttons from GameMaster's level-complete and
 * game-over panels, moves them under the health bar's parent, relabels them and replaces their
 * click events. Their handlers pause game time through GameMaster, request a rewarded ad and show
 * a toast. CloneGG and CloneTwoGG build similar buttons by instantiating copies into Canvas 1's
 * panel instead of moving originals.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 此类是挂载在游戏场景中的 2d
/// </summary>

public class DealGameState : MonoBehaviour
{
    public DealGameState()
    {
    }

    public void Awake()
    {

        Debug.Log("DealGameState------------------");


    }

    // Use this for initialization
    public void Start()
    {

        // DealState runs first, so the banners are hidden whether or not the ad buttons are added.
        DealState();
        if (WFSDKMgr.Instance.GetIsHaveGG())
        {
            //克隆
            CloneKKTwoGG();

        }


    }

    public void DealState()
    {
        //隐藏横幅广告栏
        var cannva1 = GameObject.Find("Canvas 1");
        // GameObject.Find returns only active objects, so an inactive or absent Canvas 1 skips
        // this block.
        if (cannva1)
        {
            var banner = cannva1.transform.Find("BannerBar").gameObject;
            banner.transform.parent = cannva1.transform;
            // Besides being deactivated, the banner is shrunk to near-zero scale and moved far
            // off-screen, so it would stay out of view even if made active again.
            banner.transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
            banner.transform.localPosition = new Vector3(10000, 10000, 0);
            banner.transform.Find("Text").gameObject.GetComponent<Text>().text = "aaa";
            banner.SetActive(false);

        }
        var rigthcannva = GameObject.Find("CF2-Realistic-FPS-Prefab-Rig");
        if (rigthcannva)
        {

            // This path is not guarded, so CF2-Canvas/CF2-Panel/BannerBar must exist whenever the
            // rig is found.
            rigthcannva.transform.Find("CF2-Canvas/CF2-Panel/BannerBar").gameObject.SetActive(false);
        }



    }
    //克隆加血，加时间的广告按钮

    public void CloneGG()
    {
        Debug.Log("eeeee------------------");
        // Canvas 1 and its Panel must exist here. Both buttons are instantiated from
        // WFSDKMgr.Instance.SaveTemp.
        var cannva = GameObject.Find("Canvas 1").transform.Find("Panel").gameObject;

        //加血
        var itemAddBlood = GameObject.Instantiate(WFSDKMgr.Instance.SaveTemp);
        // SetParent keeps the world position by default, but local scale and position are
        // overwritten right after, so the copy lands at (100, 100) in the panel.
        itemAddBlood.transform.SetParent(cannva.transform);
        itemAddBlood.transform.localScale = Vector3.one;
        itemAddBlood.transform.localPosition = new Vector3(100, 100, 0);
        // As the last sibling, the button is drawn above the panel's other UI elements.
        itemAddBlood.transform.SetAsLastSibling();

        itemAddBlood.transform.Find("Text").gameObject.GetComponent<Text>().text = "免费满血";

        //增加时间
        var itemAddTime = GameObject.Instantiate(WFSDKMgr.Instance.SaveTemp);
        itemAddTime.transform.SetParent(cannva.transform);
        itemAddTime.transform.localScale = Vector3.one;
        // Placed 100 units above the first button, at (100, 200).
        itemAddTime.transform.localPosition = new Vector3(100, 200, 0);
        itemAddTime.transform.Find("Text").gameObject.GetComponent<Text>().text = "时间免费+30";
        itemAddTime.transform.SetAsLastSibling();

    }
    //克隆加血，加时间的广告按钮

    public void CloneTwoGG()
    {
        // Copies the level-complete panel's rate-us button instead of a template. If that panel
        // has no Panel/RateUs, nothing is created.
        var ratasu = GameMaster.instance.LevelCompletPanel.transform.Find("Panel/RateUs");
        var cannva = GameObject.Find("Canvas 1").transform.Find("Panel").gameObject;
        //加血
        if (ratasu)
        {
            Debug.Log("copyr---------------");
            var itemAddBlood = GameObject.Instantiate(ratasu.gameObject);
            itemAddBlood.transform.SetParent(cannva.transform);
            itemAddBlood.transform.localScale = Vector3.one;
            itemAddBlood.transform.localPosition = new Vector3(100, 100, 0);
            itemAddBlood.GetComponent<RectTransform>().SetAsLastSibling();

            itemAddBlood.transform.Find("Text").gameObject.GetComponent<Text>().text = "免费满血";
            // Both copies get a 22-point label.
            itemAddBlood.transform.Find("Text").gameObject.GetComponent<Text>().fontSize = 22;
            itemAddBlood.transform.SetAsLastSibling();
            //增加时间
            var itemAddTime = GameObject.Instantiate(ratasu.gameObject);
            itemAddTime.transform.SetParent(cannva.transform);
            itemAddTime.transform.localScale = Vector3.one;
            itemAddTime.transform.localPosition = new Vector3(100, 200, 0);
            itemAddTime.transform.Find("Text").gameObject.GetComponent<Text>().text = "时间免费+30";
            itemAddTime.transform.Find("Text").gameObject.GetComponent<Text>().fontSize = 22;
            itemAddTime.GetComponent<RectTransform>().SetAsLastSibling();
            itemAddTime.transform.SetAsLastSibling();
        }
    }

    public void CloneKKTwoGG()
    {

        // These lookups are dereferenced without checks, so Canvas 1 with its Panel and MiniMap
        // (1)/MapInner, RCCCanvas with buttonTPS, and the rig's Health node must all be present.
        var cannva = GameObject.Find("Canvas 1").transform.Find("Panel").gameObject;
        var inner = cannva.transform.Find("MiniMap (1)/MapInner").gameObject;
        var jiasu = GameObject.Find("RCCCanvas").transform.Find("buttonTPS").gameObject;
        var ratasu = GameMaster.instance.LevelCompletPanel.transform.Find("Panel/RateUs");

        var health = GameObject.Find("CF2-Realistic-FPS-Prefab-Rig").transform.Find("CF2-Canvas/CF2-Panel/Health").gameObject;
        // The original button is moved, not copied, so it leaves the level-complete panel. A
        // second call finds no RateUs there and skips this block.
        if (ratasu)
        {
            ratasu.transform.SetParent(health.transform.parent);
            ratasu.transform.localScale = Vector3.one * 0.8f;
            // Positioned relative to Health: with Health at (-300, 200), the button lands at
            // (-220, 160), at 0.8 scale.
            ratasu.transform.localPosition = health.transform.localPosition + new Vector3(80, -40, 0);
            ratasu.gameObject.GetComponent<RectTransform>().SetAsLastSibling();
            ratasu.transform.Find("Text").gameObject.GetComponent<Text>().text = "免费满血";
            ratasu.transform.Find("Text").gameObject.GetComponent<Text>().fontSize = 22;
            // Centres the label inside the button.
            ratasu.transform.Find("Text").gameObject.transform.localPosition = Vector3.zero;
            ratasu.transform.SetAsLastSibling();
            var clearbanner = ratasu.gameObject.GetComponent<Button>();
            if (clearbanner)
            {
                Debug.Log("dfdfdfdf");
                Button.ButtonClickedEvent btnClick = new Button.ButtonClickedEvent();
                btnClick.AddListener(ClicAddBlood);
                // Assigning a fresh ButtonClickedEvent drops every listener the button had,
                // including ones set in the editor, so only ClicAddBlood runs on click.
                clearbanner.onClick = btnClick;
            }

        }

        //增加时间
        var addtimer = GameMaster.instance.GameOverPanel.transform.Find("Panel/RateUs");
        // The game-over panel's rate-us button gets the same treatment, placed 60 units below the
        // first at Health plus (80, -100).
        if (addtimer)
        {
            addtimer.transform.SetParent(health.transform.parent);
            addtimer.transform.localScale = Vector3.one * 0.8f;
            addtimer.transform.localPosition = health.transform.localPosition + new Vector3(80, -100, 0);

            addtimer.gameObject.GetComponent<RectTransform>().SetAsLastSibling();
            addtimer.transform.Find("Text").gameObject.GetComponent<Text>().text = "时间免费+30";
            addtimer.transform.Find("Text").gameObject.GetComponent<Text>().fontSize = 22;
            addtimer.transform.Find("Text").gameObject.transform.localPosition = Vector3.zero;
            addtimer.transform.SetAsLastSibling();
            var clearbanner = addtimer.gameObject.GetComponent<Button>();
            if (clearbanner)
            {
                Debug.Log("dfdfdf1111111111df");
                Button.ButtonClickedEvent btnClick = new Button.ButtonClickedEvent();
                btnClick.AddListener(ClicAddTime);
                clearbanner.onClick = btnClick;
            }


        }

    }

    public void ClicAddBlood()
    {
        // Game time is paused before the ad request; WFSDKMgr receives arguments (1, 1) for this
        // reward.
        GameMaster.Instance.TempPauseTime();
        WFSDKMgr.Instance.ShowRewardGG(1, 1);
        WFSDKMgr.Instance.ShowToast("点击广告免费获得满血奖励");
    }

    public void ClicAddTime()
    {
        GameMaster.Instance.TempPauseTime();
        // Same sequence as ClicAddBlood; the second argument, 2, separates the time reward from
        // the health one.
        WFSDKMgr.Instance.ShowRewardGG(1, 2);
        WFSDKMgr.Instance.ShowToast("点击广告免费加时30秒");

    }

}
