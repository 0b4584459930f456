// Part of the plain stand-in of the Unity engine: Time on the stand-in's clock (UnityHost steps it).
namespace UnityEngine
{
    /// <summary>
    /// Times read Engine's clocks; deltas and frame count are set only inside the stub engine.
    /// </summary>
    public static class Time
    {
        static float scale = 1;
        public static float deltaTime { get; internal set; }
        public static float smoothDeltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static float maximumDeltaTime = 0.33f;
        public static int frameCount { get; internal set; }
        public static float time { get { return (float)Engine.time; } }
        public static float unscaledTime { get { return (float)Engine.realtime; } }
        public static float realtimeSinceStartup { get { return (float)Engine.realtime; } }
        public static float timeSinceLevelLoad { get { return (float)(Engine.time - Engine.levelStart); } }
        public static float timeScale { get { return scale; } set { scale = value < 0 ? 0 : value; } }
    }
}
