// Stand-in for the Unity engine (UnityEngine.Camera): nothing is drawn; screen and world coordinates are the same.
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        /// <summary>
        /// Gives any active camera, unlike Unity, which needs the MainCamera tag.
        /// </summary>
        public static Camera main { get { return FindObjectOfType<Camera>(); } }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }
}
