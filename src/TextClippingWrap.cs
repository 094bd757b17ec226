/*
 * Makes UnityEngine.TextClipping usable from Lua in the same way: a name-to-callback table
 * registered under UnityEngine.TextClipping, two getters that each push one constant and return 1,
 * and an IntToEnum converter.
 */
using UnityEngine;
using LuaInterface;
using System;

public class TextClippingWrap
{
	public TextClippingWrap()
	{
	}
	
	//枚举变量定义
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Overflow", GetOverflow),
		new LuaMethod("Clip", GetClip),
		new LuaMethod("IntToEnum",IntToEnum),
	};
	
	//枚举注册
	public static void Register(System.IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.TextClipping", typeof(UnityEngine.TextClipping), enums);
	}
    
    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetOverflow(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.TextClipping.Overflow);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClip(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.TextClipping.Clip);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int IntToEnum(System.IntPtr L)
    {
        int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
        // The number at stack index 1 is truncated to int and cast with no range check, so any
        // integer yields a TextClipping value, named or not.
        UnityEngine.TextClipping o = (UnityEngine.TextClipping)arg0;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
