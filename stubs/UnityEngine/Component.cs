// Stand-in for UnityEngine.Component: a part of a GameObject.
namespace UnityEngine
{
    /// <summary>
    /// Forwards lookups and the name to its GameObject; destroying it removes it from the object's
    /// list, except a Transform, which logs an error.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool TryGetComponent<T>(out T component) => gameObject.TryGetComponent(out component);

        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);

        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

        internal override void DestroyNow()
        {
            if (this is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed: " + name);
                return;
            }
            DestroyComponent(false);
        }

        /// <summary>Removes the component; withGameObject is set when its whole GameObject goes.</summary>
        internal virtual void DestroyComponent(bool withGameObject)
        {
            destroyed = true;
            gameObject.components.Remove(this);
        }
    }
}
