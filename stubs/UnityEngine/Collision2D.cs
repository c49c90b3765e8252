// Stand-in for the Unity engine (UnityEngine.Collision2D): the other collider of a collision message.
namespace UnityEngine
{
    public sealed class Collision2D
    {
        internal Collision2D(Collider2D other)
        {
            collider = other;
        }

        public Collider2D collider { get; }
    }
}
