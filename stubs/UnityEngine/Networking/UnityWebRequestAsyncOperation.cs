// Stand-in for the Unity engine (UnityEngine.Networking.UnityWebRequestAsyncOperation): done when the request has ended.
namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }
}
