// Stands in for the xLua runtime: finds the translator of a Lua state (coroutine threads included).
using System;
using System.Collections.Generic;

namespace XLua
{
    public class ObjectTranslatorPool
    {
        public static ObjectTranslatorPool Instance { get; } = new ObjectTranslatorPool();

        // Also keeps every LuaEnv alive, so no Lua state is closed from a finalizer.
        readonly Dictionary<IntPtr, ObjectTranslator> translators = new Dictionary<IntPtr, ObjectTranslator>();

        internal void Add(IntPtr L, ObjectTranslator translator) => translators[L] = translator;

        public ObjectTranslator Find(IntPtr L) =>
            translators.TryGetValue(L, out var translator) ? translator : translators[KeraLua.Lua.FromIntPtr(L).MainThread.Handle];
    }
}
