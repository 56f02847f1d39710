// Host API of the stand-in engine: the part the Unity player does and no script calls.
// Register scenes in build order, load the first, step frames, press keys and the mouse, and
// start afresh for tests.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        // Exceptions thrown by scripts' messages, logged as the engine logs them.
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static bool QuitRequested;

        public static void AddScene(string name, Action build)
        {
            Engine.scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        public static void LoadFirstScene()
        {
            Engine.Load(0);
        }

        public static void Step(float seconds = 1f / 60)
        {
            Engine.Frame(seconds);
        }

        public static void Run(float seconds, float frame = 1f / 60)
        {
            for (int i = 0; i < Math.Round(seconds / frame); i++) Engine.Frame(frame);
        }

        public static void Press(KeyCode key) { Input.keys.Add(key); Input.keysDown.Add(key); }
        public static void Release(KeyCode key) { Input.keys.Remove(key); }
        public static void PressMouse(int button) { Input.buttons.Add(button); Input.buttonsDown.Add(button); }
        public static void ReleaseMouse(int button) { Input.buttons.Remove(button); }
        public static void MoveMouse(Vector3 position) { Input.mousePosition = position; }

        // All objects gone, prefs cleared, time at 0.
        public static void Reset()
        {
            foreach (GameObject go in Engine.objects.Where(o => o.transform.parent == null).ToList())
                Engine.Destroy(go);
            Engine.invokes.Clear();
            Engine.routines.Clear();
            Engine.scenes.Clear();
            Engine.clock = 0;
            Engine.frame = 0;
            Engine.current = Engine.pending = -1;
            Time.timeScale = 1;
            Time.deltaTime = 0;
            PlayerPrefs.DeleteAll();
            Input.keys.Clear();
            Input.buttons.Clear();
            Input.EndFrame();
            Input.mousePosition = Vector3.zero;
            RenderSettings.skybox = null;
            RenderSettings.sun = null;
            RenderSettings.fog = false;
            Exceptions.Clear();
            QuitRequested = false;
        }

        internal static void Fail(Exception e)
        {
            Exceptions.Add(e);
            Debug.Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }
    }
}
