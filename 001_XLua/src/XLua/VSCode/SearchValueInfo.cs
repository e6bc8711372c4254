/*
 * Pairs a raw value and its key with a LuaValueInfo.
 */
namespace Xlua.VSCode

{

    public class SearchValueInfo

    {

        public object value;

        public string key;

        public LuaValueInfo luaValueInfo;

    }

}
