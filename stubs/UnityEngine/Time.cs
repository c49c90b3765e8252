// Stand-in for the Unity engine (UnityEngine.Time): game time advanced by EngineHost.Step in fixed 1/30 s frames.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { return 1f / 30f; } }

        public static float time { get; internal set; }

        internal static int frameCount;
    }
}
