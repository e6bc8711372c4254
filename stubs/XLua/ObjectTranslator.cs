// Stands in for the xLua runtime: moves values between C# and Lua; a C# object is a userdata holding a handle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using KeraLua;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public partial class ObjectTranslator
    {
        // Lua side of the runtime: raising C# errors from Lua code, the per-type metatables and the CS table.
        const string Boot = @"
local ERR, findclass, gc, tostr, eq, log = ...
local function chk(...) if ... == ERR then error((select(2, ...)), 0) end return ... end
local function wrap(f) return function(...) return chk(f(...)) end end
gc, tostr, eq, findclass, log = wrap(gc), wrap(tostr), wrap(eq), wrap(findclass), wrap(log)
function print(...)
  local t = {...}
  for i = 1, select('#', ...) do t[i] = tostring(t[i]) end
  log('LUA: ' .. table.concat(t, '\t'))
end
local function refl(raw)
  local cache = {}
  return function(o, k)
    local v = cache[k]
    if v == nil then local c; v, c = raw(o, k); if c then cache[k] = v end end
    return v
  end
end
local H = {wrap = wrap, pget = function(t, k) return t[k] end, pset = function(t, k, v) t[k] = v end}
local M, G, S = {}, {}, {}
function H.obj(meta, methods, getters, setters, rawidx, rawnew, call, parents)
  local idx = refl(rawidx)
  M[meta], G[meta], S[meta] = methods, getters, setters
  -- the type's own wrapper first, then those of its base types and interfaces
  local function find(T, k)
    local v = T[meta][k]
    for i = 1, #parents do
      if v ~= nil then break end
      v = T[parents[i]][k]
    end
    return v
  end
  meta.__index = function(o, k)
    local v = find(M, k)
    if v == nil then v = rawget(meta, k) end
    if v ~= nil then return v end
    v = find(G, k)
    if v then return v(o) end
    return idx(o, k)
  end
  meta.__newindex = function(o, k, v)
    local s = find(S, k)
    if s then s(o, v) else rawnew(o, k, v) end
  end
  meta.__gc, meta.__tostring, meta.__eq, meta.__call = gc, tostr, eq, call
end
function H.cls(cls, meta, getters, setters, rawidx, rawnew)
  local idx = refl(rawidx)
  meta.__index = function(t, k)
    local g = getters[k]
    if g then return g() end
    return idx(t, k)
  end
  meta.__newindex = function(t, k, v)
    local s = setters[k]
    if s then s(v) else rawnew(t, k, v) end
  end
  setmetatable(cls, meta)
end
function H.searcher(f) table.insert(package.searchers, 2, f) end
function H.preload(name, f) package.preload[name] = f end
local function ns(prefix)
  return setmetatable({}, {__index = function(t, k)
    local name = prefix and prefix .. '.' .. k or k
    local v = findclass(name) or ns(name)
    rawset(t, k, v)
    return v
  end})
end
CS = ns()
return H";

        static readonly IntPtr ErrTag = (IntPtr)0x58E7;
        static readonly KeraLua.LuaFunction dispatch = Dispatch;
        static readonly List<lua_CSFunction> funcs = new List<lua_CSFunction>();
        static readonly Dictionary<lua_CSFunction, int> funcIds = new Dictionary<lua_CSFunction, int>();

        readonly LuaEnv luaEnv;
        readonly int helpersRef, cacheRef;
        readonly List<object> objects = new List<object>();
        readonly Stack<int> freeSlots = new Stack<int>();
        readonly Dictionary<object, int> handles = new Dictionary<object, int>(new SameObject());
        readonly Dictionary<Type, Action<IntPtr>> loaders = new Dictionary<Type, Action<IntPtr>>();
        readonly HashSet<Type> wrapped = new HashSet<Type>();
        readonly Dictionary<Type, Func<int, LuaEnv, LuaBase>> bridges = new Dictionary<Type, Func<int, LuaEnv, LuaBase>>();
        internal readonly Dictionary<Type, int> metas = new Dictionary<Type, int>();
        internal readonly Dictionary<Type, int> classes = new Dictionary<Type, int>();

        internal ObjectTranslator(LuaEnv env, KeraLua.Lua l)
        {
            luaEnv = env;
            ObjectTranslatorPool.Instance.Add(l.Handle, this);
            // Handle -> userdata, weak, so that one object keeps one userdata while Lua holds it.
            l.NewTable();
            l.NewTable();
            l.PushString("__mode");
            l.PushString("v");
            l.RawSet(-3);
            l.SetMetaTable(-2);
            cacheRef = l.Ref(LuaRegistry.Index);

            l.LoadString(Boot, "xlua");
            l.PushLightUserData(ErrTag);
            PushRaw(l, FindClass);
            PushRaw(l, Collect);
            PushRaw(l, ToText);
            PushRaw(l, SameValue);
            PushRaw(l, Log);
            if (l.PCall(6, 1, 0) != LuaStatus.OK)
                throw new InvalidOperationException(l.ToString(-1));
            helpersRef = l.Ref(LuaRegistry.Index);
        }

        /// <summary>Calls a C# function; a negative return (luaL_error) leaves ERR and the message for Lua to raise.</summary>
        static int Dispatch(IntPtr L)
        {
            var l = KeraLua.Lua.FromIntPtr(L);
            int n;
            try
            {
                n = funcs[(int)l.ToInteger(KeraLua.Lua.UpValueIndex(1))](L);
            }
            catch (Exception e)
            {
                n = LuaAPI.luaL_error(L, "c# exception:" + (e.InnerException ?? e));
            }
            if (n >= 0)
                return n;
            l.PushLightUserData(ErrTag);
            l.Insert(-2);
            return 2;
        }

        static void PushRaw(KeraLua.Lua l, lua_CSFunction f)
        {
            if (!funcIds.TryGetValue(f, out int id))
            {
                funcIds[f] = id = funcs.Count;
                funcs.Add(f);
            }
            l.PushInteger(id);
            l.PushCClosure(dispatch, 1);
        }

        /// <summary>Pushes a C# function as a Lua function whose errors are raised as Lua errors.</summary>
        internal void PushFunction(IntPtr L, lua_CSFunction f)
        {
            var l = KeraLua.Lua.FromIntPtr(L);
            PushHelper(l, "wrap");
            PushRaw(l, f);
            l.PCall(1, 1, 0);
        }

        internal void PushHelper(KeraLua.Lua l, string name)
        {
            l.RawGetInteger(LuaRegistry.Index, helpersRef);
            l.PushString(name);
            l.RawGet(-2);
            l.Remove(-2);
        }

        public void DelayWrapLoader(Type type, Action<IntPtr> loader)
        {
            loaders[type] = loader;
            wrapped.Add(type);
        }

        public void AddInterfaceBridgeCreator(Type type, Func<int, LuaEnv, LuaBase> creator) => bridges[type] = creator;

        /// <summary>Runs the type's wrapper registration once, if it has one.</summary>
        void Load(Type type)
        {
            if (loaders.Remove(type, out var loader))
                loader(luaEnv.L);
        }

        internal void PushMeta(IntPtr L, Type type)
        {
            if (!metas.ContainsKey(type))
                Load(type);
            if (!metas.ContainsKey(type))
            {
                Utils.BeginObjectRegister(type, luaEnv.L, this, 0, 0, 0, 0);
                Utils.EndObjectRegister(type, luaEnv.L, this, null, null, null, null, null);
            }
            LuaAPI.lua_getref(L, metas[type]);
        }

        /// <summary>Pushes a list of the metatables of the type's wrapped base types, nearest first, then interfaces.</summary>
        internal void PushParents(IntPtr L, Type type)
        {
            var l = KeraLua.Lua.FromIntPtr(L);
            var ancestors = new List<Type>();
            for (Type t = type.BaseType; t != null; t = t.BaseType)
                ancestors.Add(t);
            ancestors.AddRange(type.GetInterfaces());
            l.NewTable();
            int n = 0;
            foreach (Type t in ancestors)
                if (wrapped.Contains(t))
                {
                    PushMeta(L, t);
                    l.RawSetInteger(-2, ++n);
                }
        }

        internal void PushClass(IntPtr L, Type type)
        {
            if (!classes.ContainsKey(type))
                Load(type);
            if (!classes.ContainsKey(type))
            {
                Utils.BeginClassRegister(type, luaEnv.L, Constructor(type), 0, 0, 0);
                Utils.EndClassRegister(type, luaEnv.L, this);
            }
            LuaAPI.lua_getref(L, classes[type]);
        }

        public void PushAny(IntPtr L, object o) => Push(L, o);

        public void Push(IntPtr L, object o)
        {
            var l = KeraLua.Lua.FromIntPtr(L);
            switch (o)
            {
                case null: l.PushNil(); break;
                case bool b: l.PushBoolean(b); break;
                case string s: LuaAPI.lua_pushstring(L, s); break;
                case byte[] bytes: l.PushBuffer(bytes); break;
                // In this stub a decimal becomes a Lua double, so digits beyond double precision
                // are lost. xLua instead pushes decimal as its own value and keeps it exact.
                case float or double or decimal: l.PushNumber(Convert.ToDouble(o)); break;
                // ulong and char are not in this list, so they fall through to PushObject and
                // reach Lua as userdata. For ulong this differs from xLua, which pushes it as a
                // Lua number.
                case sbyte or byte or short or ushort or int or uint or long: l.PushInteger(Convert.ToInt64(o)); break;
                case LuaBase lb: LuaAPI.lua_getref(L, lb.luaReference); break;
                default: PushObject(L, l, o); break;
            }
        }

        /// <summary>Reference objects and enum values keep one userdata while Lua holds it; structs get a new one.</summary>
        void PushObject(IntPtr L, KeraLua.Lua l, object o)
        {
            bool shared = !o.GetType().IsValueType || o is Enum;
            LuaAPI.lua_getref(L, cacheRef);
            if (shared && handles.TryGetValue(o, out int h))
            {
                if (l.RawGetInteger(-1, h) != LuaType.Nil)
                {
                    l.Remove(-2);
                    return;
                }
                l.Pop(1);
            }
            h = freeSlots.Count > 0 ? freeSlots.Pop() : objects.Count;
            if (h == objects.Count)
                objects.Add(null);
            objects[h] = o;
            if (shared)
                handles[o] = h;
            Marshal.WriteInt32(l.NewUserData(4), h);
            PushMeta(L, o.GetType());
            l.SetMetaTable(-2);
            l.PushCopy(-1);
            l.RawSetInteger(-3, h);
            l.Remove(-2);
        }

        public object FastGetCSObj(IntPtr L, int index)
        {
            var l = KeraLua.Lua.FromIntPtr(L);
            return l.Type(index) == LuaType.UserData ? objects[Marshal.ReadInt32(l.ToUserData(index))] : null;
        }

        /// <summary>Writes a changed struct back into the userdata at index (ref arguments).</summary>
        public void Update(IntPtr L, int index, object o)
        {
            var l = KeraLua.Lua.FromIntPtr(L);
            if (l.Type(index) == LuaType.UserData)
                objects[Marshal.ReadInt32(l.ToUserData(index))] = o;
        }

        public void Get<T>(IntPtr L, int index, out T v)
        {
            object o = GetObject(L, index, typeof(T));
            v = o == null ? default : (T)o;
        }

        public T GetDelegate<T>(IntPtr L, int index) where T : class => (T)GetObject(L, index, typeof(T));

        public bool Assignable<T>(IntPtr L, int index) => Assignable(L, index, typeof(T));

        public bool Assignable(IntPtr L, int index, Type type)
        {
            if (type.IsByRef)
                type = type.GetElementType();
            switch (LuaAPI.lua_type(L, index))
            {
                case LuaTypes.LUA_TNIL:
                case LuaTypes.LUA_TNONE: return !type.IsValueType || Nullable.GetUnderlyingType(type) != null;
                case LuaTypes.LUA_TBOOLEAN: return type == typeof(bool) || type == typeof(object);
                case LuaTypes.LUA_TNUMBER: return type == typeof(object) || type.IsEnum || type == typeof(decimal)
                    || (type.IsPrimitive && type != typeof(bool) && type != typeof(char) && type != typeof(IntPtr));
                case LuaTypes.LUA_TSTRING: return type == typeof(string) || type == typeof(byte[]) || type == typeof(object);
                case LuaTypes.LUA_TUSERDATA: return type.IsInstanceOfType(FastGetCSObj(L, index));
                case LuaTypes.LUA_TFUNCTION: return type.IsAssignableFrom(typeof(LuaFunction)) || typeof(Delegate).IsAssignableFrom(type);
                case LuaTypes.LUA_TTABLE: return type.IsAssignableFrom(typeof(LuaTable)) || bridges.ContainsKey(type) || type.IsArray
                    || (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(List<>) || type.GetGenericTypeDefinition() == typeof(Dictionary<,>)))
                    || (type.IsValueType && !type.IsPrimitive && !type.IsEnum);
            }
            return false;
        }

        /// <summary>The Lua value at index as the given C# type (nil gives null).</summary>
        public object GetObject(IntPtr L, int index, Type type)
        {
            var l = KeraLua.Lua.FromIntPtr(L);
            index = l.AbsIndex(index);
            if (type.IsByRef)
                type = type.GetElementType();
            type = Nullable.GetUnderlyingType(type) ?? type;
            switch (l.Type(index))
            {
                case LuaType.Boolean:
                    return l.ToBoolean(index);
                case LuaType.Number:
                    if (type == typeof(string))
                        return LuaAPI.lua_tostring(L, index);
                    object n = l.IsInteger(index) ? (object)l.ToInteger(index) : l.ToNumber(index);
                    if (type.IsEnum)
                        return Enum.ToObject(type, Convert.ToInt64(n));
                    return type == typeof(object) ? n : Convert.ChangeType(n, type);
                case LuaType.String:
                    return type == typeof(byte[]) ? l.ToBuffer(index, false) : LuaAPI.lua_tostring(L, index);
                case LuaType.UserData:
                    return FastGetCSObj(L, index);
                case LuaType.Function:
                    l.PushCopy(index);
                    var f = new LuaFunction(l.Ref(LuaRegistry.Index), luaEnv);
                    return typeof(Delegate).IsAssignableFrom(type) ? f.ToDelegate(type) : f;
                case LuaType.Table:
                    return FromTable(L, l, index, type);
            }
            return null;
        }

        /// <summary>A table as an interface bridge, LuaTable, list, array, dictionary, or struct by field names.</summary>
        object FromTable(IntPtr L, KeraLua.Lua l, int index, Type type)
        {
            if (bridges.TryGetValue(type, out var create) || type.IsAssignableFrom(typeof(LuaTable)))
            {
                l.PushCopy(index);
                int reference = l.Ref(LuaRegistry.Index);
                return create != null ? create(reference, luaEnv) : new LuaTable(reference, luaEnv);
            }
            Type def = type.IsGenericType ? type.GetGenericTypeDefinition() : null;
            if (type.IsArray || def == typeof(List<>))
            {
                Type item = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(item));
                for (int i = 1; i <= l.RawLen(index); i++)
                {
                    l.RawGetInteger(index, i);
                    list.Add(GetObject(L, -1, item));
                    l.Pop(1);
                }
                if (!type.IsArray)
                    return list;
                var array = Array.CreateInstance(item, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            object o = Activator.CreateInstance(type);
            if (def == typeof(Dictionary<,>))
            {
                Type[] kv = type.GetGenericArguments();
                l.PushNil();
                while (l.Next(index))
                {
                    l.PushCopy(-2);
                    ((IDictionary)o)[GetObject(L, -1, kv[0])] = GetObject(L, -2, kv[1]);
                    l.Pop(2);
                }
                return o;
            }
            foreach (var field in type.GetFields(Inst))
            {
                l.PushString(field.Name);
                if (l.RawGet(index) != LuaType.Nil)
                    field.SetValue(o, GetObject(L, -1, field.FieldType));
                l.Pop(1);
            }
            foreach (var p in type.GetProperties(Inst))
            {
                l.PushString(p.Name);
                if (l.RawGet(index) != LuaType.Nil && p.CanWrite && p.GetIndexParameters().Length == 0)
                    p.SetValue(o, GetObject(L, -1, p.PropertyType));
                l.Pop(1);
            }
            return o;
        }

        int FindClass(IntPtr L)
        {
            string name = LuaAPI.lua_tostring(L, 1);
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = name == null ? null : asm.GetType(name);
                if (type != null)
                {
                    PushClass(L, type);
                    return 1;
                }
            }
            return 0;
        }

        int Collect(IntPtr L)
        {
            var l = KeraLua.Lua.FromIntPtr(L);
            int h = Marshal.ReadInt32(l.ToUserData(1));
            object o = objects[h];
            objects[h] = null;
            freeSlots.Push(h);
            if (o != null && handles.TryGetValue(o, out int current) && current == h)
                handles.Remove(o);
            return 0;
        }

        int ToText(IntPtr L)
        {
            LuaAPI.lua_pushstring(L, FastGetCSObj(L, 1)?.ToString() ?? "null");
            return 1;
        }

        /// <summary>Lua's print, to the engine's log.</summary>
        int Log(IntPtr L)
        {
            UnityEngine.Debug.Log(LuaAPI.lua_tostring(L, 1));
            return 0;
        }

        int SameValue(IntPtr L)
        {
            LuaAPI.lua_pushboolean(L, Equals(FastGetCSObj(L, 1), FastGetCSObj(L, 2)));
            return 1;
        }

        /// <summary>Reference identity, but enum values by value.</summary>
        class SameObject : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b) => a is Enum ? a.Equals(b) : ReferenceEquals(a, b);
            public int GetHashCode(object o) => o is Enum ? o.GetHashCode() : RuntimeHelpers.GetHashCode(o);
        }
    }
}
