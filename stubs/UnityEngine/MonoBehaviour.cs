// Stand-in for UnityEngine.MonoBehaviour: messages found by name, and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        private readonly List<Coroutine> coroutines = new List<Coroutine>();

        internal bool awoken;

        internal bool started;

        /// <summary>Starts the routine; it runs to its first yield at once, then after each frame's Update.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // The stub starts the routine even when the object is inactive; Unity refuses to start
            // a coroutine on an inactive GameObject and logs an error.
            var c = new Coroutine(routine);
            coroutines.Add(c);
            c.Step();
            if (c.done) coroutines.Remove(c);
            return c;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine == null) return;
            routine.done = true;
            coroutines.Remove(routine);
        }

        public void StopAllCoroutines()
        {
            foreach (var c in coroutines) c.done = true;
            coroutines.Clear();
        }

        internal void RunCoroutines()
        {
            foreach (var c in coroutines.ToArray())
            {
                if (!c.done && c.lastFrame != Time.frameCount) c.Step();
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal override void EnabledChanged()
        {
            if (awoken && !destroyed && gameObject.activeInHierarchy) Send(enabled ? "OnEnable" : "OnDisable");
        }

        internal void ActivationChanged(bool nowActive)
        {
            if (nowActive)
            {
                if (!awoken)
                {
                    awoken = true;
                    Send("Awake");
                }
                if (enabled && !destroyed && gameObject.activeInHierarchy) Send("OnEnable");
            }
            else
            {
                if (enabled) Send("OnDisable");
                StopAllCoroutines();
            }
        }

        internal override void DestroyComponent(bool withGameObject)
        {
            if (!withGameObject && enabled && awoken && gameObject.activeInHierarchy) Send("OnDisable");
            StopAllCoroutines();
            if (awoken) Send("OnDestroy");
            base.DestroyComponent(withGameObject);
            Engine.behaviours.Remove(this);
        }

        /// <summary>Calls the parameterless method of that name, public or not, declared here or inherited.</summary>
        internal void Send(string message)
        {
            var key = (GetType(), message);
            if (!messages.TryGetValue(key, out var method))
            {
                for (var t = GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                messages[key] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }
}
