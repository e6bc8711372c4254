// Stand-in for UnityEngine.EventSystems.UIBehaviour: the base of UI components.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }

        protected virtual void OnDestroy() { }
    }
}
