// Stand-in for the Unity engine (UnityEngine.UI.Graphic): state only, nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform
        {
            // Throws if the transform is a plain Transform; Unity always gives a Graphic a
            // RectTransform.
            get { return (RectTransform)transform; }
        }
    }
}
