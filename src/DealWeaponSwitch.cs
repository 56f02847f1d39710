/*
 * Localizes the weapon-selection canvas on wake, decides whether to offer a rewarded-ad button,
 * and applies the saved sound setting. Awake runs ChineseState and then initSounde. ChineseState
 * acts only if an active object named Canvas exists: it relabels the garage and upper-bar texts
 * and hides the banner, rate-us and more buttons. The rewarded button is shown and rewired to
 * ClickWeaponSwitchReward only when WFSDKMgr reports an ad available; otherwise it is hidden.
 * OnEnable notifies the ad manager with fixed arguments on each activation.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 处理切换枪械时的广告显示
/// </summary>
public class DealWeaponSwitch : MonoBehaviour
{
    public DealWeaponSwitch()
    {
    }

    public void Awake()
    {
        Debug.Log("DealWeaponSwitch----------");
        ChineseState();
        initSounde();
    }
    public void ChineseState()
    {
        var cannva = GameObject.Find("Canvas");
        if (cannva)
        {
            Debug.Log("gggggg----------");
            var bannerbar = cannva.transform.Find("BannerBar");
            if (bannerbar)
            {
                bannerbar.gameObject.SetActive(false);
            }
            var ancie = cannva.transform.Find("ancientMode");
            if (ancie)
            {
                ancie.gameObject.GetComponent<Text>().text = "古老兵器";

            }
            var rateus = cannva.transform.Find("Upperbar/Rateus");
            if (rateus)
            {
                rateus.gameObject.SetActive(false);
            }
            var backtext = cannva.transform.Find("Upperbar/Back/Text");
            if (backtext)
            {
                backtext.gameObject.GetComponent<Text>().text = "返回";
            }
            var more = cannva.transform.Find("Upperbar/More");
            if (more)
            {
                more.gameObject.SetActive(false);
            }
            var rewardtext = cannva.transform.Find("Upperbar/RewardedVideo/Text");
            if (rewardtext)
            {
                rewardtext.gameObject.GetComponent<Text>().text = "免费1500金币";
            }
            var playtext = cannva.transform.Find("Garage/UnlockedPanel/Play/Text");
            if (playtext)
            {
                playtext.gameObject.GetComponent<Text>().text = "开始";
            }
            var compenttext = cannva.transform.Find("Garage/UnlockedPanel/Image (2)/Text");
            if (compenttext)
            {
                compenttext.gameObject.GetComponent<Text>().text = "装备";
            }
            var locktext = cannva.transform.Find("Garage/BuyThisVehicle/Image (1)/Text (1)");
            if (locktext)
            {
                locktext.gameObject.GetComponent<Text>().text = "未解锁";
            }
            var buytext = cannva.transform.Find("Garage/BuyThisVehicle/Buy/Text");
            if (buytext)
            {
                buytext.gameObject.GetComponent<Text>().text = "购买";
            }
            // Unlike the other lookups, Upperbar/RewardedVideo is used unchecked in both branches,
            // so it must exist.
            var clearRewardgg = cannva.transform.Find("Upperbar/RewardedVideo");
            if (WFSDKMgr.Instance.GetIsHaveGG())
            {
                clearRewardgg.gameObject.SetActive(true);
                var clearbanner = clearRewardgg.gameObject.GetComponent<Button>();
                if (clearbanner)
                {
                    Debug.Log("dfdfdf1111111111df");
                    Button.ButtonClickedEvent btnClick = new Button.ButtonClickedEvent();
                    btnClick.AddListener(ClickWeaponSwitchReward);
                    // A new event object replaces all earlier click listeners, so this handler
                    // becomes the button's only action.
                    clearbanner.onClick = btnClick;
                }
            }
            else
            {
                clearRewardgg.gameObject.SetActive(false);
            }

            // The score button's click is replaced with ClickScore, whose body is empty, so
            // pressing it does nothing.
            var scorebutton = cannva.transform.Find("Upperbar/SCore").gameObject.GetComponent<Button>();
            if (scorebutton)
            {
                Button.ButtonClickedEvent btnClick = new Button.ButtonClickedEvent();
                btnClick.AddListener(ClickScore);
                scorebutton.onClick = btnClick;
            }

        }
    }

    public void ClickScore()
    {
    }


    //广告
    public void ClickWeaponSwitchReward()
    {
        // Availability is checked again at click time. The button is hidden at wake when no ad
        // exists, so the coin branch runs only if availability changed since Awake or the method
        // is invoked some other way.
        if (WFSDKMgr.Instance.GetIsHaveGG())
        {
            WFSDKMgr.Instance.ShowToast("点击广告免费获得1500金币奖励");
            WFSDKMgr.Instance.ShowRewardGG(1, 5);
        }
        else
        {
            // Without an ad, the 1500 coins are added directly through ScoreManager.
            ScoreManager.Instance.AddScore(1500);
        }
    }

    public void OnEnable()
    {
        WFSDKMgr.Instance.ShowNoRewardGG(2, 14, 1);
    }

    public void initSounde()
    {


        //本地保存的声音开关为 “False” 时关闭所有音频监听
        if (PlayerPrefs.GetString("SoundOn").Equals("False"))
        {
            Debug.Log("sdsds000000000000----------");
            // FindObjectsOfType returns only active objects, so listeners on inactive objects are
            // not switched.
            foreach (AudioListener listener in GameObject.FindObjectsOfType<AudioListener>())
            {
                listener.enabled = false;
            }
        }
        //本地保存的声音开关为 “True” 时开启所有音频监听
        if (PlayerPrefs.GetString("SoundOn").Equals("True"))
        {
            foreach (AudioListener listener in GameObject.FindObjectsOfType<AudioListener>())
            {

                listener.enabled = true;
            }
        }

    }
}
