// Stand-in for UnityEngine.Behaviour: a component that can be enabled and disabled.
namespace UnityEngine
{
    /// <summary>
    /// Holds an enabled flag and calls EnabledChanged only when it changes.
    /// </summary>
    public class Behaviour : Component
    {
        [SerializeField] private bool enabledState = true;

        public bool enabled
        {
            get => enabledState;
            set
            {
                if (enabledState == value) return;
                enabledState = value;
                EnabledChanged();
            }
        }

        public bool isActiveAndEnabled => enabledState && !destroyed && gameObject.activeInHierarchy;

        internal virtual void EnabledChanged() { }
    }
}
