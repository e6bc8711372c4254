// Stand-in for UnityEngine.GameObject: components, active state, layer, Find.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        /// <summary>The components in the order they were added; the Transform is first.</summary>
        internal readonly List<Component> components = new List<Component>();

        private bool active;

        public int layer { get; set; }

        public string tag { get; set; } = "Untagged";

        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, typeof(Transform), true) { }

        internal GameObject(string name, Type transformType, bool activeSelf)
        {
            this.name = name;
            active = activeSelf;
            transform = (Transform)Attach(transformType);
            Engine.gameObjects.Add(this);
        }

        public bool activeSelf => active;

        /// <summary>
        /// A destroyed object reads as inactive here, whereas Unity throws a
        /// MissingReferenceException when a destroyed GameObject is used.
        /// </summary>
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == active) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) ActivationChanged(!was);
        }

        /// <summary>Sends Awake/OnEnable or OnDisable through this object and the children that follow it.</summary>
        internal void ActivationChanged(bool nowActive)
        {
            foreach (var c in components.ToArray())
            {
                if (c is MonoBehaviour b && !b.destroyed) b.ActivationChanged(nowActive);
            }
            foreach (var child in transform.children.ToArray())
            {
                if (child.gameObject.active) child.gameObject.ActivationChanged(nowActive);
            }
        }

        /// <summary>Creates a component on this object without sending any message.</summary>
        internal Component Attach(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            if (c is Transform t && transform != null)
            {
                // A Transform subtype (such as RectTransform) takes the place of the Transform.
                t.TakeOver(transform);
                components[0] = t;
                transform.destroyed = true;
                transform = t;
                return t;
            }
            components.Add(c);
            if (c is MonoBehaviour b) Engine.behaviours.Add(b);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Adds the component (and those it requires); Awake then OnEnable run when the object is active.</summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(r.requiredType) == null) AddComponent(r.requiredType);
            }
            var c = Attach(type);
            if (c is MonoBehaviour b && activeInHierarchy) b.ActivationChanged(true);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (var c in components)
            {
                if (type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default;
        }

        /// <summary>This object's components, then its children's, depth first.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            CollectInChildren(list, includeInactive);
            return list.ToArray();
        }

        private void CollectInChildren<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            list.AddRange(components.OfType<T>());
            foreach (var child in transform.children)
            {
                child.gameObject.CollectInChildren(list, includeInactive);
            }
        }

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        /// <summary>An active object by name, or by a path such as "UIRoot/CanvasRT" from an object of the first name.</summary>
        public static GameObject Find(string name)
        {
            int slash = name.IndexOf('/');
            string first = slash < 0 ? name : name.Substring(0, slash);
            foreach (var go in Engine.gameObjects)
            {
                if (go.name != first || !go.activeInHierarchy) continue;
                if (slash < 0) return go;
                var found = go.transform.Find(name.Substring(slash + 1));
                if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
            }
            return null;
        }

        internal override void DestroyNow()
        {
            if (activeInHierarchy) ActivationChanged(false);
            transform.AttachTo(null);
            DestroyTree();
        }

        private void DestroyTree()
        {
            foreach (var child in transform.children.ToArray())
            {
                child.gameObject.DestroyTree();
            }
            foreach (var c in components.ToArray())
            {
                c.DestroyComponent(true);
            }
            destroyed = true;
            Engine.gameObjects.Remove(this);
        }
    }
}
