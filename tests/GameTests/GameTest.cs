using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in holds static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Host.Reset();
    }

    // No script may throw in a test's frames.
    public void Dispose()
    {
        Assert.Empty(Host.Exceptions);
    }

    protected static WFSDKMgr Sdk { get { return WFSDKMgr.Instance; } }
    protected static string Scene { get { return SceneManager.GetActiveScene().name; } }

    // Loads a scene made by build, with empty scenes of the other names after it in the build.
    protected static void Play(Action build, params string[] others)
    {
        Host.AddScene("Test", build);
        foreach (string name in others) Host.AddScene(name, () => { });
        Host.LoadFirstScene();
    }

    protected static Transform Menu()
    {
        Host.AddScene("MainMenu", Scenes.MainMenu);
        Host.AddScene("Inventory", () => { });
        Host.LoadFirstScene();
        Host.Step();
        return GameObject.Find("MenuGui").transform;
    }

    protected static string Caption(Transform root, string path)
    {
        return root.Find(path).GetComponent<UnityEngine.UI.Text>().text;
    }

    protected static void Tap(KeyCode key)
    {
        Host.Press(key);
        Host.Step();
        Host.Step();
        Host.Release(key);
        Host.Step();
    }
}
