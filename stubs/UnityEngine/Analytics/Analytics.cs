// Stand-in for the Unity engine (UnityEngine.Analytics.Analytics): settings only, nothing is collected.
namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static bool enabled { get; set; }
        public static bool deviceStatsEnabled { get; set; }
        public static bool initializeOnStartup { get; set; }
        public static bool limitUserTracking { get; set; }
    }
}
