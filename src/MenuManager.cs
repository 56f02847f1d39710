/*
 * Runs the main menu. Awake first makes sure a persistent DalnoNo SDK object exists, then rewrites
 * the MenuGui hierarchy: it hides banner and bottom-bar items, relabels Play, rewires the reward
 * and exit buttons and attaches handler components to the panels. OnEnable counts menu entries on
 * the SDK and passes the count to an ad call. Start applies the saved music and sound settings,
 * and Update turns Escape into the SDK exit flow unless a settings, mode or level panel is open.
 * Most lookups dereference fixed child paths under MenuGui, so a renamed node throws.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;
using System;

using ControlFreak2;
using SA.Common.Pattern;
public class MenuManager : MonoBehaviour
{

    public GameObject escape;
    public GameObject setting;
    public GameObject Level;
    public GameObject chekConnection;
    /// <summary>
    /// Overwritten in DealGameMode with the result of finding MenuGui, so the Escape checks in
    /// Update search that root.
    /// </summary>
    public GameObject MainMenuObj;
    /// <summary>
    /// Filled by DealGameMode from MenuGui/GameMode; Update null-checks it because that assignment
    /// only happens when MenuGui exists.
    /// </summary>
    public GameObject GameModel;
    // Use this for initialization
    void Start()
    {
        // Start runs after Awake, so the hierarchy edits are done before audio settings are
        // applied to the sources found.
        InitMusic();
        // Time.timeScale is global and persists across scene loads, so a paused value left
        // elsewhere would otherwise keep the menu frozen.
        Time.timeScale = 1;
        GameObject ch = setting.gameObject;
        ch.AddComponent<ChinseSetting>();

    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown is true only on the frame the key goes down, so one press asks once.
        if (CF2Input.GetKeyDown(KeyCode.Escape)) 
        {
            // Each check returns early so that Escape does not start the exit flow while an
            // overlay is open. The three Find calls look only at direct children of MainMenuObj.
            if (setting.gameObject.activeSelf)
            {
                return;
            }  
            if(GameModel != null&&GameModel.gameObject.activeSelf)
            {
                return;
            }
            Transform old = MainMenuObj.transform.Find("OldMode");
            if (old)
            {
                if (old.gameObject.activeSelf)
                {
                    return;
                }

            }
            Transform levelSel = MainMenuObj.transform.Find("DayLevelSelect");
            if (levelSel)
            {
                if (levelSel.gameObject.activeSelf)
                {
                    return;
                }
            }
            Transform NightLevel = MainMenuObj.transform.Find("NightLevel");
            if (NightLevel)
            {
                if (NightLevel.gameObject.activeSelf)
                {
                    return;
                }
            }

            // Reached only when no overlay is open. ClickQuite makes the same two SDK calls in the
            // reverse order.
            DalnoNo.Instance.androidinitExit();
            DalnoNo.Instance.ShowNoRewardGG(2, 17, 1);
        }
    }
    public void Showroom()
    {
        // Loads Inventory without writing the scene or mode PlayerPrefs that the level-select
        // scripts set.
        Application.LoadLevel("Inventory");
    }

    public void yes()
    {
        // Application.Quit has no effect in the editor.
        Application.Quit();
    }

    public void MoreGames()
    {
       
    }

    public void Rateus()
    {
      
    }

    public void WildSimulator()
    {
        

    }
    public void Dino3d()
    {
       
    }
	/// <summary>
	/// Unmutes every AudioSource only when both saved flags are the string True; any other value,
	/// or a missing key, leaves the sources as they are.
	/// </summary>
	public void No()
	{
		if (PlayerPrefs.GetString("SoundOn") == "True" && PlayerPrefs.GetString("MusicOn") == "True") 
		{
			foreach (AudioSource music in GameObject.FindObjectsOfType <AudioSource>()) 
			{
				music.mute = false;
			}	
		}	
	}
    public void ShowStartApp()
    {
        
    }
    /// <summary>
    /// Opens the leaderboard UI and then submits the saved HightScore under a fixed id; a missing
    /// key submits 0.
    /// </summary>
    public void ShowLeaderBoardUI()
    {
        Singleton<GooglePlayManager>.Instance.ShowLeaderBoardsUI();
        Singleton<GooglePlayManager>.Instance.SubmitScoreById("LEADERBOARD_ID",PlayerPrefs.GetInt("HightScore"),string.Empty);
    }
    public void ShowAchievementsUI()
    {
        Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
    }
    public void ShowRewardedAd()
    {
      
    }
    /// <summary>
    /// The order matters: the SDK object must exist first, because later steps call
    /// DalnoNo.Instance.
    /// </summary>
    public void Awake()
    {      
        AddSdkComp();
        HideBannder();
        HideBottom();
        DealGameMode();
        AddMode();
        HideWildSum();
    }
    /// <summary>
    /// Looks for an existing object named DalnoNo so that a later return to the menu reuses the one
    /// kept by DontDestroyOnLoad instead of making a second. Only a newly made object gets
    /// GetSDKOpenValue and the AppInitObject link. DalnoNo.Instance is read right after
    /// AddComponent, so it must be available once AppInit has been added.
    /// </summary>
    public void AddSdkComp()
    {
        GameObject AppInit = GameObject.Find("DalnoNo");
        if (AppInit == null)
        {
            AppInit = new GameObject("DalnoNo");
            AppInit.AddComponent<AppInit>();
            GameObject.DontDestroyOnLoad(AppInit);
            DalnoNo.Instance.GetSDKOpenValue();
            DalnoNo.Instance.AppInitObject = AppInit;
        }
    }
    /// <summary>
    /// Once MenuGui is found, each path is dereferenced without a check, so every one of them must
    /// exist. The Play label is set to a fixed Chinese string.
    /// </summary>
    public void HideBannder()
    {
        GameObject MenuGui = GameObject.Find("MenuGui");
        if (MenuGui)
        {
            MenuGui.transform.Find("BannerBar").gameObject.SetActive(false);
            MenuGui.transform.Find("MainMenu/Play/playText").gameObject.GetComponent<Text>().text = "开始";
            MenuGui.transform.Find("MainMenu/Scroll View").gameObject.SetActive(false);
            MenuGui.transform.Find("MainMenu/Image").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Hides the wildSimulator3d entry but keeps its icon by moving the icon up into MainMenu and
    /// reactivating it; the icon would otherwise stay hidden with its old parent.
    /// </summary>
    public void HideWildSum()
    {
        GameObject MenuGui = GameObject.Find("MenuGui");
        if (MenuGui)
        {
            MenuGui.transform.Find("MainMenu/wildSimulator3d/play").gameObject.SetActive(false);

            MenuGui.transform.Find("MainMenu/wildSimulator3d").gameObject.SetActive(false);

            Transform MainMenu = MenuGui.transform.Find("MainMenu");

            Transform icon = MenuGui.transform.Find("MainMenu/wildSimulator3d/icon");
            // Example: an icon at local (20, 50, 0) in the old parent is set to (-600, 150, 0)
            // before reparenting.
            Vector3 iconpos = icon.transform.localPosition;

            icon.localPosition = new Vector3(-600, iconpos.y + 100, iconpos.z);
            // SetParent keeps the world position by default, so the spot just set in the old
            // parent's space carries over. The scale is reset next because reparenting changes
            // localScale to keep the world scale.
            icon.SetParent(MainMenu.transform);
            icon.transform.localScale = Vector3.one;
            // Later siblings draw over earlier ones in a UI canvas, so the icon ends up on top
            // within MainMenu.
            icon.transform.SetAsLastSibling();
            icon.gameObject.SetActive(true);
        }
    }
    public void HideBottom()
    {
        GameObject MenuGui = GameObject.Find("MenuGui");
        if (MenuGui)
        {
            MenuGui.transform.Find("MainMenu/BottomBar/PlayerLogo").gameObject.SetActive(false);
            MenuGui.transform.Find("MainMenu/BottomBar/MoreGames").gameObject.SetActive(false);
            MenuGui.transform.Find("MainMenu/BottomBar/DailyBonus").gameObject.SetActive(false);
            MenuGui.transform.Find("MainMenu/BottomBar/achievemnt").gameObject.SetActive(false);
            MenuGui.transform.Find("MainMenu/BottomBar/Leader").gameObject.SetActive(false);
            MenuGui.transform.Find("MainMenu/BottomBar/InApp").gameObject.SetActive(false);
            GameObject rewvideo = MenuGui.transform.Find("MainMenu/BottomBar/rewvideo").gameObject;

            // The reward button is shown only when the SDK reports that ads are available.
            if (DalnoNo.Instance.GetIsHaveGG())
            {
                rewvideo.SetActive(true);
            }
            else
            {
                rewvideo.SetActive(false);
            }
            Button btnReward = rewvideo.GetComponent<Button>();
            if (btnReward)
            {
                Button.ButtonClickedEvent BtnRewardEvent = new Button.ButtonClickedEvent();
                BtnRewardEvent.AddListener(ClickRewardGold);
                // Assigning a new event replaces the button's existing listeners, including any
                // set in the inspector, so only ClickRewardGold runs.
                btnReward.onClick = BtnRewardEvent;
            }
            Button btnQuite = MenuGui.transform.Find("MainMenu/BottomBar/Exit").gameObject.GetComponent<Button>();
            if (btnQuite)
            {
                Button.ButtonClickedEvent BtnQuiteEvent = new Button.ButtonClickedEvent();
                BtnQuiteEvent.AddListener(ClickQuite);
                // The same replacement leaves ClickQuite as the only handler on the exit button.
                btnQuite.onClick = BtnQuiteEvent;
            }
        }
    }

    /// <summary>
    /// Walks every descendant depth first and sends each child's name, sprite name and text to the
    /// SDK logger. The recursion goes as deep as the hierarchy does.
    /// </summary>
    void GetAllchild(Transform trans)
    {
        DalnoNo.Instance.Log("InGameUIManager aaaaaaaaaa-setpr--------------->" +
               trans.gameObject.name);
        int length = trans.childCount;
        if (length > 0)
        {
            for (int i = 0; i < length; ++i)
            {
                Transform child = trans.GetChild(i);
                DalnoNo.Instance.Log("InGameUIManager --- GetClickObJect------>" + child.gameObject.name +
                     "------->" + trans.gameObject.name);


                Image img = child.gameObject.GetComponent<Image>();

                if (img)
                {
                    if (img.sprite && img.sprite.name != null)
                    {
                        DalnoNo.Instance.Log("image-----------" + img.sprite.name);
                    }
                }
                Text txt = child.gameObject.GetComponent<Text>();
                if (txt)
                {
                    DalnoNo.Instance.Log("teex-------------" + txt.text);
                }

                if (child.childCount > 0)
                {
                    GetAllchild(child);
                }
            }
        }
    }
    /// <summary>
    /// MainMenuObj is replaced by the result of Find, which is null when MenuGui is absent;
    /// GameModel then keeps its inspector value.
    /// </summary>
    public void DealGameMode()
    {
        MainMenuObj = GameObject.Find("MenuGui");
        if (MainMenuObj)
        {
            GameModel = MainMenuObj.transform.Find("GameMode").gameObject;
            GameModel.gameObject.AddComponent<DealGameMode>();
        }
    }

    /// <summary>
    /// Each panel is looked up as a direct child of MenuGui and gets its handler only if it is
    /// present. AddComponent does not check for an existing copy.
    /// </summary>
    public void AddMode()
    {
        GameObject MenuGui = GameObject.Find("MenuGui");

        if (MenuGui)
        {
            Transform oldmode = MenuGui.transform.Find("OldMode");
            if (oldmode)
            {
                oldmode.gameObject.AddComponent<DealGameOldeMode>();
            }
            Transform day = MenuGui.transform.Find("DayLevelSelect");
            if (day)
            {
                day.gameObject.AddComponent<DealGameDayMode>();
            }
            Transform nigth = MenuGui.transform.Find("NightLevel");
            if (nigth)
            {
                nigth.gameObject.AddComponent<DealGameNigthMode>();
            }
            Transform storeEq = MenuGui.transform.Find("StorePanel");
            if (storeEq)
            {
                storeEq.gameObject.AddComponent<DealStorePanel>();
            }
        }
    }

    /// <summary>
    /// When ads are available it only starts the rewarded ad and shows a toast, and no coins are
    /// granted in this method. When they are not, it adds 1500 through ScoreManager.
    /// </summary>
    public void ClickRewardGold()
    {
        //移动视频链接到金币可以领取1500
        if (DalnoNo.Instance.GetIsHaveGG())
        {
            DalnoNo.Instance.ShowRewardGG(1, 3);
            DalnoNo.Instance.ShowToast("点击广告免费获得1500金币奖励");

        }
        else
        {
            ScoreManager.Instance.AddScore(1500);
        }
    }
    public void ClickQuite()
    {
        DalnoNo.Instance.ShowNoRewardGG(2, 17, 1);
        DalnoNo.Instance.androidinitExit();
    }
    public void OnEnable()
    {
        // OnEnable runs right after Awake, so the DalnoNo object from AddSdkComp already exists
        // here.
        DalnoNo.Instance.EnterMain++;
        // The count passed to the ad call already includes this entry, because it is incremented
        // on the line before.
        DalnoNo.Instance.ShowNoRewardGG(2, 11, DalnoNo.Instance.EnterMain);
    }
    /// <summary>
    /// Both checks compare against the string False, so a missing key leaves audio unchanged.
    /// </summary>
    public void InitMusic()
    {
        //背景音乐
        Debug.Log("MusicOnOff-----------------"+PlayerPrefs.GetString("MusicOn"));
        if (PlayerPrefs.GetString("MusicOn").Equals("False"))
        {

            // Music off pauses only the sources that are playing at this moment.
            AudioSource[] musics = GameObject.FindObjectsOfType<AudioSource>();
            for (int i = 0; i < musics.Length; i++)
            {
                if (musics[i].isPlaying)
                {
                    musics[i].Pause();

                }

            }

        }
        //音效
        if (PlayerPrefs.GetString("SoundOn").Equals("False"))
        {
            AudioSource[] musics = GameObject.FindObjectsOfType<AudioSource>();
            for (int i = 0; i < musics.Length; i++)
            {

                // A source is disabled if it is not playing or does not loop, so a looping source
                // that is playing stays enabled. Example: a playing background loop survives,
                // while a playing one-shot source is disabled.
                if (musics[i].isPlaying == false || musics[i].loop == false)
                {
                    musics[i].enabled = false;
                }
            }

        }
    }


    /// <summary>
    /// Mirrors the icon horizontally and raises it by 200: local (150, 40, 0) becomes (-150, 240,
    /// 0). The path MainMenu/icon matches where HideWildSum reparents the icon.
    /// </summary>
    public void HideWildSumPos()
    {
        GameObject MenuGui = GameObject.Find("MenuGui");
        if (MenuGui)
        {
            Transform icon = MenuGui.transform.Find("MainMenu/icon");
            Vector3 iconpos = icon.transform.localPosition;

            icon.localPosition = new Vector3(-iconpos.x, iconpos.y + 200, iconpos.z);
            Debug.Log("setset  poss -----------------------");
        }
    }
}
