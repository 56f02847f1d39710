/*
 * Builds each scene's object tree by path. Make walks or creates a chain of named objects, Add and
 * Label put a component on the last one, and Splash and MainMenu use them, with ModeScreen and
 * LevelWindow filling the menu's inactive windows. Program registers Splash and MainMenu with
 * Host.AddScene, and the engine runs a builder with Awake and OnEnable held back, so every field
 * set after Add is in place before the scripts wake. Objects made inactive here stay asleep until
 * a script activates them.
 */
using UnityEngine;
using UnityEngine.UI;

// The scenes' builders: each makes what the game's scripts look up in the scene and places the
// scripts with their inspector fields set, as the scene file would. No art.
public static class Scenes
{
    // The object at path "a/b/c" under parent (a root when parent is null), made where missing.
    public static GameObject Make(string path, GameObject parent = null, bool active = true)
    {
        GameObject go = parent;
        foreach (string part in path.Split('/'))
        {
            Transform found = go ? go.transform.Find(part) : null;
            GameObject next = found ? found.gameObject : GameObject.Find(part);
            // With no parent yet, GameObject.Find may reuse an object of that name, but it only
            // sees active objects, so an inactive one gets a second copy. Under a parent, a global
            // match is discarded when the child is missing, and a new child is made.
            if (!next || (go && !found))
            {
                next = new GameObject(part);
                if (go) next.transform.SetParent(go.transform);
            }
            go = next;
        }
        // Only the last object on the path gets the requested state. Objects created on the way
        // are active, and existing ones keep their state; Make("StorePanel", gui, false) reuses
        // the panel made with its Item and hides it.
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(string path, GameObject parent = null, bool active = true) where T : Component
    {
        return Make(path, parent, active).AddComponent<T>();
    }

    public static Text Label(string path, GameObject parent, string caption = "")
    {
        Text text = Add<Text>(path, parent);
        text.text = caption;
        return text;
    }

    public static void Splash()
    {
        Add<LoadSplash>("LoadSplash");
    }

    public static void MainMenu()
    {
        GameObject gui = Make("MenuGui");
        Make("BannerBar", gui);
        Label("MainMenu/Play/playText", gui, "PLAY");
        Make("MainMenu/Scroll View", gui);
        Make("MainMenu/Image", gui);
        foreach (string name in new[] { "PlayerLogo", "MoreGames", "DailyBonus", "achievemnt", "Leader", "InApp" })
            Make("MainMenu/BottomBar/" + name, gui);
        Add<Button>("MainMenu/BottomBar/rewvideo", gui);
        Add<Button>("MainMenu/BottomBar/Exit", gui);
        Make("MainMenu/wildSimulator3d/play", gui);
        Make("MainMenu/wildSimulator3d/icon", gui).transform.localPosition = new Vector3(10, 50, 0);
        ModeScreen(Make("GameMode", gui, false));
        foreach (string window in new[] { "OldMode", "DayLevelSelect", "NightLevel" })
            LevelWindow(Make(window, gui, false), 3);
        Make("StorePanel/Item", gui);
        Make("StorePanel", gui, false);

        GameObject setting = Make("Setting", null, false);
        // Each label is named by its caption, and these are the four words ChinseSetting
        // translates.
        foreach (string caption in new[] { "SETTING", "SOUND", "MUSIC", "BACK" })
            Label(caption, setting, caption);

        MusicManager music = Add<MusicManager>("MusicManager");
        AudioSource source = music.gameObject.AddComponent<AudioSource>();
        source.loop = true;
        music.SoundOn = Make("SoundOn", music.gameObject);
        music.SoundOff = Make("SoundOff", music.gameObject);
        music.MusicOn = Make("MusicOn", music.gameObject);
        music.MusicOff = Make("MusicOff", music.gameObject);

        // MusicManager comes first, so the music plays before MenuManager applies the saved switches.
        MenuManager menu = Add<MenuManager>("MenuManager");
        menu.setting = setting;
    }

    // The mode screen that DealGameMode sets up when it opens.
    public static void ModeScreen(GameObject mode)
    {
        Label("Panel/BottonText/Text", mode);
        Make("Dinosaur3d", mode);
        foreach (string card in new[] { "Jurassic day/lower image", "Jurassic Night/lowerbar", "Old way/lower image" })
        {
            // The card's first segment names its CONTENT entry: "Jurassic Night/lowerbar" gives
            // Jurassic Night/Text, Jurassic Night/Start/Text and Jurassic Night/lowerbar/Text.
            string name = card.Split('/')[0];
            Label("Panel/Scene/CONTENT/" + name + "/Text", mode);
            Label("Panel/Scene/CONTENT/" + name + "/Start/Text", mode);
            Label("Panel/Scene/CONTENT/" + card + "/Text", mode);
        }
        // Panel/Scene already exists from the labels above, so this only moves it.
        Make("Panel/Scene", mode).transform.localPosition = new Vector3(300, 0, 0);
        Make("slides", mode).transform.localPosition = new Vector3(5, 7, 9);
        Make("NEXT", mode).transform.localPosition = new Vector3(200, 10, 0);
        Make("PRE", mode).transform.localPosition = new Vector3(-200, 10, 0);
        Add<Button>("Panel/Back", mode);
    }

    // A level-select window with levels 1 to count; every level from 2 up has its lock.
    public static void LevelWindow(GameObject window, int count)
    {
        Label("Panel/Image (1)/Text", window);
        Label("Panel/Back/Text", window);
        for (int i = 1; i <= count; i++)
        {
            GameObject level = Make("Panel/Scroll/Contents/" + i, window);
            if (i == 1) continue;
            // Lock images count from level 2: level 2 uses "Image", level 3 "Image (1)", level 4
            // "Image (2)".
            string image = i == 2 ? "Image" : "Image (" + (i - 2) + ")";
            Label("Lock" + i + "/" + image + "/Text", level);
            Label("Lock" + i + "/" + image + "/Text (1)", level);
        }
    }
}
