// Stand-in for the Unity engine (UnityEngine.AndroidJavaRunnable).
namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();
}
