// Part of the plain stand-in of the Unity engine: GameObject (name, tag, layer, active state, components, messages, lookups).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal Transform tr;
        internal bool self = true, asset, keep;
        string tg = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) { this.name = name; tr = new Transform(); tr.go = this; comps.Add(tr); Engine.objects.Add(this); }
        public GameObject(string name, params Type[] components) : this(name) { foreach (Type t in components) AddComponent(t); }

        public Transform transform { get { return tr; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is stored as the tag and null becomes Untagged, while Unity throws a
        /// UnityException for a tag not defined in the Tag Manager.
        /// </summary>
        public string tag { get { return tg; } set { tg = value ?? "Untagged"; } }
        public int layer;
        public bool isStatic;
        public bool activeSelf { get { return self; } }
        internal bool Chain { get { return self && (tr.par == null || tr.par.go.Chain); } }
        public bool activeInHierarchy { get { return Chain && !tr.root.go.asset && !destroyed; } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        public void SetActive(bool value) { if (self == value) return; self = value; Engine.SyncTree(this); }
        public void SetActiveRecursively(bool state) { SetSelf(this, state); Engine.SyncTree(this); }
        static void SetSelf(GameObject g, bool s) { g.self = s; foreach (Transform c in g.tr.kids) SetSelf(c.go, s); }
        public bool CompareTag(string tag) { return tg == tag; }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = this; comps.Add(c);
            Engine.Sync(c);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type) { foreach (Component c in comps) if (type.IsInstanceOfType(c)) return c; return null; }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(string type) { foreach (Component c in comps) if (c.GetType().Name == type) return c; return null; }
        public Component[] GetComponents(Type type) { return comps.FindAll(c => type.IsInstanceOfType(c)).ToArray(); }
        public T[] GetComponents<T>() { return Cast<T>(GetComponents(typeof(T))); }
        public Component GetComponentInChildren(Type type) { Component[] a = GetComponentsInChildren(type, false); return a.Length > 0 ? a[0] : null; }
        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }
        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> l = new List<Component>(); Collect(this, type, includeInactive, l); return l.ToArray();
        }
        static void Collect(GameObject g, Type type, bool all, List<Component> l)
        {
            if (!all && !g.Chain) return;
            foreach (Component c in g.comps) if (type.IsInstanceOfType(c)) l.Add(c);
            foreach (Transform k in g.tr.kids) Collect(k.go, type, all, l);
        }
        public T[] GetComponentsInChildren<T>() { return Cast<T>(GetComponentsInChildren(typeof(T), false)); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return Cast<T>(GetComponentsInChildren(typeof(T), includeInactive)); }
        public Component GetComponentInParent(Type type)
        {
            // This climbs through inactive parents too, while Unity's GetComponentInParent without
            // includeInactive returns components from active objects only.
            for (Transform t = tr; t != null; t = t.par) { Component c = t.go.GetComponent(type); if (c != null) return c; }
            return null;
        }
        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
        public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }
        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            List<Component> l = new List<Component>();
            for (Transform t = tr; t != null; t = t.par) if (includeInactive || t.go.Chain) l.AddRange(t.go.GetComponents(typeof(T)));
            return Cast<T>(l.ToArray());
        }
        static T[] Cast<T>(Component[] a) { T[] r = new T[a.Length]; for (int i = 0; i < a.Length; i++) r[i] = (T)(object)a[i]; return r; }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { Engine.Send(new List<GameObject> { this }, methodName, value, options); }
        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            List<GameObject> l = new List<GameObject>(); Tree(this, l); Engine.Send(l, methodName, parameter, options);
        }
        static void Tree(GameObject g, List<GameObject> l) { if (!g.Chain) return; l.Add(g); foreach (Transform k in g.tr.kids) Tree(k.go, l); }
        public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            List<GameObject> l = new List<GameObject>();
            for (Transform t = tr; t != null; t = t.par) l.Add(t.go);
            Engine.Send(l, methodName, value, options);
        }

        public static GameObject Find(string name)
        {
            List<string> parts = new List<string>(name.Split('/'));
            bool rooted = parts.Count > 1 && parts[0] == "";
            if (rooted) parts.RemoveAt(0);
            foreach (GameObject g in Engine.Scene())
            {
                Transform t = g.tr; int i = parts.Count - 1;
                while (i >= 0 && t != null && t.go.name == parts[i]) { if (i > 0) t = t.par; i--; }
                if (i < 0 && (!rooted || t.par == null)) return g;
            }
            return null;
        }
        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws a UnityException.
        /// </summary>
        public static GameObject FindWithTag(string tag) { foreach (GameObject g in Engine.Scene()) if (g.tg == tag) return g; return null; }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Scene().FindAll(g => g.tg == tag).ToArray(); }
    }
}
