// Stand-in for the Unity engine (UnityEngine.Networking.DownloadHandler): the received body as text.
namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; } = "";
    }
}
