// Stands in for the xLua runtime: a Lua function seen from C#, also behind delegates made from it.
using System;
using System.Linq;
using System.Linq.Expressions;

namespace XLua
{
    public class LuaFunction : LuaBase
    {
        public LuaFunction(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        public void Action() => Call(typeof(void));

        public void Action<T>(T a) => Call(typeof(void), a);

        /// <summary>Calls the function with args; its first result as type ret. Lua errors are thrown.</summary>
        internal object Call(Type ret, params object[] args)
        {
            IntPtr L = luaEnv.L;
            int oldTop = LuaDLL.Lua.lua_gettop(L);
            int errFunc = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            foreach (object a in args)
                luaEnv.translator.PushAny(L, a);
            if (LuaDLL.Lua.lua_pcall(L, args.Length, 1, errFunc) != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            object result = ret == typeof(void) ? null : luaEnv.translator.GetObject(L, -1, ret);
            LuaDLL.Lua.lua_settop(L, oldTop);
            return result == null && ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : result;
        }

        /// <summary>A delegate of the given type that calls this function.</summary>
        internal Delegate ToDelegate(Type type)
        {
            var invoke = type.GetMethod("Invoke");
            var ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
            Expression call = Expression.Call(Expression.Constant(this), typeof(LuaFunction).GetMethod(nameof(Call), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance),
                Expression.Constant(invoke.ReturnType), Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))));
            if (invoke.ReturnType != typeof(void))
                call = Expression.Convert(call, invoke.ReturnType);
            return Expression.Lambda(type, call, ps).Compile();
        }
    }
}
