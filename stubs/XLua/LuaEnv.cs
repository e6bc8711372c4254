// Stands in for the xLua runtime: one Lua 5.4 virtual machine (KeraLua) with the C# bindings.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using KeraLua;
using XLua.LuaDLL;

namespace XLua
{
    public class LuaEnv
    {
        /// <summary>Gives the bytes of a required file, or null; may change the name used for the chunk.</summary>
        public delegate byte[] CustomLoader(ref string filepath);

        static readonly List<Action<LuaEnv, ObjectTranslator>> initers = new List<Action<LuaEnv, ObjectTranslator>>();

        readonly KeraLua.Lua lua;
        readonly List<CustomLoader> customLoaders = new List<CustomLoader>();
        readonly Queue<int> released = new Queue<int>();
        readonly LuaTable global;

        public readonly IntPtr L;
        public readonly ObjectTranslator translator;
        public readonly int errorFuncRef;

        public LuaEnv()
        {
            lua = new KeraLua.Lua();
            lua.Encoding = Encoding.UTF8;
            L = lua.Handle;
            translator = new ObjectTranslator(this, lua);
            lua.GetGlobal("debug");
            lua.GetField(-1, "traceback");
            errorFuncRef = lua.Ref(LuaRegistry.Index);
            lua.Pop(1);
            lua.RawGetInteger(LuaRegistry.Index, (long)LuaRegistryIndex.Globals);
            global = new LuaTable(lua.Ref(LuaRegistry.Index), this);
            translator.PushHelper(lua, "searcher");
            translator.PushFunction(L, LoadFromCustomLoaders);
            lua.PCall(1, 0, 0);

            // The generated registration list queues its initer from its static constructor.
            Type register = Type.GetType("XLua.CSObjectWrap.XLua_Gen_Initer_Register__");
            if (register != null)
                RuntimeHelpers.RunClassConstructor(register.TypeHandle);
            foreach (var initer in initers)
                initer(this, translator);
        }

        public static void AddIniter(Action<LuaEnv, ObjectTranslator> initer) => initers.Add(initer);

        public LuaTable Global => global;

        /// <summary>Memory in use by Lua, in KB.</summary>
        public int Memroy => lua.GarbageCollector(LuaGC.Count, 0);

        public void AddLoader(CustomLoader loader) => customLoaders.Add(loader);

        /// <summary>require name gives what the function returns.</summary>
        public void AddBuildin(string name, lua_CSFunction initer)
        {
            translator.PushHelper(lua, "preload");
            LuaDLL.Lua.lua_pushstring(L, name);
            translator.PushFunction(L, initer);
            lua.PCall(2, 0, 0);
        }

        /// <summary>Runs chunk (globals go to env when given); its results, or null when it returns none.</summary>
        public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
        {
            int oldTop = lua.GetTop();
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            if (lua.LoadBuffer(Encoding.UTF8.GetBytes(chunk), chunkName) != LuaStatus.OK)
                ThrowExceptionFromError(oldTop);
            if (env != null)
            {
                LuaDLL.Lua.lua_getref(L, env.luaReference);
                lua.SetUpValue(-2, 1);
            }
            if (lua.PCall(0, -1, errFunc) != LuaStatus.OK)
                ThrowExceptionFromError(oldTop);
            object[] results = null;
            if (lua.GetTop() > errFunc)
            {
                results = new object[lua.GetTop() - errFunc];
                for (int i = 0; i < results.Length; i++)
                    results[i] = translator.GetObject(L, errFunc + 1 + i, typeof(object));
            }
            lua.SetTop(oldTop);
            return results;
        }

        public void ThrowExceptionFromError(int oldTop)
        {
            string message = LuaDLL.Lua.lua_tostring(L, -1) ?? "error object is not a string";
            lua.SetTop(oldTop);
            // This stub throws a plain System.Exception carrying the Lua error text, while xLua
            // throws its own LuaException, so any catch that filters on LuaException will not see
            // these errors.
            throw new Exception(message);
        }

        /// <summary>Releases the references of LuaTables and LuaFunctions that C# no longer holds.</summary>
        public void Tick()
        {
            lock (released)
                while (released.Count > 0)
                    lua.Unref(LuaRegistry.Index, released.Dequeue());
        }

        internal void Release(int reference)
        {
            lock (released)
                released.Enqueue(reference);
        }

        public void FullGc() => lua.GarbageCollector(LuaGC.Collect, 0);

        /// <summary>package.searchers[2]: asks the custom loaders, in the order they were added.</summary>
        int LoadFromCustomLoaders(IntPtr L)
        {
            var l = KeraLua.Lua.FromIntPtr(L);
            string name = LuaDLL.Lua.lua_tostring(L, 1);
            foreach (var loader in customLoaders)
            {
                string path = name;
                byte[] bytes = loader(ref path);
                if (bytes == null)
                    continue;
                if (l.LoadBuffer(bytes, "@" + path) != LuaStatus.OK)
                    return LuaDLL.Lua.luaL_error(L, "error loading module " + name + ": " + LuaDLL.Lua.lua_tostring(L, -1));
                return 1;
            }
            LuaDLL.Lua.lua_pushstring(L, "\n\tno such file '" + name + "' in CustomLoaders!");
            return 1;
        }
    }
}
