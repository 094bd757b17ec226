// Replacement for the Lua bridge library (LuaInterface): LuaScriptMgr, the argument checks and the
// pushes the *Wrap classes make. A failed check raises a Lua error that names what was expected.
using System;
using System.Collections;
using KeraLua;
using LuaFunction = LuaInterface.LuaFunction;
using LuaInterface;
using UnityEngine;

public static class LuaScriptMgr
{
    /// <summary>Functions only, under a dotted global name.</summary>
    public static void RegisterLib(IntPtr L, string libName, LuaMethod[] regs)
    {
        ObjectTranslator.Register(L, libName, null, regs, null);
    }

    /// <summary>An enum: each named value is read through its getter, the other entries are
    /// functions.</summary>
    public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs)
    {
        ObjectTranslator.Register(L, libName, t, regs, null);
    }

    /// <summary>
    /// In this stub, baseType is ignored and fields are passed on without any base class. The
    /// bridge library's RegisterLib instead links the class's metatable to that of its base type,
    /// so inherited members are found through it.
    /// </summary>
    public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs, LuaField[] fields, Type baseType)
    {
        ObjectTranslator.Register(L, libName, t, regs, fields);
    }

    static string TypeName(IntPtr L, int index)
    {
        return LuaDLL.lua_type(L, index).ToString().Substring(5).ToLowerInvariant();
    }

    static Exception BadArgument(IntPtr L, int index, string expected)
    {
        return new LuaScriptException("bad argument #" + index + " (" + expected + " expected, got " + TypeName(L, index) + ")");
    }

    public static void CheckArgsCount(IntPtr L, int count)
    {
        int top = LuaDLL.lua_gettop(L);
        if (top != count) throw new LuaScriptException("no overload for method takes '" + top + "' arguments");
    }

    public static double GetNumber(IntPtr L, int index)
    {
        if (!Lua.FromIntPtr(L).IsNumber(index)) throw BadArgument(L, index, "number");
        return LuaDLL.lua_tonumber(L, index);
    }

    public static bool GetBoolean(IntPtr L, int index)
    {
        if (LuaDLL.lua_type(L, index) != LuaTypes.LUA_TBOOLEAN) throw BadArgument(L, index, "boolean");
        return LuaDLL.lua_toboolean(L, index);
    }

    /// <summary>A string, a number as text, or nil as null.</summary>
    public static string GetLuaString(IntPtr L, int index)
    {
        LuaTypes type = LuaDLL.lua_type(L, index);
        if (type == LuaTypes.LUA_TNIL || type == LuaTypes.LUA_TNONE) return null;
        if (type != LuaTypes.LUA_TSTRING && type != LuaTypes.LUA_TNUMBER) throw BadArgument(L, index, "string");
        return LuaDLL.lua_tostring(L, index);
    }

    /// <summary>As GetLuaString, and an object gives its ToString.</summary>
    public static string GetString(IntPtr L, int index)
    {
        object o;
        if (ObjectTranslator.TryGetObject(L, index, out o)) return o.ToString();
        return GetLuaString(L, index);
    }

    public static object GetLuaObject(IntPtr L, int index) { return ObjectTranslator.GetObject(L, index); }
    public static object GetVarObject(IntPtr L, int index) { return ObjectTranslator.GetObject(L, index); }

    public static object GetNetObject(IntPtr L, int index, Type type)
    {
        object o = ObjectTranslator.GetObject(L, index);
        if (o == null && LuaDLL.lua_type(L, index) == LuaTypes.LUA_TNIL) return null;
        if (!type.IsInstanceOfType(o)) throw BadArgument(L, index, type.Name);
        return o;
    }

    public static object GetNetObjectSelf(IntPtr L, int index, string typeName)
    {
        object o;
        if (!ObjectTranslator.TryGetObject(L, index, out o)) throw BadArgument(L, index, typeName);
        return o;
    }

    public static UnityEngine.Object GetUnityObject(IntPtr L, int index, Type type)
    {
        UnityEngine.Object o = (UnityEngine.Object)GetNetObject(L, index, type);
        return o == null ? null : o;
    }

    public static UnityEngine.Object GetUnityObjectSelf(IntPtr L, int index, string typeName)
    {
        UnityEngine.Object o = GetNetObjectSelf(L, index, typeName) as UnityEngine.Object;
        if (o == null) throw new LuaScriptException("trying to access a destroyed " + typeName);
        return o;
    }

    public static Type GetTypeObject(IntPtr L, int index)
    {
        return (Type)GetNetObject(L, index, typeof(Type));
    }

    public static LuaFunction GetLuaFunction(IntPtr L, int index)
    {
        LuaTypes type = LuaDLL.lua_type(L, index);
        if (type == LuaTypes.LUA_TNIL) return null;
        if (type != LuaTypes.LUA_TFUNCTION) throw BadArgument(L, index, "function");
        return (LuaFunction)ObjectTranslator.GetObject(L, index);
    }

    /// <summary>An array of T (the same instance), another array, or a Lua table 1..n.</summary>
    public static T[] GetArrayNumber<T>(IntPtr L, int index)
    {
        return GetArray<T>(L, index, o => (T)Convert.ChangeType(o is double ? Math.Truncate((double)o) : o, typeof(T)));
    }

    public static T[] GetArrayObject<T>(IntPtr L, int index)
    {
        return GetArray<T>(L, index, o => (T)o);
    }

    static T[] GetArray<T>(IntPtr L, int index, Func<object, T> convert)
    {
        LuaTypes type = LuaDLL.lua_type(L, index);
        if (type == LuaTypes.LUA_TNIL || type == LuaTypes.LUA_TNONE) return null;
        object o = ObjectTranslator.GetObject(L, index);
        if (o is T[]) return (T[])o;
        Array array = o as Array;
        if (array == null && type != LuaTypes.LUA_TTABLE) throw BadArgument(L, index, typeof(T).Name + "[]");
        Lua lua = Lua.FromIntPtr(L);
        int length = array != null ? array.Length : (int)lua.RawLen(index);
        T[] result = new T[length];
        for (int i = 0; i < length; i++)
        {
            object item;
            if (array != null) item = array.GetValue(i);
            else
            {
                lua.RawGetInteger(index, i + 1);
                item = ObjectTranslator.GetObject(L, -1);
                lua.Pop(1);
            }
            result[i] = convert(item);
        }
        return result;
    }

    /// <summary>A Vector2, a Vector3 (its x and y), or a table with x and y.</summary>
    public static Vector2 GetVector2(IntPtr L, int index)
    {
        object o = ObjectTranslator.GetObject(L, index);
        if (o is Vector2) return (Vector2)o;
        if (o is Vector3) return (Vector3)o;
        if (LuaDLL.lua_type(L, index) == LuaTypes.LUA_TTABLE)
        {
            Lua lua = Lua.FromIntPtr(L);
            lua.GetField(index, "x");
            lua.GetField(index, "y");
            Vector2 v = new Vector2((float)lua.ToNumber(-2), (float)lua.ToNumber(-1));
            lua.Pop(2);
            return v;
        }
        throw BadArgument(L, index, "Vector2");
    }

    public static Color GetColor(IntPtr L, int index) { return (Color)GetNetObject(L, index, typeof(Color)); }
    public static Ray GetRay(IntPtr L, int index) { return (Ray)GetNetObject(L, index, typeof(Ray)); }

    public static void Push(IntPtr L, bool b) { LuaDLL.lua_pushboolean(L, b); }
    public static void Push(IntPtr L, double n) { LuaDLL.lua_pushnumber(L, n); }
    public static void Push(IntPtr L, string s) { if (s == null) Lua.FromIntPtr(L).PushNil(); else LuaDLL.lua_pushstring(L, s); }
    public static void Push(IntPtr L, Enum e) { ObjectTranslator.PushVar(L, e); }
    public static void Push(IntPtr L, Type t) { ObjectTranslator.PushVar(L, t); }
    public static void Push(IntPtr L, Delegate d) { ObjectTranslator.PushVar(L, d); }
    public static void Push(IntPtr L, object o) { ObjectTranslator.PushVar(L, o); }

    /// <summary>An iterator function: each call gives the next item, nil at the end.</summary>
    public static void Push(IntPtr L, IEnumerator e)
    {
        ObjectTranslator.PushFunction(L, l =>
        {
            if (!e.MoveNext()) return 0;
            ObjectTranslator.PushVar(l, e.Current);
            return 1;
        });
    }

    public static void PushObject(IntPtr L, object o) { ObjectTranslator.PushVar(L, o); }
    public static void PushValue(IntPtr L, object o) { ObjectTranslator.PushVar(L, o); }
    public static void PushVarObject(IntPtr L, object o) { ObjectTranslator.PushVar(L, o); }
    public static void PushArray(IntPtr L, Array a) { ObjectTranslator.PushVar(L, a); }
}
