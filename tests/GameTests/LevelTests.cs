/*
 * Builds a full level scene around GameMaster and plays it through Host to check what a level sets
 * up and how it reacts. It covers sky, rain and enemy group by mode and level, the HUD figures,
 * losing, winning, pausing, reviving and leaving, and the reports, toasts and rewards that reach
 * the WFSDKMgr stub. Level stores the mode and level number where GameMaster is expected to read
 * them, loads the scene and runs two frames before any check. Later tests cover WholeGameManager's
 * vehicle, first-person and third-person modes, weapon ownership, the target health bar and
 * GameMaster1's mountain levels.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    static GameObject Panel(string name, params string[] labels)
    {
        GameObject panel = Scenes.Make(name);
        // Every label starts as LABEL, so a caption checked later proves the level code wrote it.
        foreach (string label in labels) Scenes.Label(label, panel, "LABEL");
        return panel;
    }

    // A level scene: GameMaster with its panels, the HUD, three enemy groups of two "Flesh" each.
    static GameMaster LevelScene()
    {
        GameMaster gm = Scenes.Add<GameMaster>("GameMaster");
        gm.gameObject.AddComponent<AudioSource>().loop = true;
        Scenes.Add<AudioSource>("Roar");
        Scenes.Add<AudioListener>("Ears");
        RenderSettings.sun = Scenes.Add<Light>("Sun");
        gm.day = new Material();
        gm.night = new Material();
        // Make builds the whole path and returns its last object, so two parents up is Canvas
        // 1/Panel, the gameplay panel. Its child 0 is the minimap, and its children 1 and 2 later
        // receive the cloned ad buttons.
        gm.GamePlayPanel = Scenes.Make("Canvas 1/Panel/MiniMap (1)/MapInner").transform.parent.parent.gameObject;
        // This banner and the one under the HUD are expected to be switched off once the level
        // starts.
        Scenes.Label("Canvas 1/BannerBar/Text", null);
        Scenes.Make("RCCCanvas/buttonTPS");
        GameObject hud = Scenes.Make("CF2-Realistic-FPS-Prefab-Rig/CF2-Canvas/CF2-Panel");
        Scenes.Make("BannerBar", hud);
        // The ad buttons later checked in the HUD stand at (-220,160) and (-220,100), which is 80
        // to the right of this and 40 and 100 below it.
        Scenes.Make("Health", hud).transform.localPosition = new Vector3(-300, 200, 0);
        gm.healthimage = Scenes.Add<Image>("HealthBar", hud);
        gm.HealthText = Scenes.Label("HealthText", hud);
        gm.TimerTex = Scenes.Label("Timer", hud);
        gm.enemyLeft = Scenes.Label("EnemyLeft", hud);

        // Each label path is a caption the level code is expected to fill; the RewardedVideo
        // children are expected to be switched off.
        gm.PausePanel = Panel("PausePanel", "Panel/Resume/Text", "Panel/Restart/Text", "Panel/Menu/Text", "Image/Text", "Image/Text (1)");
        Scenes.Make("RewardedVideo", gm.PausePanel);
        gm.GameOverPanel = Panel("GameOverPanel", "Panel/Restart/Text", "Panel/Menu/Text", "Image/Text", "Image/Text (1)", "Panel/RateUs/Text");
        Scenes.Make("Panel/Resume", gm.GameOverPanel);
        Scenes.Make("Dinosaurs", gm.GameOverPanel);
        gm.LevelCompletPanel = Panel("LevelCompletPanel", "Panel/Gun/Text", "Image/Text", "Image/Text (1)", "Panel/RateUs/Text");
        Scenes.Label("Panel/Restart/Again", gm.LevelCompletPanel, "RESTART");
        Scenes.Label("Panel/Restart/Next", gm.LevelCompletPanel, "next");
        Scenes.Make("RewardedVideo (2)", gm.LevelCompletPanel);
        // Both end panels get a Button on RateUs and start inactive, so a test can see them shown
        // on losing or winning.
        foreach (GameObject panel in new[] { gm.GameOverPanel, gm.LevelCompletPanel })
        {
            panel.transform.Find("Panel/RateUs").gameObject.AddComponent<Button>();
            panel.SetActive(false);
        }
        gm.PausePanel.SetActive(false);

        gm.Instructions = Scenes.Make("Instructions");
        gm.LoadingSplash = Panel("Loading", "Text");
        gm.PlayerHealth = Scenes.Add<FPSPlayer>("Player");
        gm.StartPoint = Scenes.Make("StartPoint");
        gm.StartPoint.transform.position = new Vector3(1, 2, 3);
        gm.Rain = Scenes.Make("Rain");
        // Enemies1 to Enemies3 each hold two Flesh-tagged dinos; level n is expected to leave only
        // group n active, and the enemy count shows the Flesh left in it.
        gm.enemyLevels = Enumerable.Range(1, 3).Select(i => Scenes.Make("Enemies" + i)).ToArray();
        foreach (GameObject group in gm.enemyLevels)
            for (int e = 0; e < 2; e++) Scenes.Make("Dino" + e, group).tag = "Flesh";
        return gm;
    }

    static GameMaster Level(string mode, int level)
    {
        PlayerPrefs.SetString("mode", mode);
        // All three level statics get the same number, so whichever one the mode makes GameMaster
        // read gives this level.
        LockingManagementModren.LevelNumberMMD = LockingManagementModrenNight.LevelNumberMMN = LockingManagementAncient.LevelNumberAncient = level;
        // Test comes first in the build, with MainMenu and Inventory after it as targets for the
        // leave buttons; GameMaster.Instance is read afterwards, so LevelScene's return is not
        // needed.
        Play(() => LevelScene(), "MainMenu", "Inventory");
        Host.Step();
        Host.Step();
        return GameMaster.Instance;
    }

    /// <summary>
    /// GameMaster's music and the Roar source; the sound and pause checks go over both.
    /// </summary>
    static AudioSource[] Sources { get { return Object.FindObjectsOfType<AudioSource>(); } }

    [Fact]
    public void DayLevelStartsWithItsSkyEnemiesAndTime()
    {
        PlayerPrefs.SetString("MusicOn", "True");
        GameMaster gm = Level("modernDay", 2);
        // Day level 2 gives the day sky with sun and fog, no rain, only the second group active,
        // and 90 seconds on the clock less the two frames already run.
        Assert.Same(gm.day, RenderSettings.skybox);
        Assert.True(RenderSettings.sun.enabled && RenderSettings.fog);
        Assert.False(gm.Rain.activeSelf);
        Assert.Equal(new[] { false, true, false }, gm.enemyLevels.Select(g => g.activeSelf));
        Assert.InRange(gm.TimeLeft, 89.9f, 90f);
        Assert.True(gm.GetComponent<AudioSource>().isPlaying);
        Assert.False(gm.LoadingSplash.activeSelf);
        // The splash stays hidden but already holds the translated loading caption.
        Assert.Equal("加载中...", Caption(gm.LoadingSplash.transform, "Text"));
        Assert.NotNull(gm.PausePanel.GetComponent<DealGamePause>());
        Assert.NotNull(gm.GameOverPanel.GetComponent<DealGameOver>());
        Assert.NotNull(gm.LevelCompletPanel.GetComponent<DealGameWin>());
        Assert.False(GameObject.Find("Canvas 1").transform.Find("BannerBar").gameObject.activeSelf);
        Assert.False(GameObject.Find("CF2-Panel").transform.Find("BannerBar").gameObject.activeSelf);
    }

    [Fact]
    public void NightAndAncientLevelsSetTheirOwnSkyAndTime()
    {
        PlayerPrefs.SetString("MusicOn", "False");
        PlayerPrefs.SetString("SoundOn", "False");
        // Night level 3 gives the night sky without sun or fog, rain on and 80 seconds; MusicOn
        // False keeps the music off, and SoundOn False disables every source.
        GameMaster gm = Level("modernNight", 3);
        Assert.Same(gm.night, RenderSettings.skybox);
        Assert.False(RenderSettings.sun.enabled || RenderSettings.fog);
        Assert.True(gm.Rain.activeSelf);
        Assert.InRange(gm.TimeLeft, 79.9f, 80f);
        Assert.False(gm.GetComponent<AudioSource>().isPlaying);
        Assert.DoesNotContain(Sources, s => s.enabled);

        // The ancient level gets a fresh scene; it sets no skybox, gives 55 seconds and the third
        // group, and with SoundOn True every source stays enabled.
        Host.Reset();
        PlayerPrefs.SetString("SoundOn", "True");
        gm = Level("ancient", 3);
        Assert.Null(RenderSettings.skybox);
        Assert.InRange(gm.TimeLeft, 54.9f, 55f);
        Assert.Equal(new[] { false, false, true }, gm.enemyLevels.Select(g => g.activeSelf));
        Assert.All(Sources, s => Assert.True(s.enabled));
    }

    [Fact]
    public void HudShowsHealthTimeAndEnemies()
    {
        GameMaster gm = Level("modernDay", 1);
        gm.PlayerHealth.hitPoints = 37.5f;
        // deltaTime is added because the next frame takes it off again, leaving 125.4 s, which
        // shows as 02:05; later 59.75 shows as 00:59, in whole seconds only.
        gm.TimeLeft = 125.4f + Time.deltaTime;
        Host.Step();
        // The fill is hit points over 100, so 37.5 gives 0.375, while the text drops the fraction;
        // the two dinos of level 1's group give 2.
        Assert.Equal(0.375f, gm.healthimage.fillAmount);
        Assert.Equal("37", gm.HealthText.text);
        Assert.Equal("02:05", gm.TimerTex.text);
        Assert.Equal("2", gm.enemyLeft.text);
        gm.TimeLeft = 59.75f + Time.deltaTime;
        Host.Step();
        Assert.Equal("00:59", gm.TimerTex.text);
    }

    [Fact]
    public void LosingWithEnemiesLeftBringsGameOver()
    {
        GameMaster gm = Level("modernDay", 1);
        // 5.1 hit points are already low enough to end the game.
        gm.PlayerHealth.hitPoints = 5.1f;
        Host.Step();
        Assert.True(gm.GameOverPanel.activeSelf);
        Assert.Equal(new[] { "游戏结束", "点击重新开始游戏", "重新开始" }, new[] { "Image/Text", "Image/Text (1)", "Panel/Restart/Text" }.Select(p => Caption(gm.GameOverPanel.transform, p)));
        Assert.False(gm.GameOverPanel.transform.Find("Panel/Resume").gameObject.activeSelf);
        Assert.False(gm.GameOverPanel.transform.Find("Dinosaurs").gameObject.activeSelf);
        // Game over calls ShowNoRewardGG with type 2, place 16 and count 1, and slows time to a
        // tenth.
        Assert.Contains("2,16,1", Sdk.Reports);
        Assert.Equal(0.1f, Time.timeScale);
    }

    [Fact]
    public void TimeRunningOutLosesOnlyWithEnemiesLeft()
    {
        GameMaster gm = Level("modernDay", 1);
        // A negative clock loses while any Flesh is left; once both dinos of level 1's group are
        // off, the same clock keeps the gameplay panel.
        gm.TimeLeft = -1;
        Host.Step();
        Assert.Equal("GameOverPanel", gm.PanelName);

        gm = Level("modernDay", 1);
        for (int i = 0; i < 2; i++) gm.enemyLevels[0].transform.GetChild(i).gameObject.SetActive(false);
        gm.TimeLeft = -1;
        Host.Step();
        Assert.Equal("GamePlayPanel", gm.PanelName);
    }

    [Fact]
    public void WinningShowsTheWinPanelTwoSecondsLaterAndUnlocksTheNextLevel()
    {
        GameMaster gm = Level("modernDay", 2);
        // Clearing the second group wins level 2, but the win panel waits: it is still hidden at
        // 1.9 s and shown by 2.1 s.
        for (int i = 0; i < 2; i++) gm.enemyLevels[1].transform.GetChild(i).gameObject.SetActive(false);
        Host.Run(1.9f);
        Assert.False(gm.LevelCompletPanel.activeSelf);
        Host.Run(0.2f);
        Transform win = gm.LevelCompletPanel.transform;
        Assert.True(win.gameObject.activeSelf);
        Assert.Equal(new[] { "关卡胜利", "狩猎结束", "重新开始", "下一关", "前往商店" }, new[] { "Image/Text (1)", "Image/Text", "Panel/Restart/Again", "Panel/Restart/Next", "Panel/Gun/Text" }.Select(p => Caption(win, p)));
        Assert.False(win.Find("RewardedVideo (2)").gameObject.activeSelf);
        // Winning reports place 15 and sets only MMLD3, the day key for the next level; the night
        // and ancient keys stay 0.
        Assert.Contains("2,15,1", Sdk.Reports);
        Assert.Equal(new[] { 1, 0, 0 }, new[] { "MMLD3", "MMLN3", "AL3" }.Select(k => PlayerPrefs.GetInt(k)));
    }

    [Fact]
    public void PauseMutesSlowsAndReportsAtMostEveryTwoSeconds()
    {
        GameMaster gm = Level("modernDay", 1);
        // Two seconds pass first, so the pause report is not held back by the two-second limit.
        Host.Run(2);
        Tap(KeyCode.Escape);
        Assert.True(gm.PausePanel.activeSelf);
        Assert.Equal("继续", Caption(gm.PausePanel.transform, "Panel/Resume/Text"));
        Assert.False(gm.PausePanel.transform.Find("RewardedVideo").gameObject.activeSelf);
        Assert.All(Sources, s => Assert.True(s.mute));
        Assert.Equal(0.1f, Time.timeScale);
        // Escape has already opened pause, muted every source and slowed time to 0.1; even with
        // PausedHere as well, only one 2,19,1 report is made.
        gm.PausedHere();
        Assert.Single(Sdk.Reports, "2,19,1");

        gm.Resume();
        Host.Step();
        Assert.True(gm.GamePlayPanel.activeSelf && !gm.PausePanel.activeSelf);
        Assert.All(Sources, s => Assert.False(s.mute));
        Assert.Equal(1f, Time.timeScale);
        Host.Run(2.1f);
        // More than two seconds after the first report, pausing reports again, which makes two.
        gm.PausedHere();
        Assert.Equal(2, Sdk.Reports.Count(r => r == "2,19,1"));

        // Settings stop time fully and mute all sources; going back restores both.
        gm.SettingClicked();
        Assert.Equal(0f, Time.timeScale);
        Assert.All(Sources, s => Assert.True(s.mute));
        gm.SettingBackClicked();
        Assert.Equal(1f, Time.timeScale);
        Assert.All(Sources, s => Assert.False(s.mute));
        Time.timeScale = 0;
        // Continue and ClickHereToContinue each restore full speed from a stopped clock, and the
        // second also hides the instructions.
        gm.Continue();
        Assert.Equal(1f, Time.timeScale);
        Time.timeScale = 0;
        gm.ClickHereToContinue();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(gm.Instructions.activeSelf);
    }

    [Fact]
    public void LeavingALevelLoadsTheChosenScene()
    {
        GameMaster gm = Level("modernDay", 1);
        // Restart reloads Test, so a new GameMaster replaces the old Instance.
        gm.Restart();
        Host.Step();
        Assert.Equal("Test", Scene);
        Assert.NotSame(gm, GameMaster.Instance);

        Object.FindObjectOfType<AudioListener>().enabled = false;
        // MenuBack turns the audio listener back on at once, before the load to MainMenu lands on
        // the next frame.
        GameMaster.Instance.MenuBack();
        Assert.True(Object.FindObjectOfType<AudioListener>().enabled);
        Host.Step();
        Assert.Equal("MainMenu", Scene);

        // Next from a GameMaster level leads to MainMenu, and OnGun leads to Inventory.
        Level("modernDay", 1).Next();
        Host.Step();
        Assert.Equal("MainMenu", Scene);
        Level("modernDay", 1).OnGun();
        Host.Step();
        Assert.Equal("Inventory", Scene);
    }

    [Fact]
    public void ReviveRestoresHealthPlaceAndSound()
    {
        GameMaster gm = Level("modernDay", 1);
        gm.PlayerHealth.hitPoints = 3;
        Host.Step();
        // The sources are muted by hand so the check after reviving shows that reviving unmutes
        // them.
        foreach (AudioSource source in Sources) source.mute = true;
        gm.GameOverResume();
        Host.Step();
        // Reviving restores 100 hit points, moves the player to StartPoint at (1,2,3) and brings
        // back gameplay at full speed.
        Assert.Equal(100f, gm.PlayerHealth.hitPoints);
        Assert.Equal(new Vector3(1, 2, 3), gm.PlayerHealth.transform.position);
        Assert.True(gm.GamePlayPanel.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.All(Sources, s => Assert.False(s.mute));

        // A second loss, this time on the clock, can still be revived.
        gm.TimeLeft = -1;
        Host.Step();
        gm.GameOverResume();
        Host.Step();
        Assert.True(gm.GamePlayPanel.activeSelf);
    }

    [Fact]
    public void FreeHealthAndTimeButtonsPlayTheAdAndGiveTheReward()
    {
        GameMaster gm = Level("modernDay", 1);
        Transform hud = GameObject.Find("CF2-Panel").transform;
        // The ad buttons are the HUD children named RateUs, in child order: full health first,
        // then 30 more seconds.
        Transform[] buttons = Enumerable.Range(0, hud.childCount).Select(hud.GetChild).Where(c => c.name == "RateUs").ToArray();
        Assert.Equal(new[] { "免费满血", "时间免费+30" }, buttons.Select(b => Caption(b, "Text")));
        Assert.Equal(new Vector3(-220, 160, 0), buttons[0].localPosition);
        Assert.Equal(new Vector3(-220, 100, 0), buttons[1].localPosition);

        gm.PlayerHealth.hitPoints = 40;
        // onClick is invoked directly, so no frame runs and the rewards show exactly: 100 hit
        // points and TimeLeft up by 30. The ad pause is lifted and one toast is kept per button.
        buttons[0].GetComponent<Button>().onClick.Invoke();
        Assert.Equal(100f, gm.PlayerHealth.hitPoints);
        float left = gm.TimeLeft;
        buttons[1].GetComponent<Button>().onClick.Invoke();
        Assert.Equal(left + 30, gm.TimeLeft);
        Assert.False(gm.isGGPause);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(new[] { "点击广告免费获得满血奖励", "点击广告免费加时30秒" }, Sdk.Toasts);

        // CloneGG copies the same two buttons into the gameplay panel as its children 1 and 2, the
        // second placed at (100,200,0).
        gm.dealGameState.CloneGG();
        Transform panel = GameObject.Find("Canvas 1").transform.Find("Panel");
        Assert.Equal(new[] { "免费满血", "时间免费+30" }, new[] { panel.GetChild(1), panel.GetChild(2) }.Select(b => Caption(b, "Text")));
        Assert.Equal(new Vector3(100, 200, 0), panel.GetChild(2).localPosition);
    }

    [Fact]
    public void WithNoAdTheRateButtonsStayAndCloneTwoCopiesThem()
    {
        // With no ad ready, the RateUs buttons stay on both end panels, and CloneTwoGG still adds
        // the two buttons to the gameplay panel, in font size 22.
        Sdk.IsHaveGG = false;
        GameMaster gm = Level("modernDay", 1);
        Assert.NotNull(gm.GameOverPanel.transform.Find("Panel/RateUs"));
        gm.dealGameState.CloneTwoGG();
        Assert.NotNull(gm.LevelCompletPanel.transform.Find("Panel/RateUs"));
        Transform panel = GameObject.Find("Canvas 1").transform.Find("Panel");
        Assert.Equal(new[] { "免费满血", "时间免费+30" }, new[] { panel.GetChild(1), panel.GetChild(2) }.Select(b => Caption(b, "Text")));
        Assert.Equal(22, panel.GetChild(2).Find("Text").GetComponent<Text>().fontSize);
    }

    [Fact]
    public void VehicleFirstAndThirdPersonModesSwitchTheirObjects()
    {
        WholeGameManager w = Scenes.Add<WholeGameManager>("Whole");
        foreach (string name in new[] { "vehicle", "RCCCanvis", "VehicleCam", "FPSPanel", "TPSPanel", "TPS" })
            typeof(WholeGameManager).GetField(name).SetValue(w, Scenes.Make(name));
        w.FPSCam = Scenes.Add<Camera>("FPSCam").gameObject;
        w.GunCam = Scenes.Add<Camera>("GunCam").gameObject;
        w.FPS = Scenes.Add<InputControl>("FPS").gameObject;
        w.offPlayer = Scenes.Make("Off").transform;
        w.offPlayer.position = new Vector3(0, -100, 0);
        w.FPSSpawn = Scenes.Make("Spawn").transform;
        w.TPS.transform.position = new Vector3(10, 0, 0);
        // The first frame starts in vehicle mode. Vehicle, camera and canvas go on, the far clips
        // drop to 0.4 and 0.2, and the vehicle is placed at (15,1,0), 5 along x and 1 up from TPS.
        // The player is parked at offPlayer with its input off.
        Host.Step();
        Assert.Equal(new[] { true, true, true, false, false, false }, new[] { w.vehicle, w.VehicleCam, w.RCCCanvis, w.FPSPanel, w.TPSPanel, w.TPS }.Select(o => o.activeSelf));
        Assert.Equal(new[] { 0.4f, 0.2f }, new[] { w.FPSCam, w.GunCam }.Select(c => c.GetComponent<Camera>().farClipPlane));
        Assert.Equal(new Vector3(15, 1, 0), w.vehicle.transform.position);
        Assert.Equal(w.offPlayer.position, w.FPS.transform.position);
        Assert.False(w.FPS.GetComponent<InputControl>().enabled);

        // First-person mode restores far clips of 12000 and 15 and puts the player at (11,0,0), 1
        // along x from TPS, with input on.
        w.FPSMode();
        Assert.Equal(new[] { false, false, false, true, false, false }, new[] { w.vehicle, w.VehicleCam, w.RCCCanvis, w.FPSPanel, w.TPSPanel, w.TPS }.Select(o => o.activeSelf));
        Assert.Equal(new[] { 12000f, 15f }, new[] { w.FPSCam, w.GunCam }.Select(c => c.GetComponent<Camera>().farClipPlane));
        Assert.Equal(new Vector3(11, 0, 0), w.FPS.transform.position);
        Assert.True(w.FPS.GetComponent<InputControl>().enabled);
        w.ToTPSPos();
        Assert.Equal(new Vector3(13, 0, 2), w.TPS.transform.position);

        // In third-person mode the player stays where it is for now and is parked at offPlayer by
        // 0.15 s later.
        w.TPSMode();
        Assert.True(w.TPS.activeSelf && w.TPSPanel.activeSelf && !w.FPSPanel.activeSelf);
        Assert.Equal(new Vector3(11, 0, 0), w.FPS.transform.position);
        Host.Run(0.15f);
        Assert.Equal(w.offPlayer.position, w.FPS.transform.position);
        // ToFPSPos moves the spawn point to TPS, and ToVehiclePos moves TPS to the vehicle.
        w.ToFPSPos();
        Assert.Equal(w.TPS.transform.position, w.FPSSpawn.position);
        w.ToVehiclePos();
        Assert.Equal(w.vehicle.transform.position, w.TPS.transform.position);
    }

    [Fact]
    public void OnlyTheSavedWeaponIsOwned()
    {
        // Saved weapon 2 is expected to be the only one owned.
        PlayerPrefs.SetInt("currentWeapon", 2);
        GunLockManagemnt gunLock = null;
        Play(() =>
        {
            gunLock = Scenes.Add<GunLockManagemnt>("GunLock");
            gunLock.weaponObje = Enumerable.Range(0, 4).Select(i => Scenes.Add<WeaponBehavior>("Gun" + i)).ToArray();
            Scenes.Add<PlayerWeapons>("Weapons");
        });
        Assert.Equal(new[] { false, false, true, false }, gunLock.weaponObje.Select(w => w.haveWeapon));
        Assert.Equal(5, Object.FindObjectOfType<PlayerWeapons>().firstWeapon);
    }

    [Fact]
    public void TargetHealthShowsOnlyWhileLookingAtFlesh()
    {
        lookAtdino look = null;
        GameObject target = null;
        Play(() =>
        {
            // The camera is tagged MainCamera, and the target sits 10 units along z from the
            // origin.
            Scenes.Add<Camera>("Eye").gameObject.tag = "MainCamera";
            look = Scenes.Add<lookAtdino>("Hunter");
            look.gameObject.AddComponent<CharacterDamage>().hitPoints = 200;
            look.health = Scenes.Add<Image>("Bar");
            target = Scenes.Add<SphereCollider>("Dino").gameObject;
            target.AddComponent<CharacterDamage>().hitPoints = 50;
            target.tag = "Flesh";
            target.transform.position = new Vector3(0, 0, 10);
        });
        Host.Step();
        Assert.True(look.health.gameObject.activeSelf);
        // The expected fill of 0.25 is 50 over 200, the two hit-point values set here; removing
        // the Flesh tag hides the bar on the next frame.
        Assert.Equal(0.25f, look.health.fillAmount);
        target.tag = "Untagged";
        Host.Step();
        Assert.False(look.health.gameObject.activeSelf);
    }

    [Fact]
    public void MountainLevelTimerPauseAndPanels()
    {
        LockingManagementMountain.LevelNumberM = 4;
        GameMaster1 gm = null;
        Play(() =>
        {
            gm = Scenes.Add<GameMaster1>("GameMaster1");
            gm.gameObject.AddComponent<AudioSource>();
            foreach (string name in new[] { "GamePlayPanel", "PausePanel", "GameOverPanel", "LevelCompletPanel" })
                typeof(GameMaster1).GetField(name).SetValue(gm, Scenes.Make(name));
            gm.LoadingSplash = Panel("Loading", "Text");
            gm.TimerTex = Scenes.Label("Timer", null);
            gm.damageText = Scenes.Label("Damage", null);
            gm.scoreText = Scenes.Label("Score", null);
        }, "MainMenu");
        Host.Step();
        // Mountain level 4 starts its timer at 16:39, which is 999 seconds, and its damage text at
        // 100.
        Assert.Equal(new[] { "16:39", "100", "加载中..." }, new[] { gm.TimerTex.text, gm.damageText.text, Caption(gm.LoadingSplash.transform, "Text") });
        Assert.False(gm.LoadingSplash.activeSelf);
        AudioSource music = gm.GetComponent<AudioSource>();

        // The pause panel is expected to show the score, so it is set before pausing; mountain
        // pause slows time to 0.2.
        ScoreManager.Instance.score = 700;
        gm.PausedHere();
        Host.Step();
        Assert.True(gm.PausePanel.activeSelf && music.mute);
        Assert.Equal(0.2f, Time.timeScale);
        Assert.Equal("700", gm.scoreText.text);
        gm.SettingClicked();
        Assert.Equal(0f, Time.timeScale);
        gm.SettingBackClicked();
        gm.Resume();
        Host.Step();
        Assert.True(gm.GamePlayPanel.activeSelf && !music.mute);

        // Setting PanelName switches panels on the next frame. Game over mutes the music once on
        // entry, not every frame, so unmuting by hand still holds a frame later.
        gm.PanelName = "GameOverPanel";
        Host.Step();
        Assert.True(gm.GameOverPanel.activeSelf && music.mute);
        music.mute = false;
        Host.Step();
        Assert.False(music.mute);

        // Resume comes first, so the switch to LevelCompletPanel starts from gameplay; winning
        // level 4 sets ML5.
        gm.Resume();
        gm.PanelName = "LevelCompletPanel";
        Host.Step();
        Assert.True(gm.LevelCompletPanel.activeSelf && music.mute);
        Assert.Equal(1, PlayerPrefs.GetInt("ML5"));

        // Next raises LevelNumberM to 5 and reloads Test. The reload brings a new GameMaster1, so
        // the later calls find it with FindObjectOfType instead of using gm.
        gm.Next();
        Host.Step();
        Assert.Equal(5, LockingManagementMountain.LevelNumberM);
        Assert.Equal("Test", Scene);
        Object.FindObjectOfType<GameMaster1>().Restart();
        Host.Step();
        Assert.Equal("Test", Scene);
        Object.FindObjectOfType<GameMaster1>().MenuBack();
        Host.Step();
        Assert.Equal("MainMenu", Scene);
    }
}
