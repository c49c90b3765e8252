// Stand-in for the Unity engine (UnityEngine.RectOffset): layout padding values.
using System;

namespace UnityEngine
{
    [Serializable]
    public class RectOffset
    {
        public int top;
        public int bottom;
    }
}
