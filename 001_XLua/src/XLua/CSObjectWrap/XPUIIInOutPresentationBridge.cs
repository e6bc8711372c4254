#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using System;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class XPUIIInOutPresentationBridge : LuaBase, DALLELIA.IInOutPresentation, DALLELIA.IUIPresentation
    {
        public static LuaBase __Create(int reference, LuaEnv luaenv)
        {
            return new XPUIIInOutPresentationBridge(reference, luaenv);
        }
        public XPUIIInOutPresentationBridge(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        void DALLELIA.IInOutPresentation.OnEnterPresentation(UnityEngine.EventSystems.PointerEventData eventData)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
		    var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			LuaAPI.xlua_pushasciistring(L, "OnEnterPresentation");
            if (0 != LuaAPI.xlua_pgettable(L, -2))
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function OnEnterPresentation");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            translator.Push(L, eventData);
                
            
            if (LuaAPI.lua_pcall(L, 2, 0, errFunc) != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            
        }
        
        void DALLELIA.IInOutPresentation.OnExitPresentation(UnityEngine.EventSystems.PointerEventData eventData)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
		    var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			LuaAPI.xlua_pushasciistring(L, "OnExitPresentation");
            if (0 != LuaAPI.xlua_pgettable(L, -2))
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function OnExitPresentation");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            translator.Push(L, eventData);
                
            
            if (LuaAPI.lua_pcall(L, 2, 0, errFunc) != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            
        }
        
        void DALLELIA.IUIPresentation.OnUpdatePresentation()
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
			LuaAPI.lua_getref(L, luaReference);
			LuaAPI.xlua_pushasciistring(L, "OnUpdatePresentation");
            if (0 != LuaAPI.xlua_pgettable(L, -2))
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function OnUpdatePresentation");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            
            if (LuaAPI.lua_pcall(L, 1, 0, errFunc) != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            
        }
    }
}
