// Replacement for the Lua bridge library (LuaInterface): the low-level Lua calls the game's code
// makes, over the real Lua 5.4 VM that the KeraLua package ships. No call here lets a Lua error
// unwind through .NET frames: luaL_error throws a LuaScriptException, which the trampoline of
// ObjectTranslator turns back into a Lua error.
using System;
using KeraLua;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr luaState);

    public enum LuaTypes
    {
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TBOOLEAN = 1,
        LUA_TLIGHTUSERDATA = 2,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8,
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type t) { }
    }

    /// <summary>A Lua error raised from C#; the trampoline hands its message to Lua's error.</summary>
    public class LuaScriptException : Exception
    {
        public LuaScriptException(string message) : base(message) { }
    }

    /// <summary>A Lua error that came back from a protected call, with the Lua traceback.</summary>
    public class LuaException : Exception
    {
        public string traceback;
        public LuaException(string message, string traceback) : base(message) { this.traceback = traceback; }
    }

    public static class LuaDLL
    {
        internal static Lua Get(IntPtr L) { return Lua.FromIntPtr(L); }

        public static void luaL_error(IntPtr L, string message) { throw new LuaScriptException(message); }

        /// <summary>Compiles a chunk and pushes it, or pushes the message and gives non-zero.</summary>
        public static int luaL_loadbuffer(IntPtr L, byte[] buffer, string name) { return (int)Get(L).LoadBuffer(buffer, name); }

        public static int lua_gettop(IntPtr L) { return Get(L).GetTop(); }
        public static void lua_settop(IntPtr L, int top) { Get(L).SetTop(top); }
        public static void lua_pop(IntPtr L, int n) { Get(L).Pop(n); }
        public static void lua_newtable(IntPtr L) { Get(L).NewTable(); }
        public static LuaTypes lua_type(IntPtr L, int index) { return (LuaTypes)(int)Get(L).Type(index); }
        public static bool lua_toboolean(IntPtr L, int index) { return Get(L).ToBoolean(index); }
        public static double lua_tonumber(IntPtr L, int index) { return Get(L).ToNumber(index); }
        public static string lua_tostring(IntPtr L, int index) { return Get(L).ToString(index, false); }
        public static void lua_pushboolean(IntPtr L, bool b) { Get(L).PushBoolean(b); }
        public static void lua_pushstring(IntPtr L, string s) { Get(L).PushString(s); }

        /// <summary>A whole value goes in as a Lua integer, so scripts print 5 rather than 5.0.</summary>
        public static void lua_pushnumber(IntPtr L, double n)
        {
            Lua lua = Get(L);
            if (Math.Floor(n) == n && Math.Abs(n) < 9.0e15) lua.PushInteger((long)n);
            else lua.PushNumber(n);
        }

        public static void lua_pushstdcallcfunction(IntPtr L, LuaCSFunction function)
        {
            ObjectTranslator.PushFunction(L, function);
        }

        /// <summary>Globals are read and written raw, so a script's metatable on _G cannot raise here.</summary>
        public static void lua_getglobal(IntPtr L, string name)
        {
            Lua lua = Get(L);
            lua.PushGlobalTable();
            lua.PushString(name);
            lua.RawGet(-2);
            lua.Remove(-2);
        }

        public static void lua_setglobal(IntPtr L, string name)
        {
            Lua lua = Get(L);
            lua.PushGlobalTable();
            lua.PushString(name);
            lua.PushCopy(-3);
            lua.RawSet(-3);
            lua.Pop(2);
        }

        /// <summary>t[k] = v with t at index, k and v on the top; an error (t not a table, a failing
        /// __newindex) becomes a LuaScriptException.</summary>
        public static void lua_settable(IntPtr L, int index)
        {
            Lua lua = Get(L);
            int t = lua.AbsIndex(index);
            if (lua.Type(t) == LuaType.Table && !lua.GetMetaTable(t))
            {
                lua.RawSet(t);
                return;
            }
            if (lua.Type(t) == LuaType.Table) lua.Pop(1);
            ObjectTranslator.PushHelper(lua, "settable");
            lua.PushCopy(t);
            lua.Rotate(-4, 2);
            ObjectTranslator.ProtectedCall(lua, 3, 0);
        }
    }
}
