// Stand-in for Unity's Object, GameObject, Component, Behaviour, MonoBehaviour and Transform:
// only the members the game's scripts call, run by the stand-in engine in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;
        public HideFlags hideFlags;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool Alive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        // The engine's null rules: a destroyed object equals null and is false.
        public static implicit operator bool(Object o) { return Alive(o); }
        public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return base.Equals(other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be cloned: passing a component fails the cast with
            // InvalidCastException. Unity clones the component's GameObject and returns the
            // matching component.
            return (T)(Object)Engine.Clone((GameObject)(Object)original);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // For a child, the root of its hierarchy is kept. Unity only honours DontDestroyOnLoad
            // on root objects and warns for a child.
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            while (go.transform.parent != null) go = go.transform.parent.gameObject;
            go.keep = true;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            // Only components are searched, so asking for GameObject gives an empty array, where
            // Unity returns the active GameObjects.
            List<Component> found = Engine.Active().Where(type.IsInstanceOfType).ToList();
            Array typed = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) typed.SetValue(found[i], i);
            return (Object[])typed;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return (T[])FindObjectsOfType(typeof(T));
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool self = true;
        internal bool keep;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new RectTransform();
            transform.go = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return self; } }
        public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            self = value;
            Engine.Changed(this, was);
        }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T));
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour mb) Engine.Wake(mb);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            T mine = GetComponent<T>();
            if (mine != null) return mine;
            foreach (Transform child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public static GameObject Find(string name)
        {
            // The name is compared whole, so "a/b" matches only an object named exactly so;
            // Unity's Find treats a slash as a path through the hierarchy.
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        /// <summary>
        /// Any string is accepted as a tag: an undefined tag gives an empty array here, and null
        /// from FindGameObjectWithTag, where Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
                received |= Engine.Send(mb, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } }
        public override string name { get { return go.name; } set { go.name = value; } }

        public T GetComponent<T>()
        {
            return go.GetComponent<T>();
        }

        // A copy for Instantiate; the engine's own state starts afresh on it.
        internal virtual Component Copy()
        {
            // The clone is shallow, so reference fields, lists included, are shared with the
            // original. References into the copied hierarchy still point at the original's
            // objects, while Unity's Instantiate remaps those to the copies.
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                on = value;
                if (this is MonoBehaviour mb)
                {
                    if (value) Engine.Wake(mb);
                    else mb.live = false;
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        internal override Component Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.live = copy.started = false;
            return copy;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.Run(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return Engine.Run(this, (IEnumerator)Engine.Method(GetType(), methodName, 0).Invoke(this, null));
        }

        public void StopAllCoroutines()
        {
            Engine.routines.RemoveAll(r => r.owner == this);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Call { owner = this, method = methodName, at = Engine.clock + time });
        }
    }

    public class Transform : Component
    {
        internal Transform up;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation;

        public Vector3 position
        {
            // World position is the sum of local positions up the parents, ignoring their rotation
            // and scale, which Unity applies.
            get { return up == null ? localPosition : up.position + localPosition; }
            set { localPosition = up == null ? value : value - up.position; }
        }

        public Transform parent { get { return up; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }

        public void SetParent(Transform p)
        {
            bool was = gameObject.activeInHierarchy;
            Vector3 world = position;
            if (up != null) up.children.Remove(this);
            up = p;
            if (p != null) p.children.Add(this);
            position = world;
            Engine.Changed(gameObject, was);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetAsLastSibling()
        {
            if (up == null) return;
            up.children.Remove(this);
            up.children.Add(this);
        }

        // Follows "a/b/c" through the children by name, active or not.
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle));
        }

        public void Rotate(Vector3 eulers)
        {
            rotation = new Quaternion(rotation.eulerAngles + eulers);
        }

        internal Vector3 forward
        {
            get
            {
                double yaw = rotation.eulerAngles.y * Math.PI / 180, pitch = rotation.eulerAngles.x * Math.PI / 180;
                return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
            }
        }
    }

    // Every object's transform is one of these, so GetComponent<RectTransform>() finds it.
    public class RectTransform : Transform
    {
    }
}
