/*
 * Exposes the System.IO.FileMode enum to Lua. Register binds the enums table of names to callbacks
 * under the library name System.IO.FileMode. Each getter pushes one constant onto the Lua stack,
 * and IntToEnum turns a Lua number back into a FileMode.
 */
using UnityEngine;
using LuaInterface;
using System;

public class System_IO_FileModeWrap
{
	public System_IO_FileModeWrap()
	{
	}
	
	//枚举变量定义
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("CreateNew", GetCreateNew),
		new LuaMethod("Create", GetCreate),
		new LuaMethod("Open", GetOpen),
		new LuaMethod("OpenOrCreate", GetOpenOrCreate),
		new LuaMethod("Truncate", GetTruncate),
		new LuaMethod("Append", GetAppend),
		new LuaMethod("IntToEnum",IntToEnum),
	};
	
	//枚举注册
	public static void Register(System.IntPtr L)
	{
		// Only names listed in enums become visible to Lua, so a new FileMode member needs both a
		// getter and an entry there.
		LuaScriptMgr.RegisterLib(L, "System.IO.FileMode", typeof(System.IO.FileMode), enums);
	}
    
    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetCreateNew(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, System.IO.FileMode.CreateNew);
        // Returning 1 tells Lua that one value, the pushed enum, is the call's result; every
        // getter below does the same.
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetCreate(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, System.IO.FileMode.Create);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetOpen(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, System.IO.FileMode.Open);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetOpenOrCreate(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, System.IO.FileMode.OpenOrCreate);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetTruncate(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, System.IO.FileMode.Truncate);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetAppend(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, System.IO.FileMode.Append);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int IntToEnum(System.IntPtr L)
    {
        int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
        // The cast truncates the Lua double, so 2.9 becomes 2, which is FileMode.Create; the enum
        // cast accepts any int, including ones with no named member.
        System.IO.FileMode o = (System.IO.FileMode)arg0;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
