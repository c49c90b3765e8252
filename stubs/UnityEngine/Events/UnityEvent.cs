// Stand-in for the Unity engine (UnityEngine.Events.UnityEvent): runtime listeners, which a copy does not keep.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>
    /// Holds only runtime listeners and no persistent ones set in the inspector, unlike Unity's
    /// UnityEvent, whose Invoke calls those as well.
    /// </summary>
    [Serializable]
    public class UnityEvent
    {
        [NonSerialized] private List<UnityAction> listeners;

        private List<UnityAction> Listeners
        {
            get { return listeners ?? (listeners = new List<UnityAction>()); }
        }

        public void AddListener(UnityAction call)
        {
            Listeners.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            Listeners.Remove(call);
        }

        public void RemoveAllListeners()
        {
            Listeners.Clear();
        }

        public void Invoke()
        {
            foreach (UnityAction call in Listeners.ToArray())
            {
                call();
            }
        }
    }
}
