/*
 * Switches between seven UI panels assigned in the Inspector. Panel takes a panel name, activates
 * the matching panel and deactivates the other six. The name Back deactivates all seven panels.
 */
using UnityEngine;

public class Manager : MonoBehaviour
{
    /// <summary>
    /// Every one of these seven fields must be assigned, because each case of Panel calls SetActive
    /// on all of them, including the Back case.
    /// </summary>
    public GameObject SocialSharingPanel;
    public GameObject InAppPanel;
    public GameObject GeneralPlayServicesPanel;
    public GameObject LeaderBoardPanel;
    public GameObject FriendsLoadingPanel;
    public GameObject DailyBonusPanel;
    public GameObject AdsPanel;

    void Start()
    {
     
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Shows at most one panel per call by setting every panel's active state explicitly. The
    /// result therefore does not depend on which panel was showing before. For example, calling
    /// Panel("AdsPanel") after Panel("InAppPanel") leaves only AdsPanel active.
    /// </summary>
    public void Panel(string panel)
    {
        // A name that matches no case, including null or a differently cased spelling, reaches no
        // branch and leaves every panel as it was.
        switch (panel)
        {
            case "SocialSharingPanel":
                SocialSharingPanel.SetActive(true);
                InAppPanel.SetActive(false);
                GeneralPlayServicesPanel.SetActive(false);
                LeaderBoardPanel.SetActive(false);
                FriendsLoadingPanel.SetActive(false);
                DailyBonusPanel.SetActive(false);
                AdsPanel.SetActive(false);
                break;
            case "InAppPanel":
                SocialSharingPanel.SetActive(false);
                InAppPanel.SetActive(true);
                GeneralPlayServicesPanel.SetActive(false);
                LeaderBoardPanel.SetActive(false);
                FriendsLoadingPanel.SetActive(false);
                DailyBonusPanel.SetActive(false);
                AdsPanel.SetActive(false);
                break;
            case "GeneralPlayServicesPanel":
                SocialSharingPanel.SetActive(false);
                InAppPanel.SetActive(false);
                GeneralPlayServicesPanel.SetActive(true);
                LeaderBoardPanel.SetActive(false);
                FriendsLoadingPanel.SetActive(false);
                DailyBonusPanel.SetActive(false);
                AdsPanel.SetActive(false);
                break;
            case "LeaderBoardPanel":
                SocialSharingPanel.SetActive(false);
                InAppPanel.SetActive(false);
                GeneralPlayServicesPanel.SetActive(false);
                LeaderBoardPanel.SetActive(true);
                FriendsLoadingPanel.SetActive(false);
                DailyBonusPanel.SetActive(false);
                AdsPanel.SetActive(false);
                break;
            case "FriendsLoadingPanel":
                SocialSharingPanel.SetActive(false);
                InAppPanel.SetActive(false);
                GeneralPlayServicesPanel.SetActive(false);
                LeaderBoardPanel.SetActive(false);
                FriendsLoadingPanel.SetActive(true);
                DailyBonusPanel.SetActive(false);
                AdsPanel.SetActive(false);
                break;
            // This label is DailybonusPanel with a lower-case b. String switch matching is
            // case-sensitive, so callers must pass exactly this text to show DailyBonusPanel.
            case "DailybonusPanel":  
                SocialSharingPanel.SetActive(false);
                InAppPanel.SetActive(false);
                GeneralPlayServicesPanel.SetActive(false);
                LeaderBoardPanel.SetActive(false);
                FriendsLoadingPanel.SetActive(false);
                DailyBonusPanel.SetActive(true);
                AdsPanel.SetActive(false);
                break;
            case "AdsPanel":
                SocialSharingPanel.SetActive(false);
                InAppPanel.SetActive(false);
                GeneralPlayServicesPanel.SetActive(false);
                LeaderBoardPanel.SetActive(false);
                FriendsLoadingPanel.SetActive(false);
                DailyBonusPanel.SetActive(false);
                AdsPanel.SetActive(true);
                break;
            // Back hides every panel and leaves none active, which differs from the other cases
            // that each show one panel.
            case "Back":
                Debug.Log("click  backkckckckc-------------------");
                SocialSharingPanel.SetActive(false);
                InAppPanel.SetActive(false);
                GeneralPlayServicesPanel.SetActive(false);
                LeaderBoardPanel.SetActive(false);
                FriendsLoadingPanel.SetActive(false);
                DailyBonusPanel.SetActive(false);
                AdsPanel.SetActive(false);
                break;

        }
    }
}
