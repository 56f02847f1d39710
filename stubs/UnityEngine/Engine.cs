// Stand-in for the Unity engine's player loop: messages, coroutines, Invoke and scene loads.
// The host drives it through Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal class Call
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double at;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Call> invokes = new List<Call>();
        internal static readonly List<Call> routines = new List<Call>();
        internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static double clock;
        internal static int frame, current = -1, pending = -1;
        internal static bool building;
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        internal static MethodInfo Method(Type type, string name, int args)
        {
            string key = type.FullName + "." + name + "/" + args;
            if (!methods.TryGetValue(key, out MethodInfo found))
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
                methods[key] = found;
            }
            return found;
        }

        // Calls a message by name, whatever its access; an exception is logged and play goes on.
        internal static bool Send(MonoBehaviour mb, string name, object value = null)
        {
            Type type = mb.GetType();
            MethodInfo m = (value != null ? Method(type, name, 1) : null) ?? Method(type, name, 0) ?? Method(type, name, 1);
            if (m == null) return false;
            object[] args = m.GetParameters().Length == 1 ? new[] { value } : null;
            try
            {
                m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                Host.Fail(e.InnerException);
            }
            return true;
        }

        internal static IEnumerable<Component> Active()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList();
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                foreach (GameObject o in Tree(child.gameObject))
                    yield return o;
        }

        // Awake once, then OnEnable, for a script whose object is active in the hierarchy.
        internal static void Wake(MonoBehaviour mb)
        {
            if (building || mb.destroyed || !mb.gameObject.activeInHierarchy) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (mb.enabled && !mb.live && !mb.destroyed && mb.gameObject.activeInHierarchy)
            {
                mb.live = true;
                Send(mb, "OnEnable");
            }
        }

        internal static void Changed(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (was == now) return;
            // Deactivation only marks scripts not live. This engine sends no OnDisable on
            // deactivation, disabling or destruction, while Unity calls OnDisable in each case.
            foreach (GameObject o in Tree(go).ToList())
                foreach (MonoBehaviour mb in o.components.OfType<MonoBehaviour>().ToList())
                    if (now) Wake(mb);
                    else mb.live = false;
        }

        internal static GameObject Clone(GameObject source)
        {
            bool was = building;
            building = true;
            GameObject copy = Copy(source, null);
            copy.name = source.name + "(Clone)";
            building = was;
            Changed(copy, false);
            return copy;
        }

        static GameObject Copy(GameObject source, Transform parent)
        {
            GameObject copy = new GameObject(source.name);
            copy.self = source.self;
            copy.tag = source.tag;
            copy.transform.up = parent;
            if (parent != null) parent.children.Add(copy.transform);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.rotation = source.transform.rotation;
            foreach (Component c in source.components.Skip(1))
            {
                Component k = c.Copy();
                k.go = copy;
                copy.components.Add(k);
            }
            foreach (Transform child in source.transform.children)
                Copy(child.gameObject, copy.transform);
            return copy;
        }

        internal static void Destroy(GameObject go)
        {
            foreach (GameObject o in Tree(go).ToList())
            {
                foreach (Component c in o.components.ToList())
                {
                    if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Send(mb, "OnDestroy");
                    c.destroyed = true;
                }
                o.destroyed = true;
                objects.Remove(o);
            }
            if (go.transform.up != null) go.transform.up.children.Remove(go.transform);
        }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine)
        {
            Call r = new Call { owner = owner, routine = routine };
            if (Advance(r)) routines.Add(r);
            return new Coroutine();
        }

        static bool Advance(Call r)
        {
            try
            {
                if (!r.routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Host.Fail(e);
                return false;
            }
            // Any yielded value other than WaitForSeconds, including a Coroutine or a nested
            // IEnumerator, resumes on the next frame. Unity waits for a yielded coroutine to
            // finish before resuming.
            WaitForSeconds wait = r.routine.Current as WaitForSeconds;
            r.at = wait != null ? clock + wait.seconds : 0;
            r.frame = frame + 1;
            return true;
        }

        internal static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            frame++;
            List<MonoBehaviour> live = Active().OfType<MonoBehaviour>().Where(mb => mb.live).ToList();
            foreach (MonoBehaviour mb in live.Where(mb => !mb.started).ToList())
            {
                if (!mb.live || mb.destroyed) continue;
                mb.started = true;
                Send(mb, "Start");
            }
            foreach (MonoBehaviour mb in live)
                if (mb.live && mb.started && !mb.destroyed) Send(mb, "Update");
            foreach (Call c in invokes.Where(c => clock + 1e-6 >= c.at).ToList())
            {
                invokes.Remove(c);
                if (c.owner) Send(c.owner, c.method);
            }
            foreach (Call r in routines.ToList())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy)
                    routines.Remove(r);
                else if (frame >= r.frame && clock + 1e-6 >= r.at && !Advance(r))
                    routines.Remove(r);
            }
            Input.EndFrame();
            // A requested scene replaces the current one at the end of this same frame, in one
            // step. Unity's LoadSceneAsync completes on a later frame.
            if (pending >= 0) Load(pending);
        }

        internal static void Request(int index)
        {
            if (index >= 0 && index < scenes.Count) pending = index;
            else Debug.Log("Scene " + index + " couldn't be loaded because it has not been added to the build settings");
        }

        internal static void Request(string name)
        {
            int index = scenes.FindIndex(s => s.Key == name);
            if (index >= 0) pending = index;
            else Debug.Log("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
        }

        // Everything not kept by DontDestroyOnLoad or DontSave goes, then the scene's builder runs,
        // then its objects get Awake and OnEnable.
        internal static void Load(int index)
        {
            pending = -1;
            foreach (GameObject go in objects.Where(o => o.transform.up == null && !o.keep && (o.hideFlags & HideFlags.DontSave) == 0).ToList())
                Destroy(go);
            current = index;
            int before = objects.Count;
            building = true;
            try
            {
                scenes[index].Value();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.Skip(before).Where(o => o.transform.up == null).ToList())
                Changed(go, false);
        }
    }
}
