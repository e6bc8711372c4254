// Stand-in for UnityEngine.Object: name, null once destroyed, Instantiate, Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>Set when the object is destroyed; it then compares equal to null.</summary>
        internal bool destroyed;

        public virtual string name { get; set; } = "";

        public static implicit operator bool(Object o) => !IsNull(o);

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;

        public override int GetHashCode() => base.GetHashCode();

        public override string ToString() => name + " (" + GetType().FullName + ")";

        private static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        /// <summary>Destroys at the end of the current frame.</summary>
        public static void Destroy(Object obj) => Destroy(obj, 0f);

        /// <summary>Destroys once the delay in scaled seconds has passed, at the end of that frame.</summary>
        public static void Destroy(Object obj, float t)
        {
            if (!IsNull(obj)) Engine.ScheduleDestroy(obj, Time.time + t);
        }

        public static void DestroyImmediate(Object obj) => DestroyImmediate(obj, false);

        /// <summary>
        /// The stub ignores allowDestroyingAssets; Unity refuses to destroy an asset unless it is
        /// true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (!IsNull(obj)) obj.DestroyNow();
        }

        /// <summary>No scene is ever loaded in the stand-in, so nothing is unloaded.</summary>
        public static void DontDestroyOnLoad(Object target) { }

        internal virtual void DestroyNow() => destroyed = true;

        /// <summary>A shallow copy; GameObjects and components clone their hierarchy instead.</summary>
        internal virtual Object CloneObject() => (Object)MemberwiseClone();

        /// <summary>
        /// Clones the object. A GameObject or component clones its whole hierarchy; references between
        /// objects of that hierarchy in the serialized fields of the clones point to the clones.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is Component c)
            {
                var map = new Dictionary<Object, Object>();
                CloneHierarchy(c.gameObject, map);
                return (T)map[c];
            }
            if (original is GameObject go)
            {
                return (T)(Object)CloneHierarchy(go, new Dictionary<Object, Object>());
            }
            var copy = original.CloneObject();
            copy.destroyed = false;
            copy.name = original.name + "(Clone)";
            return (T)copy;
        }

        private static GameObject CloneHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            var root = CloneTree(source, null, map);
            root.name = source.name + "(Clone)";
            foreach (var pair in map)
            {
                if (pair.Key is Component from) CopyFields(from, pair.Value, from.GetType(), map);
            }
            if (source.transform.parent != null)
            {
                // A clone of a child keeps the original's place in the world.
                root.transform.position = source.transform.position;
                root.transform.rotation = source.transform.rotation;
            }
            if (root.activeInHierarchy) root.ActivationChanged(true);
            return root;
        }

        private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, source.transform.GetType(), source.activeSelf);
            go.layer = source.layer;
            go.tag = source.tag;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.AttachTo(parent);
            foreach (var comp in source.components)
            {
                if (comp is Transform) continue;
                map[comp] = go.Attach(comp.GetType());
            }
            for (int i = 0; i < source.transform.childCount; i++)
            {
                CloneTree(source.transform.GetChild(i).gameObject, go.transform, map);
            }
            return go;
        }

        /// <summary>Copies the fields Unity serializes: public or [SerializeField], not [NonSerialized].</summary>
        private static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
        {
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
                    if (!IsSerializable(f.FieldType)) continue;
                    f.SetValue(to, CloneValue(f.GetValue(from), map));
                }
            }
        }

        private static bool IsSerializable(Type t)
        {
            if (t.IsArray) return IsSerializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || (t.Assembly == typeof(Object).Assembly && (t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false)));
        }

        private static object CloneValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var clone) ? clone : o;
                case string _: return value;
                case Array a:
                    var array = (Array)a.Clone();
                    for (int i = 0; i < array.Length; i++) array.SetValue(CloneValue(a.GetValue(i), map), i);
                    return array;
                case IList list:
                    var copy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list) copy.Add(CloneValue(item, map));
                    return copy;
            }
            var type = value.GetType();
            if (type.IsPrimitive || type.IsEnum) return value;
            var result = type.IsValueType ? value : Activator.CreateInstance(type, true);
            CopyFields(value, result, type, map);
            return result;
        }
    }
}
