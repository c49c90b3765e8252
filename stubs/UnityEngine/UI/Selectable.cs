// Stand-in for the Unity engine (UnityEngine.UI.Selectable): state only.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public bool interactable = true;

        /// <summary>
        /// Unity returns the target graphic as an Image, which may be null; this stub finds an
        /// Image or adds one.
        /// </summary>
        public Image image
        {
            get
            {
                Image i = GetComponent<Image>();
                return i != null ? i : gameObject.AddComponent<Image>();
            }
        }
    }
}
