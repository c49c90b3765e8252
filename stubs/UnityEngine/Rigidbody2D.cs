// Stand-in for the Unity engine (UnityEngine.Rigidbody2D): marks an object whose colliders send trigger and collision messages.
namespace UnityEngine
{
    public sealed class Rigidbody2D : Component
    {
    }
}
