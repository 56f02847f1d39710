using UnityEngine;

// The player's part: the build's first two scenes in order, Splash loaded first, then a few
// seconds of frames; the game's scripts do the rest.
public static class Program
{
    public static int Main()
    {
        Host.AddScene("Splash", Scenes.Splash);
        Host.AddScene("MainMenu", Scenes.MainMenu);
        Host.LoadFirstScene();
        Host.Run(3);
        Debug.Log("Scene at the end: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        return Host.Exceptions.Count == 0 ? 0 : 1;
    }
}
