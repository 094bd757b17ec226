/*
 * Exposes HHPhysics to Lua under the name HHPhysics, with five callable entries and no fields. The
 * three raycast callbacks check their argument count, read arguments from the Lua stack, call the
 * matching static HHPhysics method and push one result.
 */
using System;
using UnityEngine;
using LuaInterface;

public class HHPhysicsWrap
{
	private static Type classType = typeof(HHPhysics);

	public static void Register(IntPtr L)
	{
        LuaMethod[] lua_methods = new LuaMethod[]
		{
            new LuaMethod("Raycast", Raycast),
			new LuaMethod("LuaRaycast", LuaRaycast),
			new LuaMethod("LuaRaycast2", LuaRaycast2),
			new LuaMethod("New", _CreateHHPhysics),
			new LuaMethod("GetClassType", GetClassType),
		};

        LuaField[] lua_fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "HHPhysics", typeof(HHPhysics), lua_methods, lua_fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHHPhysics(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New accepts no arguments; passing any argument raises a Lua error.
		if (count == 0)
		{
			HHPhysics obj = new HHPhysics();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: HHPhysics.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Raycast(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Argument 1 is read as a Ray and argument 2 as a RaycastHit object; the object result is
		// pushed with PushVarObject.
		UnityEngine.Ray arg0 = LuaScriptMgr.GetRay(L, 1);
		UnityEngine.RaycastHit arg1 = (UnityEngine.RaycastHit)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.RaycastHit));
		object o = HHPhysics.Raycast(arg0, arg1);
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaRaycast(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// LuaRaycast and LuaRaycast2 share this shape: one Lua number is cast to IntPtr on the way
		// in, and one int is pushed on the way out.
		IntPtr arg0 = (IntPtr)LuaScriptMgr.GetNumber(L, 1);
		int o = HHPhysics.LuaRaycast(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaRaycast2(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IntPtr arg0 = (IntPtr)LuaScriptMgr.GetNumber(L, 1);
		int o = HHPhysics.LuaRaycast2(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
