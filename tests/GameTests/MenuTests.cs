/*
 * Tests for the main menu flow: each builds scenes through Host and Scenes, drives frames with
 * Host.Run or Host.Step, and then checks scene names, UI state, PlayerPrefs keys and what the Sdk
 * and GooglePlayManager fakes recorded. Most tests start from Menu(), which loads the main menu.
 * The Sdk fake keeps its reports, toasts and exit prompts in call order, so assertions on
 * Sdk.Reports depend on the exact order of menu actions. Flags such as Sdk.IsHaveGG and
 * PlayerPrefs values are set before Menu() when the setup has to see them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SplashLoadsMainMenuOneSecondAfterItStarts()
    {
        // Only the splash scene has content here, because an empty MainMenu builder is enough to
        // prove that the scene switched.
        Host.AddScene("Splash", Scenes.Splash);
        Host.AddScene("MainMenu", () => { });
        Host.LoadFirstScene();
        // The two Run calls bracket the one-second mark: at 0.95 s the splash is still current,
        // and at 1.05 s MainMenu has been loaded.
        Host.Run(0.95f);
        Assert.Equal("Splash", Scene);
        Host.Run(0.1f);
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void LoadingScreensShowChineseLabels()
    {
        // Play builds a throwaway scene that holds an English "LOADING" label and a Loading
        // component, and registers MainMenu as a scene it can move to.
        Play(() =>
        {
            Scenes.Label("Canvas/Panel/Text", null, "LOADING");
            Scenes.Add<Loading>("Loading");
        }, "MainMenu");
        // The scene is still "Test" at 2.9 s but MainMenu at 3.1 s, so the loading screen hands
        // over somewhere between those two times.
        Host.Run(2.9f);
        Assert.Equal("加载中...", Caption(GameObject.Find("Canvas").transform, "Panel/Text"));
        Assert.Equal("Test", Scene);
        Host.Run(0.2f);
        Assert.Equal("MainMenu", Scene);

        // The splash is built by hand and never loaded as a scene, so ChinesLoadSplash has to
        // replace its child Text as soon as the component is added.
        GameObject splash = Scenes.Make("Splash");
        Scenes.Label("Text", splash);
        splash.AddComponent<ChinesLoadSplash>();
        Assert.Equal("加载场景中...", Caption(splash.transform, "Text"));
        // ChinseSenser is attached to an object that already has a Text, and that text is replaced
        // straight away without a frame step.
        Scenes.Add<Text>("Sensitivity").gameObject.AddComponent<ChinseSenser>();
        Assert.Equal("灵敏度", GameObject.Find("Sensitivity").GetComponent<Text>().text);
    }

    [Fact]
    public void MainMenuSetsItselfUpOnEveryVisit()
    {
        Transform gui = Menu();
        // Each of these paths has to exist in the menu scene, because Find returning null would
        // throw instead of failing the assertion.
        foreach (string hidden in new[] { "BannerBar", "MainMenu/Scroll View", "MainMenu/Image", "MainMenu/BottomBar/InApp", "MainMenu/wildSimulator3d" })
            Assert.False(gui.Find(hidden).gameObject.activeSelf);
        Assert.Equal("开始", Caption(gui, "MainMenu/Play/playText"));
        Assert.True(gui.Find("MainMenu/BottomBar/rewvideo").gameObject.activeSelf);
        Transform icon = gui.Find("MainMenu/icon");
        // The icon's x and y are compared as one pair so that a wrong position reports both
        // values.
        Assert.Equal(new[] { -600f, 150f }, new[] { icon.localPosition.x, icon.localPosition.y });
        // Each menu window has to get its matching Deal* component attached during setup, and the
        // settings panel is reached through MenuManager.setting instead of through a path.
        Assert.NotNull(gui.Find("GameMode").GetComponent<DealGameMode>());
        Assert.NotNull(gui.Find("OldMode").GetComponent<DealGameOldeMode>());
        Assert.NotNull(gui.Find("DayLevelSelect").GetComponent<DealGameDayMode>());
        Assert.NotNull(gui.Find("NightLevel").GetComponent<DealGameNigthMode>());
        Assert.NotNull(gui.Find("StorePanel").GetComponent<DealStorePanel>());
        Assert.NotNull(Object.FindObjectOfType<MenuManager>().setting.GetComponent<ChinseSetting>());

        // Loading MainMenu a second time checks that setup runs again without creating a second
        // AppInit.
        Application.LoadLevel("MainMenu");
        Host.Step();
        Assert.Single(Object.FindObjectsOfType<AppInit>());
        // After the first load and one reload, the expected reports are exactly these two codes in
        // this order, with nothing extra.
        Assert.Equal(new[] { "2,11,1", "2,11,2" }, Sdk.Reports);
    }

    [Fact]
    public void RewardButtonIsHiddenWithNoAdReady()
    {
        // The flag is set before Menu() because the reward button's visibility is decided during
        // menu setup.
        Sdk.IsHaveGG = false;
        Assert.False(Menu().Find("MainMenu/BottomBar/rewvideo").gameObject.activeSelf);
    }

    [Fact]
    public void BackKeyAsksToExitOncePerPressOnTheBareMenuOnly()
    {
        Transform gui = Menu();
        // Escape on the bare menu gives exactly one exit prompt and exactly one "2,17,1" report.
        Tap(KeyCode.Escape);
        Assert.Equal(1, Sdk.ExitPrompts);
        Assert.Single(Sdk.Reports, "2,17,1");

        GameObject setting = Object.FindObjectOfType<MenuManager>().setting;
        // The settings panel and the four mode windows are each opened alone, with a back press
        // sent while each is open, and then closed again so that only one panel is active at a
        // time.
        foreach (GameObject open in new[] { setting }.Concat(new[] { "GameMode", "OldMode", "DayLevelSelect", "NightLevel" }.Select(p => gui.Find(p).gameObject)))
        {
            open.SetActive(true);
            Tap(KeyCode.Escape);
            open.SetActive(false);
        }
        // The count is still 1, so none of the five presses made while a panel was open asked to
        // exit.
        Assert.Equal(1, Sdk.ExitPrompts);
    }

    [Fact]
    public void RewardButtonGivesCoinsThroughTheAdOrAtOnce()
    {
        Transform gui = Menu();
        // With an ad available, the button shows one toast and credits 1500 coins.
        gui.Find("MainMenu/BottomBar/rewvideo").GetComponent<Button>().onClick.Invoke();
        Assert.Equal(new[] { "点击广告免费获得1500金币奖励" }, Sdk.Toasts);
        Assert.Equal(1500, ScoreManager.Instance.score);

        Sdk.IsHaveGG = false;
        // With no ad available, calling ClickRewardGold directly gives another 1500 (1500 + 1500 =
        // 3000) and adds no second toast.
        Object.FindObjectOfType<MenuManager>().ClickRewardGold();
        Assert.Equal(3000, ScoreManager.Instance.score);
        Assert.Single(Sdk.Toasts);
    }

    [Fact]
    public void ExitButtonAsksAndYesQuits()
    {
        Transform gui = Menu();
        MenuManager menu = Object.FindObjectOfType<MenuManager>();
        gui.Find("MainMenu/BottomBar/Exit").GetComponent<Button>().onClick.Invoke();
        Assert.Equal(1, Sdk.ExitPrompts);
        Assert.Contains("2,17,1", Sdk.Reports);
        // yes() is called directly once the prompt is up, and the quit request is read from the
        // host.
        menu.yes();
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void NoUnmutesOnlyWhenSoundAndMusicAreBothOn()
    {
        Menu();
        MenuManager menu = Object.FindObjectOfType<MenuManager>();
        AudioSource music = Object.FindObjectOfType<AudioSource>();
        music.mute = true;
        // MusicOn is "False", so No() leaves the source muted. Once it is "True", No() unmutes it,
        // which means the saved keys decide the result and not only the current mute flag.
        PlayerPrefs.SetString("MusicOn", "False");
        menu.No();
        Assert.True(music.mute);
        PlayerPrefs.SetString("MusicOn", "True");
        menu.No();
        Assert.False(music.mute);
    }

    [Fact]
    public void LeaderboardSubmitsTheSavedCoinsAndAchievementsOpen()
    {
        Menu();
        // The score is set after Menu() and before the call, so the submitted value has to be read
        // when ShowLeaderBoardUI runs.
        ScoreManager.Instance.score = 4200;
        MenuManager menu = Object.FindObjectOfType<MenuManager>();
        menu.ShowLeaderBoardUI();
        menu.ShowAchievementsUI();
        Assert.Equal(4200, GooglePlayManager.Instance.SubmittedScores["LEADERBOARD_ID"]);
        // Screens are recorded in call order, so leaderboards are expected first and achievements
        // second.
        Assert.Equal(new[] { "leaderboards", "achievements" }, GooglePlayManager.Instance.ScreensShown);
    }

    [Fact]
    public void ShowroomLoadsInventory()
    {
        Menu();
        Object.FindObjectOfType<MenuManager>().Showroom();
        // One step is enough for the Inventory load requested by Showroom() to take effect.
        Host.Step();
        Assert.Equal("Inventory", Scene);
    }

    [Fact]
    public void SoundAndMusicSwitchesFollowTheirKeys()
    {
        // An invalid "maybe" value is saved as "True" when the menu starts, and so is the missing
        // MusicOn key.
        PlayerPrefs.SetString("SoundOn", "maybe");
        Menu();
        MusicManager manager = Object.FindObjectOfType<MusicManager>();
        AudioSource music = manager.GetComponent<AudioSource>();
        // "Shot" stands in for a sound-effect source that the switches have to reach as well as
        // the music source.
        AudioSource shot = Scenes.Add<AudioSource>("Shot");
        Assert.True(music.isPlaying);
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));

        // Turning sound off disables other audio sources on the next step and leaves the music
        // source enabled. It also swaps the On and Off icons.
        manager.SoundOnOff();
        Host.Step();
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
        Assert.False(shot.enabled);
        Assert.True(music.enabled);
        Assert.True(manager.SoundOff.activeSelf && !manager.SoundOn.activeSelf);
        // The second toggle re-enables the effect source, and the check comes with no step in
        // between.
        manager.SoundOnOff();
        Assert.True(shot.enabled);

        manager.MusicOnOff();
        Assert.False(music.isPlaying);
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        // When music is switched back on, only the music source plays, and the effect source stays
        // silent.
        manager.MusicOnOff();
        Assert.True(music.isPlaying);
        Assert.False(shot.isPlaying);

        // Music off, sound off, music on: music plays again even while sound stays off, so the two
        // switches are independent.
        manager.MusicOnOff();
        manager.SoundOnOff();
        manager.MusicOnOff();
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void MenuMusicStartFollowsTheSavedSwitches()
    {
        // MusicOn is saved as "False" before the menu exists, so startup has to respect it and
        // show the MusicOff icon.
        PlayerPrefs.SetString("MusicOn", "False");
        Menu();
        MusicManager manager = Object.FindObjectOfType<MusicManager>();
        Assert.False(manager.GetComponent<AudioSource>().isPlaying);
        Assert.True(manager.MusicOff.activeSelf);

        // After Reset, a fresh menu plus an effect source is built with SoundOn "False": music
        // still plays and is enabled, but the effect source is disabled.
        Host.Reset();
        PlayerPrefs.SetString("SoundOn", "False");
        AudioSource shot = null;
        Play(() => { Scenes.MainMenu(); shot = Scenes.Add<AudioSource>("Shot"); });
        Host.Step();
        AudioSource music = Object.FindObjectOfType<MusicManager>().GetComponent<AudioSource>();
        Assert.True(music.isPlaying && music.enabled);
        Assert.False(shot.enabled);
    }

    [Fact]
    public void SettingsPanelSpeaksChinese()
    {
        Menu();
        GameObject setting = Object.FindObjectOfType<MenuManager>().setting;
        // The fifth child, the version label, is added before the panel is activated. It keeps
        // "v1.2" while the first four children get Chinese captions.
        Scenes.Label("Version", setting, "v1.2");
        setting.SetActive(true);
        Assert.Equal(new[] { "设置", "音效", "音乐", "返回", "v1.2" }, Enumerable.Range(0, 5).Select(i => setting.transform.GetChild(i).GetComponent<Text>().text));
    }

    [Fact]
    public void PanelShowsOneAtATime()
    {
        // The order of these names matches the field assignments below, so panels[i] is the panel
        // that Panel(names[i]) should show.
        string[] names = { "SocialSharingPanel", "InAppPanel", "GeneralPlayServicesPanel", "LeaderBoardPanel", "FriendsLoadingPanel", "DailybonusPanel", "AdsPanel" };
        Manager manager = Scenes.Add<Manager>("Manager");
        GameObject[] panels = names.Select(n => Scenes.Make(n)).ToArray();
        manager.SocialSharingPanel = panels[0];
        manager.InAppPanel = panels[1];
        manager.GeneralPlayServicesPanel = panels[2];
        manager.LeaderBoardPanel = panels[3];
        manager.FriendsLoadingPanel = panels[4];
        manager.DailyBonusPanel = panels[5];
        manager.AdsPanel = panels[6];
        for (int i = 0; i < names.Length; i++)
        {
            manager.Panel(names[i]);
            // For each i, exactly panel i is active and every other panel is inactive.
            Assert.Equal(names.Select((n, j) => j == i), panels.Select(p => p.activeSelf));
        }
        // "DailyBonusPanel" differs in case from the listed "DailybonusPanel", and afterwards
        // AdsPanel (the last one shown) is still active, so this call leaves the panels as they
        // were.
        manager.Panel("DailyBonusPanel");
        Assert.True(panels[6].activeSelf);
        // "Back" hides all seven panels.
        manager.Panel("Back");
        Assert.DoesNotContain(panels, p => p.activeSelf);
    }

    [Fact]
    public void ModeScreenSetsItselfUpAndReportsEachShow()
    {
        Transform mode = Menu().Find("GameMode");
        mode.gameObject.SetActive(true);
        // A step after activation lets the mode screen set up its captions and layout before they
        // are checked.
        Host.Step();
        Assert.Equal("选择任意模式开始你的狩猎冒险", Caption(mode, "Panel/BottonText/Text"));
        Assert.Equal("黑夜模式", Caption(mode, "Panel/Scene/CONTENT/Jurassic Night/Text"));
        Assert.Equal("选择", Caption(mode, "Panel/Scene/CONTENT/Old way/lower image/Text"));
        Assert.False(mode.Find("Dinosaur3d").gameObject.activeSelf);
        // The positions are exact local offsets: the scene panel at the origin, the slides 7 up,
        // and NEXT and PRE 280 to either side.
        Assert.Equal(Vector3.zero, mode.Find("Panel/Scene").localPosition);
        Assert.Equal(new Vector3(0, 7, 0), mode.Find("slides").localPosition);
        Assert.Equal(new Vector3(280, 0, 0), mode.Find("NEXT").localPosition);
        Assert.Equal(new Vector3(-280, 0, 0), mode.Find("PRE").localPosition);
        // The screen is toggled off and on to show that each activation adds its own "2,12,1".
        // Back then appends "2,11,2" after the menu's first report.
        mode.gameObject.SetActive(false);
        mode.gameObject.SetActive(true);
        mode.Find("Panel/Back").GetComponent<Button>().onClick.Invoke();
        Assert.Equal(new[] { "2,11,1", "2,12,1", "2,12,1", "2,11,2" }, Sdk.Reports);
    }

    [Fact]
    public void LevelWindowsLabelTheirLocksAndShareOneCount()
    {
        Transform gui = Menu();
        // The three level windows are opened in this order and left open, and each one gets the
        // same captions.
        foreach (string window in new[] { "DayLevelSelect", "NightLevel", "OldMode" })
        {
            Transform w = gui.Find(window);
            w.gameObject.SetActive(true);
            Assert.Equal("解锁所有关卡", Caption(w, "Panel/Image (1)/Text"));
            Assert.Equal("返回", Caption(w, "Panel/Back/Text"));
            Assert.Equal("奖励", Caption(w, "Panel/Scroll/Contents/2/Lock2/Image/Text"));
            Assert.Equal("150金币", Caption(w, "Panel/Scroll/Contents/3/Lock3/Image (1)/Text (1)"));
            // The level 3 lock is expected to be hidden only in the day window and shown in the
            // night and old-mode windows.
            Assert.Equal(window != "DayLevelSelect", w.Find("Panel/Scroll/Contents/3/Lock3").gameObject.activeSelf);
        }
        // Skip(1) drops the report from the menu load. The windows then report "2,13,1" to
        // "2,13,3", with the last number counting up across all three windows.
        Assert.Equal(new[] { "2,13,1", "2,13,2", "2,13,3" }, Sdk.Reports.Skip(1));
    }
}
