// Stand-in for the Unity engine (a host that is not rebuilt here): GameObject, the scene object that
// holds components, with activation, lookup and messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>(); // the scene's objects
        internal readonly List<Component> comps = new List<Component>();
        internal Transform tr;
        internal bool selfActive = true, isAsset, keep;
        /// <summary>
        /// Any string is taken as a tag here, while Unity throws when a tag that is not defined in
        /// the project is set.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool withTransform)
        {
            this.name = name;
            all.Add(this);
            if (withTransform) AddComponent(typeof(Transform));
        }

        // Missing art: a blank texture widget with a silent audio source, the parts the game reads
        // of its loaded prefabs.
        internal static GameObject NewArt(string name)
        {
            var go = NewAsset(name);
            go.AddComponent<UITexture>();
            go.AddComponent<AudioSource>();
            return go;
        }

        // An asset (a prefab): kept out of the scene; copies of it are scene objects.
        internal static GameObject NewAsset(string name)
        {
            var go = new GameObject(name);
            all.Remove(go);
            go.isAsset = true;
            return go;
        }

        public Transform transform { get { return tr; } }
        internal GameObject Root { get { Transform t = tr; while (t.parentT != null) t = t.parentT; return t.go; } }
        internal bool ActiveInHierarchy { get { return selfActive && (tr.parentT == null || tr.parentT.go.ActiveInHierarchy); } }
        internal bool Live { get { return !destroyed && ActiveInHierarchy && !Root.isAsset; } }

        public bool activeSelf { get { return selfActive; } }
        public bool active { get { return ActiveInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            selfActive = value;
            SyncTree(this);
        }

        // Brings every behaviour below go up to date with its object's state (Awake, OnEnable, OnDisable).
        internal static void SyncTree(GameObject go)
        {
            foreach (GameObject g in go.Tree().ToList())
                foreach (Component c in g.comps.ToArray())
                    if (c is MonoBehaviour) ((MonoBehaviour)c).Sync();
        }

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (Transform c in tr.children.ToArray())
                foreach (GameObject g in c.go.Tree()) yield return g;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            comps.Add(c);
            if (c is Transform) tr = (Transform)c;
            if (c is MonoBehaviour) ((MonoBehaviour)c).Sync();
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in comps) if (c is T) return (T)(object)c;
            return default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return Tree().Where(g => g.ActiveInHierarchy).SelectMany(g => g.comps.OfType<T>()).ToArray();
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        public static GameObject Find(string name)
        {
            // The name is compared whole, so a name with '/' matches only an object named exactly
            // that, unlike Unity, where a slash makes the argument a path through the hierarchy.
            return all.FirstOrDefault(g => g.name == name && g.Live);
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that no object carries just gives null here, whereas Unity throws for a tag
            // that is not defined in the project.
            return all.FirstOrDefault(g => g.tag == tag && g.Live);
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            Deliver(new[] { this }, methodName, value, options);
        }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            Deliver(Tree().ToList(), methodName, parameter, options);
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }

        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            var up = new List<GameObject>();
            for (Transform t = tr; t != null; t = t.parentT) up.Add(t.go);
            Deliver(up, methodName, value, options);
        }

        public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }

        static void Deliver(IEnumerable<GameObject> targets, string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (GameObject g in targets.Where(t => t.ActiveInHierarchy)) // not sent to inactive objects
                foreach (Component c in g.comps.ToArray())
                    if (c is MonoBehaviour && UnityHost.Call((MonoBehaviour)c, methodName, true, value)) received = true;
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }
}
