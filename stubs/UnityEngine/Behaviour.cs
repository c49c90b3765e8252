// Stand-in for the Unity engine (UnityEngine.Behaviour): a component that can be enabled; runs Awake/OnEnable/OnDisable as Unity does.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool enabledFlag = true;
        internal bool awoken;
        internal bool onEnableCalled;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                enabledFlag = value;
                Refresh();
            }
        }

        /// <summary>
        /// Internal here, while Unity's isActiveAndEnabled is public.
        /// </summary>
        internal bool isActiveAndEnabled { get { return enabledFlag && owner.IsLive && owner.activeInHierarchy; } }

        // Brings the lifecycle calls in line with the current active/enabled state.
        internal void Refresh()
        {
            // While the host holds calls back, nothing runs here, whereas Unity calls Awake at
            // once on AddComponent.
            if (destroyed || EngineHost.suspend > 0)
            {
                return;
            }
            if (!owner.IsLive || !owner.activeInHierarchy)
            {
                if (this is MonoBehaviour m)
                {
                    EngineHost.StopCoroutines(m);
                }
                if (onEnableCalled)
                {
                    onEnableCalled = false;
                    Messages.Send(this, "OnDisable");
                }
                return;
            }
            if (!awoken)
            {
                awoken = true;
                Messages.Send(this, "Awake");
                if (destroyed || !owner.activeInHierarchy)
                {
                    return;
                }
            }
            if (enabledFlag && !onEnableCalled)
            {
                onEnableCalled = true;
                Messages.Send(this, "OnEnable");
            }
            else if (!enabledFlag && onEnableCalled)
            {
                onEnableCalled = false;
                Messages.Send(this, "OnDisable");
            }
        }
    }
}
