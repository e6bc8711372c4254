/*
 * Base for all presentations: it keeps the host component and its RectTransform, and records the
 * host's local position, rotation and scale at construction so that subclasses can restore them.
 */
using UnityEngine;
using XPEngine;
using Object = UnityEngine.Object;

namespace DALLELIA
{
    public abstract class UIPresentation : IUIPresentation
    {
        public RectTransform HostTransfrom { get; private set; }

        protected Component component;

        public Vector3 RawPosition { get; private set; }
        public Quaternion RawRotation { get; private set; }
        public Vector3 RawScale { get; private set; }

        public UIPresentation(Component com)
        {
            component = com;
            // The as cast gives null for a plain Transform and the next line then throws, so the
            // host must be a UI element.
            HostTransfrom = com.transform as RectTransform;
            RawPosition = HostTransfrom.localPosition;
            RawRotation = HostTransfrom.localRotation;
            RawScale = HostTransfrom.localScale;
        }

        public virtual void OnUpdatePresentation()
        {
        }
    }
}
