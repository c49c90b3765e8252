// Stand-in for the Unity engine (UnityEngine.BoxCollider2D): a box of the given size.
namespace UnityEngine
{
    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override Vector2 Size { get { return size; } }
    }
}
