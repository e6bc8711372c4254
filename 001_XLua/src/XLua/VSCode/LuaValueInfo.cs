/*
 * Holds one Lua value's name, type text, display text and flag.
 */
using XLua;

namespace Xlua.VSCode
{
    [LuaCallCSharp(GenFlag.No)]
    public class LuaValueInfo
    {
        public string name;
        public string valueType;
        public string valueStr;
        public bool isValue;
    }
}
