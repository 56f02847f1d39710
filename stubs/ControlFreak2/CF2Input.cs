// Stand-in for Control Freak 2's CF2Input: it reads the engine's Input.
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        public static bool GetKey(KeyCode key) { return Input.GetKey(key); }
        public static bool GetKeyDown(KeyCode key) { return Input.GetKeyDown(key); }
    }
}
