/*
 * Runs coroutines for code that has no MonoBehaviour of its own. The first Start call creates one
 * hidden host object, and later calls reuse it.
 */
using System.Collections;
using UnityEngine;

namespace I2
{
    public class CoroutineManager : MonoBehaviour
    {
        static CoroutineManager mInstance;

        public static Coroutine Start(IEnumerator coroutine) {
            if (mInstance == null) {
                var obj = new GameObject("_Coroutiner");
                obj.hideFlags |= HideFlags.HideAndDontSave; // Hide
                mInstance = obj.AddComponent<CoroutineManager>();
                // The host survives scene loads only when it is created in play mode.
                if (Application.isPlaying) DontDestroyOnLoad(obj);
            }
            return mInstance.StartCoroutine(coroutine);
        }
    }
}
