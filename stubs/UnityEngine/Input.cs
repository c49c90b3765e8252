// Stand-in for the Unity engine (UnityEngine.Input): the mouse as the host sets it; Input.Click is host-side, not Unity API.
namespace UnityEngine
{
    public static class Input
    {
        private static bool clickPending;
        private static bool down;

        public static Vector3 mousePosition { get; private set; }

        // Host side: the next frame sees button 0 pressed down (GetMouseButtonDown/GetMouseButton) at that position.
        public static void Click(Vector3 screenPosition)
        {
            mousePosition = screenPosition;
            clickPending = true;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && down;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && down;
        }

        internal static void BeginFrame()
        {
            down = clickPending;
            clickPending = false;
        }

        internal static void EndFrame()
        {
            down = false;
        }
    }
}
