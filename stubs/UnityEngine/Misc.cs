// Part of the plain stand-in of the Unity engine: Debug, Camera, renderers, materials, colliders, animation, particles, audio, Gizmos, Java bridge types.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public static class Debug
    {
        /// <summary>
        /// Always true here, while Unity reports false in a player build that is not a development
        /// build.
        /// </summary>
        public static bool isDebugBuild { get { return true; } }
        static void Write(string kind, object message) { if (UnityHost.LogToConsole) Console.Out.WriteLine(kind + (message == null ? "Null" : message.ToString())); }
        public static void Log(object message) { Write("", message); }
        /// <summary>
        /// The context object is ignored here; Unity uses it to point at that object in the Editor
        /// console. Output goes to standard output only when UnityHost.LogToConsole is set.
        /// </summary>
        public static void Log(object message, Object context) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogWarning(object message, Object context) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogError(object message, Object context) { Write("Error: ", message); }
        public static void LogException(Exception exception) { Write("Exception: ", exception); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        /// <summary>
        /// Does nothing here, while Unity pauses the Editor.
        /// </summary>
        public static void Break() { }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
        /// <summary>
        /// Only "Default" resolves, to 0, and every other name gives -1, while Unity also resolves
        /// its other built-in layers and any user-defined layer.
        /// </summary>
        public static int NameToLayer(string layerName) { return layerName == "Default" ? 0 : -1; }
    }

    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 1, fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, depth;
        public int cullingMask = -1;
        public Color backgroundColor = Color.black;
        public Rect rect = new Rect(0, 0, 1, 1);
        public static Camera main { get { foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera")) { Camera c = g.GetComponent<Camera>(); if (c != null && c.enabled) return c; } return null; } }
        public static Camera mainCamera { get { return main; } }
        public static Camera current { get { return main; } }
        public static Camera[] allCameras { get { return Array.FindAll(Object.FindObjectsOfType<Camera>(), c => c.enabled); } }
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
        public Rect pixelRect { get { return new Rect(0, 0, Screen.width, Screen.height); } }
        public float aspect { get { return Screen.height == 0 ? 1 : (float)Screen.width / Screen.height; } }
        // a plain orthographic mapping in the camera's own frame: orthographicSize is half the screen height in world units
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = WorldToViewportPoint(p);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, p.z)); }
        /// <summary>
        /// The mapping is always orthographic and ignores the orthographic flag, fieldOfView and
        /// rect, unlike Unity, which projects in perspective when orthographic is false and maps
        /// through the camera's viewport rect.
        /// </summary>
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3(l.x / (2 * orthographicSize * aspect) + 0.5f, l.y / (2 * orthographicSize) + 0.5f, l.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            Vector3 l = new Vector3((p.x - 0.5f) * 2 * orthographicSize * aspect, (p.y - 0.5f) * 2 * orthographicSize, p.z);
            return transform.position + transform.rotation * l;
        }
        public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
        public Vector3 ViewportToScreenPoint(Vector3 p) { return new Vector3(p.x * Screen.width, p.y * Screen.height, p.z); }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader here, while Unity returns null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Shader shader;
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; name = source.name; props = new Dictionary<string, object>(source.props); }
        internal override Object CloneAsset() { return new Material(this); }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        /// <summary>
        /// True only for names already set on this material, while Unity asks whether the shader
        /// declares the property.
        /// </summary>
        public bool HasProperty(string propertyName) { return props.ContainsKey(propertyName); }
        T Get<T>(string n, T def) { object v; return props.TryGetValue(n, out v) && v is T ? (T)v : def; }
        public void SetFloat(string propertyName, float value) { props[propertyName] = value; }
        public float GetFloat(string propertyName) { return Get(propertyName, 0f); }
        public void SetColor(string propertyName, Color value) { props[propertyName] = value; }
        public Color GetColor(string propertyName) { return Get(propertyName, Color.white); }
        public void SetTexture(string propertyName, Texture value) { props[propertyName] = value; }
        public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
        public void SetVector(string propertyName, Vector4 value) { props[propertyName] = value; }
        public Vector4 GetVector(string propertyName) { return Get(propertyName, Vector4.zero); }
    }

    public class Renderer : Behaviour
    {
        [SerializeField] Material mat;
        public bool castShadows, receiveShadows;
        public int sortingOrder;
        public Material sharedMaterial { get { return mat; } set { mat = value; } }
        /// <summary>
        /// Hands back the same object as sharedMaterial, while Unity's material getter gives this
        /// renderer its own copy of the shared material.
        /// </summary>
        public Material material { get { return mat ?? (mat = new Material((Shader)null)); } set { mat = value; } }
        /// <summary>
        /// Only one material is held, and setting an array keeps just its first entry, unlike
        /// Unity, which keeps one material per submesh.
        /// </summary>
        public Material[] materials { get { return new[] { material }; } set { mat = value != null && value.Length > 0 ? value[0] : null; } }
        public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
        /// <summary>
        /// Depends only on enabled and being active, while Unity reports whether any camera
        /// actually renders the object.
        /// </summary>
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { public Transform[] bones = new Transform[0]; }

    public class Collider : Behaviour
    {
        public bool isTrigger;
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); } }
    }
    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public override Bounds bounds
        {
            get { Vector3 s = transform.lossyScale; float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)); return new Bounds(transform.TransformPoint(center), Vector3.one * (2 * r)); }
        }
    }

    public class AnimationClip : Object
    {
        public float length = 1, frameRate = 30;
        public WrapMode wrapMode;
    }
    public class AnimationState
    {
        public string name;
        public AnimationClip clip;
        public float speed = 1, time, weight = 1;
        public bool enabled;
        public WrapMode wrapMode;
        public float length { get { return clip == null ? 0 : clip.length; } }
        public float normalizedTime { get { return length == 0 ? 0 : time / length; } set { time = value * length; } }
    }
    public class Animation : Behaviour, IEnumerable
    {
        public AnimationClip clip;
        public bool playAutomatically = true;
        public WrapMode wrapMode;
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        AnimationState playing;
        double t0;
        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!states.TryGetValue(name, out s))
                    states[name] = s = new AnimationState { name = name, clip = clip != null && clip.name == name ? clip : new AnimationClip { name = name } };
                return s;
            }
        }
        public void AddClip(AnimationClip c, string newName) { states[newName] = new AnimationState { name = newName, clip = c }; }
        // a clip plays for length / speed seconds of game time unless it loops
        public bool isPlaying { get { return IsPlaying(playing == null ? null : playing.name); } }
        public bool IsPlaying(string name)
        {
            if (playing == null || playing.name != name) return false;
            WrapMode w = playing.wrapMode != WrapMode.Default ? playing.wrapMode : wrapMode;
            return w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever || (Engine.time - t0) * Mathf.Abs(playing.speed) < playing.length;
        }
        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        /// <summary>
        /// Any name is accepted and a state is created for it, so this always returns true and
        /// ignores mode; Unity returns false when there is no such clip.
        /// </summary>
        public bool Play(string animation, PlayMode mode)
        {
            playing = this[animation]; playing.enabled = true; t0 = Engine.time - playing.time / Mathf.Max(Mathf.Abs(playing.speed), 1e-6f);
            return true;
        }
        /// <summary>
        /// Switches at once with no blending, unlike Unity's timed cross-fade.
        /// </summary>
        public void CrossFade(string animation) { Play(animation); }
        public void Stop() { if (playing != null) playing.enabled = false; playing = null; }
        public void Stop(string name) { if (playing != null && playing.name == name) Stop(); }
        public void Rewind() { foreach (AnimationState s in states.Values) s.time = 0; if (playing != null) t0 = Engine.time; }
        public void Rewind(string name) { this[name].time = 0; if (playing != null && playing.name == name) t0 = Engine.time; }
        public void Sample() { }
        public IEnumerator GetEnumerator() { return states.Values.GetEnumerator(); }
    }

    public class ParticleSystem : Component
    {
        [SerializeField] bool playing;
        public float startLifetime = 5, duration = 5, startSpeed = 5, startSize = 1, emissionRate = 10, playbackSpeed = 1, time;
        public Color startColor = Color.white;
        public bool loop = true, playOnAwake = true, enableEmission = true;
        /// <summary>
        /// Always 0, since no particles are simulated here.
        /// </summary>
        public int particleCount { get { return 0; } }
        public bool isPlaying { get { return playing; } }
        public bool isStopped { get { return !playing; } }
        public void Play() { playing = true; }
        public void Play(bool withChildren) { playing = true; }
        public void Stop() { playing = false; }
        public void Stop(bool withChildren) { playing = false; }
        /// <summary>
        /// Pausing clears the playing flag, so isStopped reads true while paused, whereas Unity
        /// keeps a paused system out of the stopped state.
        /// </summary>
        public void Pause() { playing = false; }
        public void Clear() { time = 0; }
        public void Clear(bool withChildren) { time = 0; }
    }

    public class AudioSource : Behaviour
    {
        [SerializeField] bool playing;
        public AudioClip clip;
        public float volume = 1, pitch = 1, time, minDistance = 1, maxDistance = 500;
        public bool loop, mute, playOnAwake = true;
        public int priority = 128;
        /// <summary>
        /// Stays true until Stop or Pause even after a non-looping clip would end, while Unity
        /// clears it when playback finishes.
        /// </summary>
        public bool isPlaying { get { return playing; } }
        public void Play() { playing = true; }
        public void Play(ulong delay) { playing = true; }
        public void Stop() { playing = false; time = 0; }
        public void Pause() { playing = false; }
        /// <summary>
        /// Plays nothing here, while Unity plays the clip once alongside the source's current clip.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }
    public class AudioListener : Behaviour
    {
        public static float volume = 1;
        public static bool pause;
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = Color.gray;
        public Rect pixelInset;
    }

    public static class Gizmos
    {
        public static Color color = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    // No Java VM here: the bridge objects exist, calls do nothing and return defaults.
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) { return default(T); }
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
        public T Get<T>(string fieldName) { return default(T); }
        public T GetStatic<T>(string fieldName) { return default(T); }
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }
}
