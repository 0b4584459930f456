// Part of the plain stand-in of the Unity engine: Resources (data files under Resources/, registered prefabs, blank placeholders) and assets.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Load tries prefabs registered with Engine, then a cache keyed by path and type, then a file
    /// under Resources read as a TextAsset; where all miss it makes a blank placeholder, unlike
    /// Unity, which returns null.
    /// </summary>
    public static class Resources
    {
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type systemTypeInstance)
        {
            Type type = systemTypeInstance ?? typeof(Object);
            Object o;
            if (Engine.prefabs.TryGetValue(path, out o)) return Fit(o, type);
            string key = path + "|" + type.FullName;
            if (Engine.loaded.TryGetValue(key, out o)) return o;
            o = Fit(File(path), type);
            if (o == null && type != typeof(TextAsset) && !typeof(Component).IsAssignableFrom(type))
            {
                string last = path.Substring(path.LastIndexOf('/') + 1), p = path.ToLowerInvariant();
                if (type == typeof(Object))
                    type = p.Contains("img") || p.Contains("image") || p.Contains("texture") ? typeof(Texture2D) : p.Contains("bgm") || p.Contains("music") ? typeof(AudioClip) : typeof(GameObject);
                if (type == typeof(GameObject)) o = UnityHost.CreatePrefab(last);
                else if (!type.IsAbstract) { o = (Object)Activator.CreateInstance(type, true); o.name = last; }
            }
            if (o != null) Engine.loaded[key] = o;
            return o;
        }
        static Object Fit(Object o, Type type)
        {
            if (o == null || type.IsInstanceOfType(o)) return o;
            GameObject g = o as GameObject;
            return g != null && typeof(Component).IsAssignableFrom(type) ? g.GetComponent(type) : null;
        }
        static TextAsset File(string path)
        {
            string full = Path.Combine(AppContext.BaseDirectory, "Resources", path.Replace('/', Path.DirectorySeparatorChar));
            string dir = Path.GetDirectoryName(full), name = Path.GetFileName(full);
            if (!Directory.Exists(dir)) return null;
            foreach (string f in Directory.GetFiles(dir, name + ".*"))
                if (Path.GetFileNameWithoutExtension(f) == name && !f.EndsWith(".meta"))
                    return new TextAsset(System.IO.File.ReadAllBytes(f)) { name = name };
            return null;
        }
        /// <summary>
        /// Always empty here, unlike Unity, which returns every asset under the path.
        /// </summary>
        public static Object[] LoadAll(string path) { return new Object[0]; }
        public static void UnloadAsset(Object asset) { }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { done = true }; }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this(new byte[0]) { }
        internal TextAsset(byte[] data) { this.data = data; }
        public string text { get { return new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF'); } }
        public byte[] bytes { get { return data; } }
        public override string ToString() { return text; }
    }

    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp }
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture : Object
    {
        public int width, height, anisoLevel;
        public FilterMode filterMode = FilterMode.Bilinear;
        public TextureWrapMode wrapMode;
    }

    public class Texture2D : Texture
    {
        Color[] pixels;
        public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
        internal Texture2D() : this(0, 0) { }
        public Color GetPixel(int x, int y) { return pixels.Length == 0 ? Color.clear : pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
        /// <summary>
        /// Only checks that data is not empty: nothing is decoded and size and pixels stay as they
        /// were, unlike Unity.
        /// </summary>
        public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
        public void Apply() { }
    }

    public class AudioClip : Object
    {
        public float length;
        public int samples, channels = 1, frequency = 44100;
    }
}
