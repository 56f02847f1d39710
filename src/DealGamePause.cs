/*
 * Replaces the pause screen's labels with Chinese text on wake and hides its rewarded-video
 * button, the dino3d model and the DINOSAURS display. ChineseState looks up each child by path and
 * checks it before use, so missing children are skipped without error. OnEnable is empty, so
 * unlike the other windows, showing this screen sends nothing to the ad manager.
 */
using UnityEngine;
using UnityEngine.UI;
//暂停界面 处理成中文
public class DealGamePause : MonoBehaviour
{
    public DealGamePause()
    {
    }

    public void ChineseState()
    {
        var resume = gameObject.transform.Find("Panel/Resume/Text");
        if (resume)
        {
            resume.gameObject.GetComponent<Text>().text = "继续";
        }

        var restart = gameObject.transform.Find("Panel/Restart/Text");

        if (restart)
        {
            restart.gameObject.GetComponent<Text>().text = "重新开始";
        }

        var caidan = gameObject.transform.Find("Panel/Menu/Text");
        if (caidan)
        {
            caidan.gameObject.GetComponent<Text>().text = "菜单";
        }

        // Hiding this entry removes the ad option from the pause screen.
        var rewardgg = gameObject.transform.Find("RewardedVideo");
        if (rewardgg)
        {
            rewardgg.gameObject.SetActive(false);
        }
        var tishiru = gameObject.transform.Find("Image/Text (1)");
        if (tishiru)
        {
            tishiru.gameObject.GetComponent<Text>().text = "点击按钮继续游戏";
        }
        var jiemuru = gameObject.transform.Find("Image/Text");
        if (jiemuru)
        {
            jiemuru.gameObject.GetComponent<Text>().text = "游戏暂停";
        }
        var shushi = gameObject.transform.Find("dino3d");
        if (shushi)
        {
            shushi.gameObject.SetActive(false);
        }
        var qinwangshangdian = gameObject.transform.Find("Panel/Gun/Text");
        if (qinwangshangdian)
        {
            qinwangshangdian.gameObject.GetComponent<Text>().text = "前往商店";
        }

        // Transform.Find matches names case-sensitively, so "DINOSAURS" and "dino3d" are two
        // separate nodes.
        var gonglu = gameObject.transform.Find("DINOSAURS");
        if (gonglu)
        {
            gonglu.gameObject.SetActive(false);
        }



    }

    public void Awake()
    {
        ChineseState();
    }

    public void OnEnable()
    {
    }


}
