// Stands in for the xLua runtime: the registration calls of the generated wrappers (one metatable per type).
using System;
using KeraLua;
using XLua.LuaDLL;

namespace XLua
{
    public static class Utils
    {
        // Slots, among the four tables that Begin*Register leaves on the stack, that the wrappers fill.
        public const int METHOD_IDX = -3;
        public const int GETTER_IDX = -2;
        public const int SETTER_IDX = -1;
        public const int CLS_IDX = -4;
        public const int CLS_GETTER_IDX = -2;
        public const int CLS_SETTER_IDX = -1;

        /// <summary>Pushes the instance tables: metatable, methods, getters, setters.</summary>
        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count,
            int getter_count, int setter_count, int type_id = -1)
        {
            var l = KeraLua.Lua.FromIntPtr(L);
            for (int i = 0; i < 4; i++)
                l.NewTable();
        }

        /// <summary>
        /// Lookups go methods, metatable, getters (the type's, then those of its wrapped base types
        /// and interfaces), then the reflection path of the type; the metatable becomes the type's.
        /// Indexer arguments are unused (the wrappers pass null).
        /// </summary>
        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, lua_CSFunction csIndexer,
            lua_CSFunction csNewIndexer, Type base_type, lua_CSFunction arrayIndexer, lua_CSFunction arrayNewIndexer)
        {
            var l = KeraLua.Lua.FromIntPtr(L);
            int top = l.GetTop();
            translator.PushHelper(l, "obj");
            for (int i = top - 3; i <= top; i++)
                l.PushCopy(i);
            translator.PushFunction(L, translator.IndexFunc(type, false));
            translator.PushFunction(L, translator.NewIndexFunc(type, false));
            if (typeof(Delegate).IsAssignableFrom(type))
                translator.PushFunction(L, translator.DelegateCall);
            else
                l.PushNil();
            translator.PushParents(L, type);
            l.PCall(8, 0, 0);
            l.PushCopy(top - 3);
            translator.metas[type] = l.Ref(LuaRegistry.Index);
            l.SetTop(top - 4);
        }

        /// <summary>Pushes the class tables: class, its metatable (creator as __call), getters, setters.</summary>
        public static void BeginClassRegister(Type type, IntPtr L, lua_CSFunction creator, int class_field_count,
            int static_getter_count, int static_setter_count)
        {
            var l = KeraLua.Lua.FromIntPtr(L);
            for (int i = 0; i < 4; i++)
                l.NewTable();
            if (creator != null)
            {
                l.PushString("__call");
                ObjectTranslatorPool.Instance.Find(L).PushFunction(L, creator);
                l.RawSet(-5);
            }
        }

        /// <summary>The class answers getters first, then static members, nested types by reflection.</summary>
        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
        {
            var l = KeraLua.Lua.FromIntPtr(L);
            int top = l.GetTop();
            translator.PushHelper(l, "cls");
            for (int i = top - 3; i <= top; i++)
                l.PushCopy(i);
            translator.PushFunction(L, translator.IndexFunc(type, true));
            translator.PushFunction(L, translator.NewIndexFunc(type, true));
            l.PCall(6, 0, 0);
            l.PushCopy(top - 3);
            translator.classes[type] = l.Ref(LuaRegistry.Index);
            l.SetTop(top - 4);
        }

        public static void RegisterFunc(IntPtr L, int idx, string name, lua_CSFunction func)
        {
            LuaDLL.Lua.lua_pushstring(L, name);
            ObjectTranslatorPool.Instance.Find(L).PushFunction(L, func);
            KeraLua.Lua.FromIntPtr(L).RawSet(idx - 2);
        }

        public static void RegisterObject(IntPtr L, ObjectTranslator translator, int idx, string name, object obj)
        {
            LuaDLL.Lua.lua_pushstring(L, name);
            translator.PushAny(L, obj);
            KeraLua.Lua.FromIntPtr(L).RawSet(idx - 2);
        }
    }
}
