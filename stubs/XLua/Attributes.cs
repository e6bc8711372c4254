// Stands in for the xLua runtime: the marker attributes the generated code and the project carry.
using System;

namespace XLua
{
    public enum GenFlag
    {
        No = 0,
    }

    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }

    public class LuaCallCSharpAttribute : Attribute
    {
        public LuaCallCSharpAttribute(GenFlag flag = GenFlag.No)
        {
        }
    }
}
