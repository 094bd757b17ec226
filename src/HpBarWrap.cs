/*
 * Exposes the HpBar component to Lua under the name HpBar, with MonoBehaviour as its base type.
 * The only exposed operations are SetHpBar, GetClassType and an equality metamethod, and there are
 * no fields.
 */
using System;
using LuaInterface;

public class HpBarWrap
{
	private static Type classType = typeof(HpBar);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetHpBar", SetHpBar),
			new LuaMethod("New", _CreateHpBar),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "HpBar", typeof(HpBar), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHpBar(IntPtr L)
	{
		// New always raises a Lua error, so scripts can only reach HpBar instances obtained some
		// other way.
		LuaDLL.luaL_error(L, "HpBar class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHpBar(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HpBar obj = (HpBar)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HpBar");
		// The Lua number is narrowed from double to float before it is passed to SetHpBar.
		System.Single arg0 = (System.Single)LuaScriptMgr.GetNumber(L, 2);
		obj.SetHpBar(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as-casts turn non-Unity values into null, so comparing two such values yields true.
		// The comparison uses Unity's overloaded ==, under which a destroyed object also compares
		// equal to null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool b = obj1 == obj2;
		LuaScriptMgr.Push(L, b);
		return 1;
	}
}
