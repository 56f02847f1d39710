/*
 * Turns a game-over screen into a Chinese layout when it wakes and notifies the ad manager
 * whenever it is shown. ChineseState relabels the restart, shop and menu buttons and the title and
 * hint texts. It hides the resume button, the rewarded-video button, the dinosaur and toy displays
 * and the rate-us button. Each lookup is checked before use, so an absent child is skipped.
 */
using UnityEngine;
using UnityEngine.UI;

public class DealGameOver : MonoBehaviour
{
    public DealGameOver()
    {
    }

    public void ChineseState()
    {
        var resume = gameObject.transform.Find("Panel/Resume");
        if (resume)
        {
            resume.gameObject.SetActive(false);
        }

        var restart = gameObject.transform.Find("Panel/Restart/Text");

        if (restart)
        {
            restart.gameObject.GetComponent<Text>().text = "重新开始";
        }
        // On this screen the rewarded-video node is named "RewardedVideo (1)", not "RewardedVideo"
        // as on the pause screen.
        var rewardgg = gameObject.transform.Find("RewardedVideo (1)");
        if (rewardgg)
        {
            rewardgg.gameObject.SetActive(false);
        }
        var tishiru = gameObject.transform.Find("Image/Text (1)");
        if (tishiru)
        {
            tishiru.gameObject.GetComponent<Text>().text = "点击重新开始游戏";
        }
        var jiemuru = gameObject.transform.Find("Image/Text");
        if (jiemuru)
        {
            jiemuru.gameObject.GetComponent<Text>().text = "游戏结束";
        }
        var dinosays = gameObject.transform.Find("Dinosaurs");
        if (dinosays)
        {
            dinosays.gameObject.SetActive(false);
        }
        var keli = gameObject.transform.Find("Toy");
        if (keli)
        {
            keli.gameObject.SetActive(false);
        }
        var qinwangshangdian = gameObject.transform.Find("Panel/Gun/Text");
        if (qinwangshangdian)
        {
            qinwangshangdian.gameObject.GetComponent<Text>().text = "前往商店";
        }

        var caidan = gameObject.transform.Find("Panel/Menu/Text");
        if (caidan)
        {
            caidan.gameObject.GetComponent<Text>().text = "菜单";
        }

        var ratgeus = gameObject.transform.Find("Panel/RateUs");
        if (ratgeus)
        {
            ratgeus.gameObject.SetActive(false);
        }

    }

    public void Awake()
    {
        ChineseState();
    }

    public void OnEnable()
    {
        // Called on each activation with fixed arguments, unlike the counter-based calls in the
        // level windows.
        WFSDKMgr.Instance.ShowNoRewardGG(2, 16, 1);
    }
}
