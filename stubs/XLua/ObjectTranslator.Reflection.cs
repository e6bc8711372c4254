// Stands in for the xLua runtime: the reflection path for C# types that have no generated wrapper.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public partial class ObjectTranslator
    {
        const BindingFlags Inst = BindingFlags.Public | BindingFlags.Instance;
        const BindingFlags Stat = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;

        readonly Dictionary<(Type, string, bool), lua_CSFunction> members = new Dictionary<(Type, string, bool), lua_CSFunction>();

        internal int DelegateCall(IntPtr L)
        {
            var d = (Delegate)FastGetCSObj(L, 1);
            return Invoke(L, new MethodBase[] { d.GetType().GetMethod("Invoke") }, 2, d, d.GetType().FullName);
        }

        internal lua_CSFunction Constructor(Type type) => L => type.IsValueType && LuaAPI.lua_gettop(L) == 1
            ? Pushed(L, Activator.CreateInstance(type))
            : Invoke(L, type.GetConstructors(), 2, null, type.FullName + " constructor");

        int Pushed(IntPtr L, object o)
        {
            Push(L, o);
            return 1;
        }

        /// <summary>__index of the reflection path: (object or class, key) -> value, or a method and true (cacheable).</summary>
        internal lua_CSFunction IndexFunc(Type type, bool isStatic) => Member(type, "__index", isStatic, L =>
        {
            string key = LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING ? LuaAPI.lua_tostring(L, 2) : null;
            object target = isStatic ? null : FastGetCSObj(L, 1);
            BindingFlags flags = isStatic ? Stat : Inst;
            if (key == null)
                return 0;
            if (type.GetMember(key, MemberTypes.Method, flags).Length > 0)
            {
                MethodBase[] methods = type.GetMethods(flags).Where(m => m.Name == key && !m.IsGenericMethodDefinition).ToArray();
                PushFunction(L, Member(type, key, isStatic, L2 => Invoke(L2, methods, isStatic ? 1 : 2, isStatic ? null : FastGetCSObj(L2, 1), type.FullName + "." + key)));
                LuaAPI.lua_pushboolean(L, true);
                return 2;
            }
            PropertyInfo p = Property(type, key, flags);
            if (p != null && p.CanRead)
                return Pushed(L, p.GetValue(target));
            FieldInfo f = type.GetField(key, flags);
            if (f != null)
                return Pushed(L, f.GetValue(target));
            // Events are never looked up, so reading one gives nil, unlike xLua, whose reflection
            // path returns a wrapper for adding and removing handlers.
            Type nested = isStatic ? type.GetNestedType(key) : null;
            if (nested == null)
                return 0;
            PushClass(L, nested);
            LuaAPI.lua_pushboolean(L, true);
            return 2;
        });

        /// <summary>__newindex of the reflection path: sets a public property or field.</summary>
        internal lua_CSFunction NewIndexFunc(Type type, bool isStatic) => Member(type, "__newindex", isStatic, L =>
        {
            string key = LuaAPI.lua_tostring(L, 2);
            object target = isStatic ? null : FastGetCSObj(L, 1);
            BindingFlags flags = isStatic ? Stat : Inst;
            PropertyInfo p = key == null ? null : Property(type, key, flags);
            FieldInfo f = key == null ? null : type.GetField(key, flags);
            if (p != null && p.CanWrite)
                p.SetValue(target, GetObject(L, 3, p.PropertyType));
            else if (f != null && !f.IsInitOnly && !f.IsLiteral)
                f.SetValue(target, GetObject(L, 3, f.FieldType));
            else
                return LuaAPI.luaL_error(L, "no writable member " + key + " in " + type.FullName);
            return 0;
        });

        lua_CSFunction Member(Type type, string name, bool isStatic, lua_CSFunction make)
        {
            if (!members.TryGetValue((type, name, isStatic), out var f))
                members[(type, name, isStatic)] = f = make;
            return f;
        }

        static PropertyInfo Property(Type type, string name, BindingFlags flags) =>
            type.GetProperties(flags).FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0);

        /// <summary>Calls the first overload whose parameters take the Lua arguments from index first on.</summary>
        int Invoke(IntPtr L, MethodBase[] methods, int first, object target, string name)
        {
            int count = LuaAPI.lua_gettop(L) - first + 1;
            foreach (var m in methods)
            {
                ParameterInfo[] ps = m.GetParameters();
                // A params array takes the arguments left after the fixed ones.
                Type rest = ps.Length > 0 && ps[^1].IsDefined(typeof(ParamArrayAttribute)) ? ps[^1].ParameterType.GetElementType() : null;
                int fixedCount = rest == null ? ps.Length : ps.Length - 1;
                if ((rest == null && count > ps.Length) || count < ps.Take(fixedCount).Count(p => !p.IsOptional)
                    || Enumerable.Range(0, count).Any(i => !Assignable(L, first + i, i < fixedCount ? ps[i].ParameterType : rest)))
                    continue;
                var args = new object[ps.Length];
                for (int i = 0; i < fixedCount; i++)
                    args[i] = i < count ? GetObject(L, first + i, ps[i].ParameterType) : ps[i].DefaultValue;
                if (rest != null)
                {
                    var values = Array.CreateInstance(rest, Math.Max(0, count - fixedCount));
                    for (int i = 0; i < values.Length; i++) values.SetValue(GetObject(L, first + fixedCount + i, rest), i);
                    args[fixedCount] = values;
                }
                object result = m is ConstructorInfo c ? c.Invoke(args) : m.Invoke(target, args);
                // Out and ref arguments are not handed back, unlike xLua, which returns them to
                // Lua as further results after the return value.
                return m is MethodInfo mi && mi.ReturnType == typeof(void) ? 0 : Pushed(L, result);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to " + name);
        }
    }
}
