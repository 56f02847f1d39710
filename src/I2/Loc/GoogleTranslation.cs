/*
 * Declares two helpers. The first is a hidden CoroutineManager host, created lazily on the first
 * read of pInstance and reused afterwards. The second is a serializable EventCallback that names a
 * target behaviour and a method. Execute sends that method name as a message, with the sender as
 * its argument. It does so only while playing and while the target exists, and a missing receiver
 * raises no error.
 */
using UnityEngine;
using System;

namespace I2.Loc
{
    public class CoroutineManager : MonoBehaviour
    {
        private static CoroutineManager mInstance;
        public static CoroutineManager pInstance
        {
            get
            {
                if (mInstance == null)
                {
                    var obj = new GameObject("GoogleTranslation");
                    obj.hideFlags |= HideFlags.HideAndDontSave; // Hide
                    mInstance = obj.AddComponent<CoroutineManager>();
                }
                return mInstance;
            }
        }
    }

    [Serializable]
	public class EventCallback
	{
		public MonoBehaviour Target;
		public string MethodName = string.Empty;

		public void Execute( UnityEngine.Object Sender = null )
        {
            if (Target && Application.isPlaying)
                Target.gameObject.SendMessage(MethodName, Sender, SendMessageOptions.DontRequireReceiver);
        }
	}
}
