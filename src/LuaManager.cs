using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Owns the Lua state and sets the program going: it binds the C# classes, registers the Cs*
/// functions, lets require find scripts under Config.DataPath, runs main.lua and fills the GUI
/// table. Errors from calls into Lua are kept and handed to the script's ErrorLog on the next frame.
/// </summary>
public class LuaManager : MonoBehaviour
{
    public static IntPtr luaState;
    public static LuaState mLua;
    public static bool IsInit = false;

    private static List<LuaError> errors = new List<LuaError>();

    void Start()
    {
        IsInit = false;
        errors.Clear();
        mLua = new LuaState();
        luaState = mLua.L;
        LuaBinder.Bind(luaState);
        BaseManager.init();
        try
        {
            mLua.DoString("table.insert(package.searchers, 2, CSLoader)", "=LuaManager");
            mLua.DoString("require 'main'", "=LuaManager");
        }
        catch (LuaException e)
        {
            AddError(new LuaError { error = e.Message, traceBack = e.traceback });
        }
        // A main.lua that failed before it made the GUI table gets no GUI functions; its error is
        // handed on with the others on the next frame.
        LuaDLL.lua_getglobal(luaState, "GUI");
        bool hasGui = LuaDLL.lua_type(luaState, -1) == LuaTypes.LUA_TTABLE;
        LuaDLL.lua_pop(luaState, 1);
        if (hasGui)
        {
            GuiManager.init();
        }
        IsInit = true;
    }

    /// <summary>Closes the Lua state with the scene.</summary>
    void OnDestroy()
    {
        IsInit = false;
        if (mLua == null)
        {
            return;
        }
        mLua.Dispose();
        mLua = null;
        luaState = IntPtr.Zero;
    }

    /// <summary>The global Lua function of that name, or null.</summary>
    public static LuaFunction GetFunction(string name)
    {
        return mLua == null ? null : mLua[name] as LuaFunction;
    }

    /// <summary>Calls the function protected; a Lua error is kept for ErrorLog.</summary>
    public static object[] CallFunction(LuaFunction func, params object[] args)
    {
        if (func == null)
        {
            return null;
        }
        try
        {
            return func.Call(args);
        }
        catch (LuaException e)
        {
            AddError(new LuaError { error = e.Message, traceBack = e.traceback });
            return null;
        }
    }

    public static object[] CallFunction(string name)
    {
        LuaFunction func = GetFunction(name);
        object[] result = CallFunction(func);
        if (func != null)
        {
            func.Dispose();
        }
        return result;
    }

    public static void AddError(LuaError error)
    {
        errors.Add(error);
    }

    /// <summary>Hands each pending error to the Lua function ErrorLog, or to the log without one.</summary>
    public static void UpdatePushError()
    {
        if (errors.Count == 0)
        {
            return;
        }
        LuaError[] pending = errors.ToArray();
        errors.Clear();
        LuaFunction func = GetFunction("ErrorLog");
        foreach (LuaError e in pending)
        {
            string text = e.error + "\n" + e.traceBack;
            if (func == null)
            {
                Debug.Log(text);
                continue;
            }
            CallFunction(func, text);
        }
        if (func != null)
        {
            func.Dispose();
        }
    }
}
