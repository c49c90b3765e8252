// Stand-in for the Unity engine (UnityEngine.UI.Scrollbar): state only, size kept in 0..1 as Unity does.
using System;

namespace UnityEngine.UI
{
    public class Scrollbar : Selectable
    {
        [SerializeField] private float m_Size = 0.2f;

        public float size
        {
            get { return m_Size; }
            set { m_Size = Math.Clamp(value, 0f, 1f); }
        }
    }
}
