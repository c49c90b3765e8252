// Stand-in for the Unity engine (UnityEngine.AndroidJavaClass): no Android device here, calls do nothing.
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }
    }
}
