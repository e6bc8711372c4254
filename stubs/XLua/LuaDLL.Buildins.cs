// Stands in for the xLua runtime: its built-in Lua modules, rapidjson (over System.Text.Json) and pb (a stand-in).
using System;
using System.IO;
using System.Text.Json;
using KeraLua;

namespace XLua.LuaDLL
{
    public static partial class Lua
    {
        /// <summary>require "rapidjson": encode(value) gives JSON text, decode(text) gives the Lua value.</summary>
        public static int LoadRapidJson(IntPtr L)
        {
            var translator = ObjectTranslatorPool.Instance.Find(L);
            // The module table gets only encode and decode, unlike xLua's rapidjson module, which
            // also offers null, object, array, load and dump.
            S(L).NewTable();
            lua_pushstring(L, "encode");
            translator.PushFunction(L, JsonEncode);
            S(L).RawSet(-3);
            lua_pushstring(L, "decode");
            translator.PushFunction(L, JsonDecode);
            S(L).RawSet(-3);
            return 1;
        }

        /// <summary>require "pb": no protobuf codec for Lua is served here, so every field raises an error saying so.</summary>
        public static int LoadLuaProfobuf(IntPtr L)
        {
            // Every field read raises an error, unlike xLua's pb module, which supplies working
            // load, encode and decode functions.
            S(L).LoadString("return setmetatable({}, {__index = function(_, k) error('pb.' .. tostring(k) .. ': pb is a stand-in without protobuf', 2) end})");
            S(L).Call(0, 1);
            return 1;
        }

        static int JsonEncode(IntPtr L)
        {
            var stream = new MemoryStream();
            using (var writer = new Utf8JsonWriter(stream))
                WriteJson(L, writer, 1);
            lua_pushstring(L, stream.ToArray());
            return 1;
        }

        /// <summary>A table with items 1..n is an array, any other table an object.</summary>
        static void WriteJson(IntPtr L, Utf8JsonWriter writer, int idx)
        {
            var l = S(L);
            l.CheckStack(4);
            switch (l.Type(idx))
            {
                case LuaType.Boolean: writer.WriteBooleanValue(l.ToBoolean(idx)); break;
                case LuaType.Number:
                    if (l.IsInteger(idx)) writer.WriteNumberValue(l.ToInteger(idx));
                    else writer.WriteNumberValue(l.ToNumber(idx));
                    break;
                case LuaType.String: writer.WriteStringValue(lua_tostring(L, idx)); break;
                case LuaType.Table:
                    long n = l.RawLen(idx);
                    if (n > 0)
                    {
                        writer.WriteStartArray();
                        for (int i = 1; i <= n; i++)
                        {
                            l.RawGetInteger(idx, i);
                            WriteJson(L, writer, l.GetTop());
                            l.Pop(1);
                        }
                        writer.WriteEndArray();
                        break;
                    }
                    writer.WriteStartObject();
                    l.PushNil();
                    while (l.Next(idx))
                    {
                        l.PushCopy(-2);
                        writer.WritePropertyName(lua_tostring(L, -1));
                        WriteJson(L, writer, l.GetTop() - 1);
                        l.Pop(2);
                    }
                    writer.WriteEndObject();
                    break;
                default: writer.WriteNullValue(); break;
            }
        }

        static int JsonDecode(IntPtr L)
        {
            using (var doc = JsonDocument.Parse(lua_tobytes(L, 1)))
                PushJson(L, doc.RootElement);
            return 1;
        }

        static void PushJson(IntPtr L, JsonElement e)
        {
            var l = S(L);
            l.CheckStack(4);
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    l.NewTable();
                    foreach (var p in e.EnumerateObject())
                    {
                        lua_pushstring(L, p.Name);
                        PushJson(L, p.Value);
                        l.RawSet(-3);
                    }
                    break;
                case JsonValueKind.Array:
                    l.NewTable();
                    int i = 1;
                    foreach (var item in e.EnumerateArray())
                    {
                        PushJson(L, item);
                        l.RawSetInteger(-2, i++);
                    }
                    break;
                case JsonValueKind.String: lua_pushstring(L, e.GetString()); break;
                case JsonValueKind.Number:
                    if (e.TryGetInt64(out long n)) l.PushInteger(n);
                    else l.PushNumber(e.GetDouble());
                    break;
                case JsonValueKind.True:
                case JsonValueKind.False: l.PushBoolean(e.GetBoolean()); break;
                // JSON null is pushed as nil, unlike xLua's rapidjson, which gives rapidjson.null.
                // So a null array item leaves a hole in the table, and a null field is simply
                // absent.
                default: l.PushNil(); break;
            }
        }
    }
}
