// Stand-in for the Unity engine (UnityEngine.Screen): a fixed 1080x1920 portrait screen.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get { return 1080; } }
    }
}
