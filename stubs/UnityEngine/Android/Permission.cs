// Stand-in for the Unity engine (UnityEngine.Android.Permission): no Android device here, nothing to ask.
namespace UnityEngine.Android
{
    public struct Permission
    {
        public static void RequestUserPermission(string permission)
        {
        }
    }
}
