// Stand-in for the Unity engine (UnityEngine.Events.UnityEvent<T0>): runtime listeners, which a copy does not keep.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>
    /// Holds only runtime listeners and no persistent ones set in the inspector, unlike Unity's
    /// UnityEvent&lt;T0&gt;, whose Invoke calls those as well.
    /// </summary>
    [Serializable]
    public class UnityEvent<T0>
    {
        [NonSerialized] private List<UnityAction<T0>> listeners;

        private List<UnityAction<T0>> Listeners
        {
            get { return listeners ?? (listeners = new List<UnityAction<T0>>()); }
        }

        public void AddListener(UnityAction<T0> call)
        {
            Listeners.Add(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            Listeners.Remove(call);
        }

        public void RemoveAllListeners()
        {
            Listeners.Clear();
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in Listeners.ToArray())
            {
                call(arg0);
            }
        }
    }
}
