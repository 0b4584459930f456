// Part of the plain stand-in of the Unity engine: the host side (UnityHost steps frames and resets state; Engine runs the life cycle).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class UnityHost
    {
        public const float DefaultDeltaTime = 0.02f;
        public static bool LogToConsole = true;
        public static Action<string> OnSceneLoad;
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static bool QuitRequested;

        public static void Reset()
        {
            foreach (GameObject g in Engine.objects.ToArray()) { g.destroyed = true; foreach (Component c in g.comps) c.destroyed = true; }
            Engine.objects.Clear(); Engine.invokes.Clear(); Engine.coroutines.Clear(); Engine.destroyQueue.Clear(); Engine.loads.Clear();
            Engine.prefabs.Clear(); Engine.loaded.Clear();
            Engine.time = Engine.realtime = Engine.levelStart = 0; Time.timeScale = 1; Time.deltaTime = Time.smoothDeltaTime = Time.unscaledDeltaTime = 0; Time.frameCount = 0;
            Application.loadedLevelName = ""; Application.loadedLevel = 0; Application.platform = RuntimePlatform.WindowsEditor;
            PlayerPrefs.Forget(true);
            Input.Defaults(); Screen.Defaults(); SystemInfo.Defaults();
            OnSceneLoad = null; QuitRequested = false; Exceptions.Clear();
        }

        public static void Frame() { Engine.Step(DefaultDeltaTime); }
        public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }
        public static void Advance(float seconds)
        {
            float step = DefaultDeltaTime * (Time.timeScale > 0 ? Time.timeScale : 1);
            Frames(Mathf.CeilToInt(seconds / step - 1e-4f));
        }

        public static void RegisterPrefab(string path, Object prefab)
        {
            GameObject g = Engine.GameObjectOf(prefab);
            if (g != null && g.transform.parent == null && !g.asset) { g.asset = true; Engine.SyncTree(g); }
            Engine.prefabs[path] = prefab;
        }
        // a GameObject outside the scene (like a prefab asset): its components get no Awake or Update until it is instantiated
        public static GameObject CreatePrefab(string name) { GameObject g = new GameObject(name); g.asset = true; return g; }

        public static void KeyDown(KeyCode key) { Input.held.Add(key); Input.down.Add(key); }
        public static void KeyUp(KeyCode key) { Input.held.Remove(key); Input.up.Add(key); }
        public static void SetAxis(string axisName, float value) { Input.axes[axisName] = value; }
        // forget PlayerPrefs in memory without deleting the file, so the next access reads it back as a new run would
        public static void ReloadPlayerPrefs() { PlayerPrefs.Forget(false); }
    }

    internal static class Engine
    {
        internal class Invocation { public MonoBehaviour owner; public string method; public double at; public float rate; public int frame; }
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
        internal static readonly List<KeyValuePair<string, AsyncOperation>> loads = new List<KeyValuePair<string, AsyncOperation>>();
        internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
        internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        internal static double time, realtime, levelStart;
        internal static bool endPhase;

        internal static List<GameObject> Scene() { return objects.FindAll(g => g.activeInHierarchy); }
        internal static GameObject GameObjectOf(Object o) { return o as GameObject ?? (o is Component ? ((Component)o).go : null); }

        internal static List<Object> FindAll(Type type, bool first)
        {
            List<Object> l = new List<Object>();
            foreach (GameObject g in Scene())
            {
                if (type.IsInstanceOfType(g)) l.Add(g);
                else foreach (Component c in g.comps) if (type.IsInstanceOfType(c)) l.Add(c);
                if (first && l.Count > 0) break;
            }
            return l;
        }

        // ---- life cycle ----
        internal static void Sync(Component c)
        {
            if (c.destroyed || c.go == null) return;
            bool act = c.go.activeInHierarchy;
            if (act && !c.awoken) { c.awoken = true; Call(c, "Awake", null, false, false); if (c.destroyed) return; act = c.go.activeInHierarchy; }
            bool want = act && (!(c is Behaviour) || ((Behaviour)c).on);
            if (want == c.live) return;
            c.live = want;
            Call(c, want ? "OnEnable" : "OnDisable", null, false, false);
            if (!act && c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines();
        }
        internal static void SyncTree(GameObject g)
        {
            foreach (Component c in g.comps.ToArray()) Sync(c);
            foreach (Transform k in g.tr.kids.ToArray()) SyncTree(k.go);
        }

        internal static void Step(float dt)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = dt; realtime += dt;
            Time.deltaTime = dt * Time.timeScale; time += Time.deltaTime;
            // Time.smoothDeltaTime is just the current deltaTime in this stub, unlike Unity, which
            // smooths it over recent frames.
            Time.smoothDeltaTime = Time.deltaTime;
            foreach (KeyValuePair<string, AsyncOperation> l in loads.ToArray()) { loads.Remove(l); Application.Load(l.Key); l.Value.done = true; }
            List<MonoBehaviour> list = Live();
            foreach (MonoBehaviour b in list) if (!b.started && b.live) { b.started = true; Safe(b, "Start"); }
            // No FixedUpdate is ever sent in this stub, unlike Unity, which calls it on its fixed
            // time step alongside Update.
            foreach (MonoBehaviour b in list) if (b.live) Safe(b, "Update");
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.at > time + 1e-6 || i.frame >= Time.frameCount || !invokes.Contains(i)) continue;
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (i.rate > 0) i.at += i.rate; else invokes.Remove(i);
                try { Call(i.owner, i.method, null, false, true); } catch (Exception e) { Report(e); }
            }
            RunCoroutines(false);
            foreach (MonoBehaviour b in Live()) if (b.started) Safe(b, "LateUpdate");
            foreach (MonoBehaviour b in Live()) if (b.started) Safe(b, "OnGUI");
            endPhase = true;
            try { RunCoroutines(true); } finally { endPhase = false; }
            Input.down.Clear(); Input.up.Clear();
            foreach (KeyValuePair<Object, double> d in destroyQueue.ToArray())
                if (d.Value <= time + 1e-6) { destroyQueue.Remove(d); DestroyNow(d.Key); }
        }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> l = new List<MonoBehaviour>();
            foreach (GameObject g in objects) if (g.activeInHierarchy) foreach (Component c in g.comps) if (c.live && c is MonoBehaviour) l.Add((MonoBehaviour)c);
            return l;
        }

        // repeats while a coroutine finishes, so one that waits on it resumes in the same frame
        static void RunCoroutines(bool end)
        {
            for (bool again = true; again; )
            {
                again = false;
                foreach (Coroutine c in coroutines.ToArray())
                {
                    if (c.done || c.owner.destroyed) { c.done = true; coroutines.Remove(c); continue; }
                    if (!c.Ready(end)) continue;
                    try { c.Advance(); } catch (Exception e) { c.done = true; Report(e); }
                    if (c.done) { coroutines.Remove(c); again = true; }
                }
            }
        }

        static void Safe(Component c, string method) { try { Call(c, method, null, false, false); } catch (Exception e) { Report(e); } }
        static void Report(Exception e) { UnityHost.Exceptions.Add(e); Debug.LogError(e); }

        // ---- messages ----
        static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();
        static MethodInfo[] Find(Type t, string name)
        {
            Dictionary<string, MethodInfo[]> d;
            if (!methods.TryGetValue(t, out d)) methods[t] = d = new Dictionary<string, MethodInfo[]>();
            MethodInfo[] r;
            if (d.TryGetValue(name, out r)) return r;
            List<MethodInfo> l = new List<MethodInfo>();
            for (Type b = t; b != null && b != typeof(MonoBehaviour); b = b.BaseType)
                foreach (MethodInfo m in b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition) l.Add(m);
            return d[name] = l.ToArray();
        }

        // calls the named method (0 or 1 parameter, any access) and returns its result; a message (not direct) that returns
        // an IEnumerator runs as a coroutine; a direct call (Invoke, StartCoroutine by name) logs a missing method
        internal static object Call(Component c, string name, object arg, bool hasArg, bool direct)
        {
            MethodInfo[] ms = Find(c.GetType(), name);
            MethodInfo m = null;
            if (hasArg) foreach (MethodInfo x in ms) { ParameterInfo[] p = x.GetParameters(); if (p.Length == 1 && (arg == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(arg))) { m = x; break; } }
            if (m == null) foreach (MethodInfo x in ms) if (x.GetParameters().Length == 0) { m = x; break; }
            if (m == null && ms.Length > 0) m = ms[0];
            if (m == null)
            {
                if (direct) Debug.LogError("Trying to call method " + c.GetType().Name + "." + name + " that does not exist.");
                return null;
            }
            object[] args = null;
            if (m.GetParameters().Length == 1)
            {
                Type pt = m.GetParameters()[0].ParameterType;
                args = new object[] { hasArg && (arg == null || pt.IsInstanceOfType(arg)) ? arg : (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
            }
            object r;
            try { r = m.Invoke(c, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
            if (!direct && r is IEnumerator && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine((IEnumerator)r);
            return r;
        }

        internal static void Send(List<GameObject> targets, string name, object arg, SendMessageOptions options)
        {
            bool found = false;
            foreach (GameObject g in targets)
                foreach (Component c in g.comps.ToArray())
                    if (c is MonoBehaviour && !c.destroyed && Find(c.GetType(), name).Length > 0) { found = true; Call(c, name, arg, arg != null, false); }
            if (!found && options == SendMessageOptions.RequireReceiver && targets.Count > 0)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        // ---- destroy and copy ----
        internal static void DestroyNow(Object o)
        {
            if (o == null) return;
            GameObject g = o as GameObject;
            Component c = o as Component;
            // Destroying a Transform here destroys its whole GameObject, unlike Unity, which
            // refuses to destroy a Transform component and logs an error.
            if (c is Transform) g = c.go;
            if (g != null)
            {
                foreach (Component x in g.comps.ToArray()) Kill(x);
                foreach (Transform k in g.tr.kids.ToArray()) DestroyNow(k.go);
                if (g.tr.par != null) g.tr.par.kids.Remove(g.tr);
                g.destroyed = true; objects.Remove(g);
            }
            else if (c != null) { Kill(c); c.go.comps.Remove(c); }
            else o.destroyed = true;
        }
        static void Kill(Component c)
        {
            if (c.live) { c.live = false; Call(c, "OnDisable", null, false, false); }
            if (c.awoken) Call(c, "OnDestroy", null, false, false);
            c.destroyed = true;
            if (c is MonoBehaviour) { ((MonoBehaviour)c).StopAllCoroutines(); ((MonoBehaviour)c).CancelInvoke(); }
        }

        internal static Object Clone(Object original, bool place, Vector3 pos, Quaternion rot)
        {
            if (ReferenceEquals(original, null)) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original.destroyed) throw new MissingReferenceException("The object of type '" + original.GetType().Name + "' has been destroyed but you are still trying to access it.");
            GameObject src = GameObjectOf(original);
            if (src == null) { Object a = original.CloneAsset(); a.name = original.name + "(Clone)"; return a; }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(src, map);
            foreach (KeyValuePair<Object, Object> p in map) if (p.Key is Component && !(p.Key is Transform)) CopyFields(p.Key, p.Value, map);
            copy.name = src.name + "(Clone)";
            copy.tr.localPosition = place ? pos : src.tr.position;
            copy.tr.localRotation = place ? rot : src.tr.rotation;
            SyncTree(copy);
            return map[original];
        }
        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(src.name);
            g.self = src.self; g.tag = src.tag; g.layer = src.layer;
            g.tr.localPosition = src.tr.localPosition; g.tr.localRotation = src.tr.localRotation; g.tr.localScale = src.tr.localScale;
            map[src] = g; map[src.tr] = g.tr;
            foreach (Component c in src.comps)
            {
                if (c is Transform) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = g; g.comps.Add(n); map[c] = n;
                if (c is Behaviour) ((Behaviour)n).on = ((Behaviour)c).on;
            }
            foreach (Transform k in src.tr.kids) { GameObject kc = CopyTree(k.go, map); kc.tr.par = g.tr; g.tr.kids.Add(kc.tr); }
            return g;
        }
        static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType) || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    f.SetValue(dst, Map(f.GetValue(src), map));
                }
        }
        static object Map(object v, Dictionary<Object, Object> map)
        {
            Object o = v as Object;
            if (!ReferenceEquals(o, null)) { Object r; return map.TryGetValue(o, out r) ? r : o; }
            Array a = v as Array;
            if (a != null) { Array n = (Array)a.Clone(); for (int i = 0; i < n.Length; i++) n.SetValue(Map(a.GetValue(i), map), i); return n; }
            IList l = v as IList;
            if (l != null && v.GetType().IsGenericType)
            {
                IList n = (IList)Activator.CreateInstance(v.GetType());
                foreach (object x in l) n.Add(Map(x, map));
                return n;
            }
            // Instances of classes that are neither Objects, arrays nor generic lists come back as
            // the same reference, so a serializable class field of the clone shares its instance
            // with the original, unlike Unity, whose Instantiate gives the clone its own copy.
            return v;
        }
    }
}
