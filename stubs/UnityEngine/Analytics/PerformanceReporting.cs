// Stand-in for the Unity engine (UnityEngine.Analytics.PerformanceReporting): a setting only, nothing is reported.
namespace UnityEngine.Analytics
{
    public static class PerformanceReporting
    {
        public static bool enabled { get; set; }
    }
}
