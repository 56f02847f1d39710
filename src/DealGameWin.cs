/*
 * Turns a level-won screen into a Chinese version once, in Awake. It finds child objects by path,
 * rewrites their captions, and hides the resume button, the rate-us entry and several other
 * objects. Each lookup is checked, so a missing child is skipped and does not cause an error.
 * Every time the screen is enabled, it calls the SDK manager singleton with three fixed integer
 * arguments.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using WFEvent;
using UnityEngine.SceneManagement;
using System.Linq;
using DigitalRuby.Tween;
public class DealGameWin : MonoBehaviour
{
    public void ChineseState()
    {
        Transform resume = this.gameObject.transform.Find("Panel/Resume");
        if (resume)
        {
            resume.gameObject.SetActive(false);
        }


        Transform Retart = this.gameObject.transform.Find("Panel/Restart");
        if (Retart)
        {
            // Each child of Restart is matched on its current English text, so it is changed only
            // while that text still contains RESTART or next; the check is case-sensitive.
            for (int i = 0; i < Retart.childCount; i++)
            {
                Text t = Retart.GetChild(i).gameObject.GetComponent<Text>();
                if (t)
                {
                    if (t.text.Contains("RESTART"))
                    {
                        t.text = "重新开始";
                    }
                    else if (t.text.Contains("next"))
                    {
                        t.text = "下一关";
                    }
                }
            }
        }
        Transform Gun = this.gameObject.transform.Find("Panel/Gun/Text");
        if (Gun)
        {
            Gun.gameObject.GetComponent<Text>().text = "前往商店";
        }

        Transform Menu = this.gameObject.transform.Find("Panel/Menu/Text");
        if (Menu)
        {
            Menu.gameObject.GetComponent<Text>().text = "菜单";
        }

        Transform RateUs = this.gameObject.transform.Find("Panel/RateUs");
        if (RateUs)
        {
            // The rate-us entry is moved far off screen as well as deactivated.
            RateUs.gameObject.transform.localPosition = new Vector3(10000, 1000, 0);
            RateUs.gameObject.SetActive(false);
        }

        Transform Dinosaur3d = this.gameObject.transform.Find("Dinosaur3d");
        if (Dinosaur3d)
        {
            Dinosaur3d.gameObject.SetActive(false);
        }

        Transform Next = this.gameObject.transform.Find("RewardedVideo (2)");
        if (Next)
        {
            Next.gameObject.SetActive(false);
        }

        Transform ToyTruck = this.gameObject.transform.Find("ToyTruck");
        if (ToyTruck)
        {
            ToyTruck.gameObject.SetActive(false);
        }


        Transform State = this.gameObject.transform.Find("Image/Text (1)");
        if (State)
        {
            State.gameObject.GetComponent<Text>().text = "关卡胜利";
        }

        Transform Message = this.gameObject.transform.Find("Image/Text");
        if (Message)
        {
            Message.gameObject.GetComponent<Text>().text = "狩猎结束";
        }

    }

    /// <summary>
    /// Awake runs once per instance and before the first OnEnable, so the captions are already in
    /// Chinese when the screen first shows.
    /// </summary>
    public void Awake()
    {
        ChineseState();
    }


    public void OnEnable()
    {

        // This runs on every enable, not just the first, and passes the three integer arguments
        // unchanged.
        WFSDKMgr.Instance.ShowNoRewardGG(2, 15, 1);
    }
}
