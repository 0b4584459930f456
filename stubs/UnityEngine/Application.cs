// Part of the plain stand-in of the Unity engine: Application (scene loading through UnityHost.OnSceneLoad), Screen, SystemInfo, Input.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum DeviceType { Unknown, Handheld, Console, Desktop }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static int loadedLevel { get; internal set; }
        public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
        public static bool isEditor { get { return platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor; } }
        public static bool isPlaying { get { return true; } }
        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
        public static bool isLoadingLevel { get { return Engine.loads.Count > 0; } }
        public static int targetFrameRate = -1;
        public static bool runInBackground;
        /// <summary>
        /// Both paths give the program's own folder, while Unity gives separate folders: a writable
        /// per-app folder and the player's data folder.
        /// </summary>
        public static string persistentDataPath { get { return AppContext.BaseDirectory; } }
        public static string dataPath { get { return AppContext.BaseDirectory; } }
        public static string streamingAssetsPath { get { return System.IO.Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

        public static void LoadLevel(string name) { Load(name); }
        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            Engine.loads.Add(new KeyValuePair<string, AsyncOperation>(name, op));
            return op;
        }
        internal static void Load(string name)
        {
            foreach (GameObject g in Engine.objects.ToArray()) if (!g.destroyed && g.tr.par == null && !g.keep && !g.asset) Engine.DestroyNow(g);
            loadedLevelName = name; loadedLevel++;
            Engine.levelStart = Engine.time;
            if (UnityHost.OnSceneLoad != null) UnityHost.OnSceneLoad(name);
        }
        public static void Quit()
        {
            // This only sends OnApplicationQuit and sets a flag for the host; Unity ends the
            // player itself and ignores Quit in the editor.
            foreach (GameObject g in Engine.Scene()) g.SendMessage("OnApplicationQuit", SendMessageOptions.DontRequireReceiver);
            UnityHost.QuitRequested = true;
        }
    }

    public static class Screen
    {
        public static int width, height, sleepTimeout;
        public static float dpi;
        public static bool fullScreen;
        /// <summary>
        /// These are fixed screen values, while Unity reports the real display; SetResolution here
        /// also takes effect at once rather than after the frame.
        /// </summary>
        internal static void Defaults() { width = 640; height = 960; dpi = 160; sleepTimeout = SleepTimeout.SystemSetting; }
        static Screen() { Defaults(); }
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    public static class SystemInfo
    {
        public static string deviceModel, operatingSystem, processorType, graphicsDeviceName, graphicsDeviceVendor, graphicsDeviceVersion, deviceUniqueIdentifier, deviceName;
        public static int processorCount, systemMemorySize, graphicsMemorySize, graphicsDeviceID, graphicsDeviceVendorID, graphicsShaderLevel, graphicsPixelFillrate, supportedRenderTargetCount;
        public static bool supportsShadows, supportsRenderTextures, supportsImageEffects, supportsAccelerometer, supportsGyroscope, supportsLocationService, supportsVibration;
        public static DeviceType deviceType;
        static SystemInfo() { Defaults(); }
        internal static void Defaults()
        {
            deviceModel = "Stand-in PC"; operatingSystem = "Stand-in OS"; processorType = "Stand-in CPU"; processorCount = 4; systemMemorySize = 4096;
            graphicsDeviceName = "Stand-in GPU"; graphicsDeviceVendor = "Stand-in"; graphicsDeviceVersion = "None"; graphicsMemorySize = 512;
            graphicsDeviceID = graphicsDeviceVendorID = 0; graphicsShaderLevel = 30; graphicsPixelFillrate = -1; supportedRenderTargetCount = 1;
            supportsShadows = supportsRenderTextures = supportsImageEffects = true;
            supportsAccelerometer = supportsGyroscope = supportsLocationService = supportsVibration = false;
            deviceUniqueIdentifier = "00000000000000000000000000000000"; deviceName = "stand-in"; deviceType = DeviceType.Desktop;
        }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition { get; set; }
        public static Vector3 acceleration { get; set; }
        public static bool multiTouchEnabled { get; set; }
        /// <summary>
        /// No touches and no typed text ever arrive here; keys and axes come only from the internal
        /// sets above.
        /// </summary>
        public static int touchCount { get { return 0; } }
        public static string inputString { get { return ""; } }
        public static bool anyKey { get { return held.Count > 0; } }
        public static bool anyKeyDown { get { return down.Count > 0; } }
        internal static void Defaults() { held.Clear(); down.Clear(); up.Clear(); axes.Clear(); mousePosition = Vector3.zero; acceleration = Vector3.zero; }
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
        /// <summary>
        /// An axis that is not set reads 0 here, while Unity throws an ArgumentException for a name
        /// missing from the Input Manager.
        /// </summary>
        public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }
        public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
        public static bool GetButton(string buttonName) { return GetAxis(buttonName) != 0; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Delete = 127,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        KeypadEnter = 271, UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt, Menu = 319,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
    }
}
