/*
 * Drives the level pickers, the panel switcher, the language buttons and the I2 localization
 * helpers through Host, then checks what they leave in prefs, statics, scenes and text. Picker
 * builds a picker scene with Inventory after it in the build. Choose and Pick then run one script
 * against each picker type, using dynamic to reach the members the types share by name. Each run
 * begins with Host.Reset, because one test method goes through three pickers.
 */
using System;
using System.Collections;
using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChoiceTests : GameTest
{
    // A level picker with buttons for levels 2 and 3 and a loading splash, in a scene of its own.
    static dynamic Picker<T>(bool selection = false) where T : MonoBehaviour
    {
        // Play runs the build lambda while it loads the scene, so the picker is captured inside it
        // and is set only once Play returns.
        dynamic picker = null;
        Play(() =>
        {
            picker = Scenes.Add<T>("Picker");
            picker.LevelsNo = new[] { Scenes.Make("Open2"), Scenes.Make("Open3") };
            picker.LevelLocked = new[] { Scenes.Make("Locked2"), Scenes.Make("Locked3") };
            GameObject splash = Scenes.Make("Splash");
            Scenes.Label("Text", splash);
            picker.LoadingSplash = splash;
            // Made with false, which Pick relies on: the picker is expected to leave its locks
            // alone until this object is switched on.
            if (selection) picker.LevelSelection = Scenes.Make("Selection", null, false);
        }, "Inventory");
        return picker;
    }

    static void AssertLocks(dynamic picker, params bool[] open)
    {
        // Index 0 is level 2 and index 1 is level 3; an open level shows its LevelsNo object and
        // hides its LevelLocked one, so the two lists must be exact opposites.
        Assert.Equal(open, ((GameObject[])picker.LevelsNo).Select(o => o.activeSelf));
        Assert.Equal(open.Select(o => !o), ((GameObject[])picker.LevelLocked).Select(o => o.activeSelf));
    }

    static void AssertLoading(dynamic picker, string mode, int level, int chosen)
    {
        Assert.Equal(chosen, level);
        Assert.Equal(mode, PlayerPrefs.GetString("mode"));
        Assert.True(picker.LoadingSplash.activeSelf);
        Assert.Equal("加载中...", Caption(picker.LoadingSplash.transform, "Text"));
    }

    static void Choose<T>(string key, string mode, Func<int> level) where T : MonoBehaviour
    {
        Host.Reset();
        dynamic picker = Picker<T>();
        // Only level 3 is unlocked, and the key is set before the first Host.Step, so the expected
        // locks are level 2 closed and level 3 open.
        PlayerPrefs.SetInt(key + "3", 1);
        Host.Step();
        AssertLocks(picker, false, true);
        picker.LoadLevel1(4);
        AssertLoading(picker, mode, level(), 4);
        // The named scene is only stored under "scene"; the load that follows ends in Inventory,
        // the scene after Test in the build.
        picker.LoadScene("Desert");
        Host.Step();
        Assert.Equal("Desert", PlayerPrefs.GetString("scene"));
        Assert.Equal("Inventory", Scene);
    }

    [Fact]
    public void DayNightAndAncientLevelChoiceFollowsKeysAndStoresTheChoice()
    {
        Choose<LockingManagementModren>("MMLD", "modernDay", () => LockingManagementModren.LevelNumberMMD);
        Choose<LockingManagementModrenNight>("MMLN", "modernNight", () => LockingManagementModrenNight.LevelNumberMMN);
        Choose<LockingManagementAncient>("AL", "ancient", () => LockingManagementAncient.LevelNumberAncient);
    }

    static void Pick<T>(string key, string scene, Action<dynamic> load, Func<int> level) where T : MonoBehaviour
    {
        Host.Reset();
        dynamic picker = Picker<T>(true);
        // Only level 2 is unlocked, but the first frame runs with Selection still off, so level 2
        // must still show as locked.
        PlayerPrefs.SetInt(key + "2", 1);
        Host.Step();
        Assert.True(picker.LevelLocked[0].activeSelf);
        picker.LevelSelection.SetActive(true);
        // With Selection on, the next frame reads the key: level 2 open, level 3 locked.
        Host.Step();
        AssertLocks(picker, true, false);
        load(picker);
        // All three loads pass 3 and are expected to store the mode notModern along with their own
        // scene name.
        AssertLoading(picker, "notModern", level(), 3);
        Assert.Equal(scene, PlayerPrefs.GetString("scene"));
        Host.Step();
        Assert.Equal("Inventory", Scene);
    }

    [Fact]
    public void DesertJungleAndMountainChoiceFollowsKeysWhileOpen()
    {
        Pick<LockingManagementDesert>("L", "Desert", p => p.LoadDesertLevel(3), () => LockingManagementDesert.LevelNumber);
        Pick<LockingManagementJungle>("JL", "Jungle", p => p.LoadJungleLevel(3), () => LockingManagementJungle.LevelNumberJ);
        Pick<LockingManagementMountain>("ML", "Mountain", p => p.LoadMountainLevel(3), () => LockingManagementMountain.LevelNumberM);
    }

    [Fact]
    public void PanelExitPlaysThenHides()
    {
        PanelSwitching switcher = Scenes.Add<PanelSwitching>("Switcher");
        GameObject panel = Scenes.Make("Panel");
        Animation exit = Scenes.Add<Animation>("Frame", panel);
        switcher.Swape(panel);
        Host.Step();
        // The exit animation is told at once, and the panel is expected to go inactive between
        // 0.25 and 0.35 seconds later.
        Assert.Equal(new[] { "exit" }, exit.Told);
        Host.Run(0.25f);
        Assert.True(panel.activeSelf);
        Host.Run(0.1f);
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void EachLanguageButtonSetsItsLanguage()
    {
        SelectLanguage s = Scenes.Add<SelectLanguage>("Languages");
        // The two arrays pair up by index, so a button added to one needs its language at the same
        // place in the other.
        Action[] buttons = { s.Spanish, s.French, s.Portegese, s.Russian, s.Thai, s.Vetnamese, s.Indonesian, s.Korean, s.Japnese, s.Philipino, s.English };
        string[] names = { "Spanish", "French", "Portuguese", "Russian", "Thai", "Vietnamese", "Indonesian", "Korean", "Japanese", "Filipino", "English" };
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i]();
            Assert.Equal(names[i], LocalizationManager.CurrentLanguage);
        }
    }

    [Fact]
    public void LanguageButtonsTakeOnlyKnownLanguages()
    {
        tk2dChangeLanguage tk2d = Scenes.Add<tk2dChangeLanguage>("tk2d");
        tk2d.SetLanguage_French();
        tk2d.SetLanguage("Klingon");
        Assert.Equal("French", LocalizationManager.CurrentLanguage);

        SimpleButton button = Scenes.Add<SimpleButton>("df");
        dfSetLanguage df = button.gameObject.AddComponent<dfSetLanguage>();
        df.Language = "Korean";
        // dfSetLanguage sits on the button's own object and applies its Language on OnMouseUp; an
        // unknown name, like Klingon above, leaves the language unchanged.
        button.OnMouseUp();
        Assert.Equal("Korean", LocalizationManager.CurrentLanguage);
        df.Language = "Elvish";
        button.OnMouseUp();
        Assert.Equal("Korean", LocalizationManager.CurrentLanguage);
    }

    [Fact]
    public void ToggleLanguageMovesOnEveryThreeSecondsAndWraps()
    {
        LocalizationManager.CurrentLanguage = "Japanese";
        Scenes.Add<ToggleLanguage>("Toggle");
        // At 2.9 seconds nothing has changed; by 3.1 the language has moved one step, from
        // Japanese to Filipino, and three seconds more give English.
        Host.Run(2.9f);
        Assert.Equal("Japanese", LocalizationManager.CurrentLanguage);
        Host.Run(0.2f);
        Assert.Equal("Filipino", LocalizationManager.CurrentLanguage);
        Host.Run(3);
        Assert.Equal("English", LocalizationManager.CurrentLanguage);
    }

    [Fact]
    public void PlayerColourTakesTheCurrentLanguagesRed()
    {
        CallbackNotification callback = Scenes.Add<CallbackNotification>("Callback");
        LocalizationManager.CurrentLanguage = "Spanish";
        Localize.MainTranslation = "{PLAYER_COLOR} team";
        // In Spanish the placeholder becomes Rojo; an empty translation must stay empty.
        callback.OnModifyLocalization();
        Assert.Equal("Rojo team", Localize.MainTranslation);
        Localize.MainTranslation = "";
        callback.OnModifyLocalization();
        Assert.Equal("", Localize.MainTranslation);
    }

    static IEnumerator After(float seconds, Action done)
    {
        yield return new WaitForSeconds(seconds);
        done();
    }

    [Fact]
    public void I2HelpersRunCoroutinesAcrossLoadsAndSendCallbacks()
    {
        Host.AddScene("A", () => { });
        Host.AddScene("B", () => { });
        Host.LoadFirstScene();
        bool done = false;
        // The coroutine starts before the load to B and must still finish 1.1 seconds later, with
        // the same CoroutineManager instance, so its host outlives the scene change.
        I2.CoroutineManager.Start(After(1, () => done = true));
        I2.Loc.CoroutineManager host = I2.Loc.CoroutineManager.pInstance;
        Application.LoadLevel("B");
        Host.Step();
        Assert.Equal("B", Scene);
        Host.Run(1.1f);
        Assert.True(done);
        Assert.Same(host, I2.Loc.CoroutineManager.pInstance);

        GameObject splash = Scenes.Make("Splash");
        Text text = Scenes.Label("Text", splash);
        // Execute calls the named method on Target, and ChineseFlash fills the splash's Text
        // child; with a null Target it must do nothing and not throw, as it runs outside any frame
        // here.
        EventCallback callback = new EventCallback { Target = splash.AddComponent<ChinesLoadSplash>(), MethodName = "ChineseFlash" };
        text.text = "";
        callback.Execute();
        Assert.Equal("加载场景中...", text.text);
        text.text = "";
        callback.Target = null;
        callback.Execute();
        Assert.Equal("", text.text);
    }
}
