/*
 * Tests for the weapon showroom: Inventory builds the scene objects and a WeaponSwitch with
 * thirteen weapons and placeholder stats, and Showroom saves the mode and target scene, loads that
 * setup through Play and steps one frame. Each test then drives WeaponSwitch or the canvas buttons
 * and checks the active objects, slider values, PlayerPrefs keys, the score and what the Sdk and
 * GooglePlayManager fakes recorded. The placeholder prices and stats are chosen so that any value
 * the setup overwrites stands out from the ones it keeps.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShowroomTests : GameTest
{
    // The "Inventory" scene: the showroom's canvas and WeaponSwitch with thirteen weapons.
    static WeaponSwitch Inventory()
    {
        GameObject canvas = Scenes.Make("Canvas");
        Scenes.Make("BannerBar", canvas);
        Scenes.Make("Upperbar/Rateus", canvas);
        Scenes.Make("Upperbar/More", canvas);
        Scenes.Add<Button>("Upperbar/SCore", canvas);
        Scenes.Add<Button>("Upperbar/RewardedVideo", canvas);
        // Every caption starts as "LABEL", so a passing check proves that the setup replaced it.
        foreach (string label in new[] { "ancientMode", "Upperbar/Back/Text", "Upperbar/RewardedVideo/Text", "Garage/UnlockedPanel/Play/Text", "Garage/UnlockedPanel/Image (2)/Text", "Garage/BuyThisVehicle/Image (1)/Text (1)", "Garage/BuyThisVehicle/Buy/Text" })
            Scenes.Label(label, canvas, "LABEL");
        Scenes.Add<AudioListener>("Camera");
        Scenes.Add<GameServicesManager>("GameServices");

        WeaponSwitch ws = Scenes.Add<WeaponSwitch>("WeaponSwitch");
        ws.weapon = Enumerable.Range(0, 13).Select(i => Scenes.Add<Animator>("Weapon" + i).gameObject).ToArray();
        // Prices start at 100 to 112, so an entry still equal to 100 + index was left alone by
        // setup.
        ws.prices = Enumerable.Range(100, 13).ToArray();
        ws.gameObjectNames = new string[13];
        // Damage runs from 0 to 12 and the other three stats from 20 to 32. The range, power and
        // ammo fields all hold the same array.
        ws.damagesValues = Enumerable.Range(0, 13).Select(i => i * 1f).ToArray();
        ws.rangeValues = ws.powerValues = ws.ammoValues = ws.damagesValues.Select(v => v + 20).ToArray();
        ws.damageSlider = Scenes.Add<Slider>("Damage");
        ws.rangeSlider = Scenes.Add<Slider>("Range");
        ws.powerSlider = Scenes.Add<Slider>("Power");
        ws.ammoSlider = Scenes.Add<Slider>("Ammo");
        ws.Name = Scenes.Label("Name", null);
        ws.priceText = Scenes.Label("Price", null);
        ws.ancientModeText = Scenes.Label("AncientText", null);
        ws.nameText = Scenes.Label("NameText", null);
        ws.nameText.gameObject.AddComponent<Animation>();
        ws.playButton = Scenes.Make("Play");
        ws.lockButton = Scenes.Make("Lock");
        ws.buy = Scenes.Make("Buy");
        ws.Unloced = Scenes.Make("Unlocked");
        ws.NotEnough = Scenes.Make("NotEnough");
        ws.onlyAncientMode = Scenes.Make("OnlyAncient");
        ws.loadingSplash = Scenes.Make("Loading");
        Scenes.Label("Text", ws.loadingSplash);
        // The splash starts hidden, so tests can see Play and back turn it on.
        ws.loadingSplash.SetActive(false);
        return ws;
    }

    static WeaponSwitch Showroom(string mode)
    {
        // The mode and scene prefs are set before Play because the showroom reads them at startup,
        // and Play is also told about MainMenu and Jungle so that loads of those scenes can work.
        PlayerPrefs.SetString("mode", mode);
        PlayerPrefs.SetString("scene", "Jungle");
        WeaponSwitch ws = null;
        Play(() => ws = Inventory(), "MainMenu", "Jungle");
        Host.Step();
        return ws;
    }

    [Fact]
    public void ShowroomSetsItselfUpAndFollowsTheCurrentWeapon()
    {
        WeaponSwitch ws = Showroom("notModern");
        // Setup overwrites the prices at indices 0–8 and 10, while indices 9, 11 and 12 keep their
        // placeholders (100 + 9 = 109, 111, 112).
        Assert.Equal(new[] { 2000, 4000, 7000, 10000, 10000, 10000, 10000, 15000, 12000, 109, 5000, 111, 112 }, ws.prices);
        Assert.Equal("冲锋枪", ws.gameObjectNames[0]);
        Assert.Equal("护盾", ws.gameObjectNames[12]);
        Assert.NotNull(ws.GetComponent<DealWeaponSwitch>());
        Assert.NotNull(ws.loadingSplash.GetComponent<ChinesLoadSplash>());
        // The first weapon and weapon 9 both count as owned once setup is done.
        Assert.True(PlayerPrefs.HasKey("currentWeapon0") && PlayerPrefs.HasKey("currentWeapon9"));
        // Half a second passes before weapon 0 alone is active and its price, name and stats are
        // shown.
        Host.Run(0.5f);
        Assert.Equal(ws.weapon.Select((w, i) => i == 0), ws.weapon.Select(w => w.activeSelf));
        Assert.Equal("2000", ws.priceText.text);
        Assert.Equal("冲锋枪", ws.nameText.text);
        // The sliders show weapon 0's stats: damage 0, and range, power and ammo 0 + 20 = 20.
        Assert.Equal(new[] { 0f, 20f, 20f, 20f }, new[] { ws.damageSlider.value, ws.rangeSlider.value, ws.powerSlider.value, ws.ammoSlider.value });
        Assert.Equal(new[] { false, true, false, true, false }, new[] { ws.buy, ws.playButton, ws.lockButton, ws.Unloced, ws.ancientModeText.gameObject }.Select(o => o.activeSelf));

        // Setting current directly and stepping once refreshes the display: price 4000, range 1 +
        // 20 = 21, and the buy and lock objects shown because weapon 1 is not owned.
        ws.current = 1;
        Host.Step();
        Assert.Equal("4000", ws.priceText.text);
        Assert.Equal(21f, ws.rangeSlider.value);
        Assert.Equal(new[] { true, false, true, false }, new[] { ws.buy, ws.playButton, ws.lockButton, ws.Unloced }.Select(o => o.activeSelf));

        Transform buy = GameObject.Find("Canvas").transform.Find("Garage/BuyThisVehicle/Buy");
        // The Chinese caption is read from the last child, while the original Text is moved out of
        // view to (10000, 10000).
        Assert.Equal("购买", buy.GetChild(buy.childCount - 1).GetComponent<Text>().text);
        Assert.Equal(new Vector3(10000, 10000, 0), buy.Find("Text").localPosition);
        Transform play = GameObject.Find("Canvas").transform.Find("Garage/UnlockedPanel/Play");
        Assert.Equal("开始", play.GetChild(play.childCount - 1).GetComponent<Text>().text);
    }

    [Fact]
    public void AncientShowroomStartsAtTheBowAndShowsTheAncientLabel()
    {
        WeaponSwitch ws = Showroom("ancient");
        // In ancient mode the showroom starts at index 9, and the ancient label is visible.
        Assert.Equal(9, ws.current);
        Assert.True(PlayerPrefs.HasKey("currentWeapon0") && PlayerPrefs.HasKey("currentWeapon9"));
        Assert.True(ws.ancientModeText.gameObject.activeSelf);
        // No localization component is added to the splash in ancient mode.
        Assert.Null(ws.loadingSplash.GetComponent<ChinesLoadSplash>());
    }

    [Fact]
    public void BrowsingStepsAndWrapsAtBothEnds()
    {
        WeaponSwitch ws = Showroom("notModern");
        // Leaving weapon 0 sends one "Exit" trigger to its animator and plays "objName" once on
        // the name text.
        ws.nextVehicle();
        Assert.Equal(new[] { "Exit" }, ws.weapon[0].GetComponent<Animator>().Told);
        Assert.Equal(new[] { "objName" }, ws.nameText.GetComponent<Animation>().Told);
        Assert.Equal(1, ws.current);
        ws.preVehicle();
        // Two steps back from 1 give 0 and then 12, so browsing wraps at the lower end, and the
        // next call wraps from 12 to 0.
        ws.preVehicle();
        Assert.Equal(12, ws.current);
        // The newly selected weapon is shown only after the half-second delay.
        Host.Run(0.5f);
        Assert.True(ws.weapon[12].activeSelf && !ws.weapon[0].activeSelf);
        ws.nextVehicle();
        Assert.Equal(0, ws.current);
    }

    [Fact]
    public void BuyingTakesThePriceOrSaysThereIsNotEnough()
    {
        WeaponSwitch ws = Showroom("notModern");
        ScoreManager.Instance.score = 5000;
        ws.current = 1;
        // With 5000 coins, weapon 1 costs 4000, leaving 1000, and buying it saves its ownership
        // key and unlocks one achievement.
        ws.BuyObject();
        Assert.True(PlayerPrefs.HasKey("currentWeapon1"));
        Assert.Equal(1000, ScoreManager.Instance.score);
        Assert.Equal(new[] { "ACHIEVEMENT_ID_GUN1" }, GooglePlayManager.Instance.UnlockedAchievements);

        ws.current = 2;
        // Weapon 2 costs 7000, more than the 1000 left, so the purchase shows one toast and
        // changes neither the key nor the score.
        ws.BuyObject();
        Assert.Equal(new[] { "金币不足！" }, Sdk.Toasts);
        Assert.False(PlayerPrefs.HasKey("currentWeapon2"));
        Assert.Equal(1000, ScoreManager.Instance.score);
    }

    [Fact]
    public void PlayLoadsTheStoredSceneOnlyWithAWeaponOfTheMode()
    {
        WeaponSwitch ws = Showroom("modernDay");
        // In "modernDay" mode, index 9 is refused: the only-ancient notice appears and, even after
        // a step, no scene loads.
        ws.current = 9;
        ws.Play();
        Host.Step();
        Assert.True(ws.onlyAncientMode.activeSelf);
        Assert.Equal("Test", Scene);

        ws.current = 0;
        // Weapon 0 is allowed, so its index is saved as the current weapon and the localized
        // splash is shown. The scene saved under "scene" loads on the next step.
        ws.Play();
        Assert.Equal(0, PlayerPrefs.GetInt("currentWeapon"));
        Assert.True(ws.loadingSplash.activeSelf);
        Assert.Equal("加载场景中...", Caption(ws.loadingSplash.transform, "Text"));
        Host.Step();
        Assert.Equal("Jungle", Scene);
    }

    [Fact]
    public void BackShowsTheSplashAndLoadsMainMenu()
    {
        WeaponSwitch ws = Showroom("notModern");
        // back shows the splash at once, and the main menu load takes effect one step later.
        ws.back();
        Assert.True(ws.loadingSplash.activeSelf);
        Host.Step();
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void ShowroomLabelsAndRewardButton()
    {
        Showroom("notModern");
        Transform canvas = GameObject.Find("Canvas").transform;
        Assert.Equal("返回", Caption(canvas, "Upperbar/Back/Text"));
        Assert.Equal("古老兵器", Caption(canvas, "ancientMode"));
        Assert.Equal("装备", Caption(canvas, "Garage/UnlockedPanel/Image (2)/Text"));
        Assert.Equal("未解锁", Caption(canvas, "Garage/BuyThisVehicle/Image (1)/Text (1)"));
        // Banner, rate and more are hidden, and the reward button stays visible because an ad is
        // available.
        Assert.Equal(new[] { false, false, false, true }, new[] { "BannerBar", "Upperbar/Rateus", "Upperbar/More", "Upperbar/RewardedVideo" }.Select(p => canvas.Find(p).gameObject.activeSelf));
        // Tapping the score button changes neither the coins nor the toasts. Only the reward
        // button adds 1500 and one toast, and exactly one report is made.
        canvas.Find("Upperbar/SCore").GetComponent<Button>().onClick.Invoke();
        canvas.Find("Upperbar/RewardedVideo").GetComponent<Button>().onClick.Invoke();
        Assert.Equal(new[] { "点击广告免费获得1500金币奖励" }, Sdk.Toasts);
        Assert.Equal(1500, ScoreManager.Instance.score);
        Assert.Equal(new[] { "2,14,1" }, Sdk.Reports);
    }

    [Fact]
    public void ShowroomWithNoAdAndSoundOffHidesTheRewardAndMutesListeners()
    {
        // Both settings are in place before the showroom loads, so the reward button is hidden and
        // the scene's AudioListener is disabled at startup.
        Sdk.IsHaveGG = false;
        PlayerPrefs.SetString("SoundOn", "False");
        WeaponSwitch ws = Showroom("notModern");
        Assert.False(GameObject.Find("Canvas").transform.Find("Upperbar/RewardedVideo").gameObject.activeSelf);
        Assert.False(Object.FindObjectOfType<AudioListener>().enabled);
        // With no ad available, the reward handler still credits 1500 coins straight away.
        ws.GetComponent<DealWeaponSwitch>().ClickWeaponSwitchReward();
        Assert.Equal(1500, ScoreManager.Instance.score);
    }

    [Fact]
    public void TurntablesTurnByDragOrBySpeed()
    {
        rotateCar car = Scenes.Add<rotateCar>("Car");
        // The car turns 0.2 per step on its own: 0.2 after the first step and -2.8 to -2.6 after
        // the release. Between those, the press-and-drag steps move it by -3 in total.
        car.sensitivity = 0.2f;
        GunRatate gun = Scenes.Add<GunRatate>("Gun");
        Host.Step();
        Assert.Equal(0.2f, car.transform.rotation.eulerAngles.y, 4);
        Host.PressMouse(0);
        Host.Step();
        Host.MoveMouse(new Vector3(10, 5, 0));
        Host.Step();
        Assert.Equal(-2.8f, car.transform.rotation.eulerAngles.y, 4);
        Host.ReleaseMouse(0);
        Host.Step();
        Assert.Equal(-2.6f, car.transform.rotation.eulerAngles.y, 4);
        Assert.Equal(2f, gun.transform.rotation.eulerAngles.y, 4);
    }
}
