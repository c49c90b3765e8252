// Stand-in for the Unity engine (UnityEngine.Video.VideoPlayer): no video is played.
namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
    }
}
