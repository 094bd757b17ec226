/*
 * Exposes the Unity component SeagullList to Lua scripts through the LuaInterface binding layer.
 * Register builds tables of method and field callbacks and hands them to LuaScriptMgr.RegisterLib
 * under the name "SeagullList", with MonoBehaviour given as the base type. Each callback reads its
 * arguments from the Lua stack, calls the matching SeagullList member, pushes any result and
 * returns the number of values pushed. Instance callbacks expect the SeagullList object in stack
 * slot 1.
 */
using LuaInterface;

public class SeagullListWrap
{
	public SeagullListWrap()
	{
	}

	/// <summary>
	/// Cached once and pushed by GetClassType, so each call does not repeat the typeof lookup.
	/// </summary>
	static System.Type classType = typeof(SeagullList);

	public static void Register(System.IntPtr L)
	{
		// Each entry pairs the name Lua code calls with the static callback that runs; "__eq" is
		// the Lua metamethod behind the == operator.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetSeagull", SetSeagull),
			new LuaMethod("LuaSetSeagull", LuaSetSeagull),
			new LuaMethod("SetHeroPosition", SetHeroPosition),
			new LuaMethod("LuaSetHeroPosition", LuaSetHeroPosition),
			new LuaMethod("New", _CreateSeagullList),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a getter and a setter, so Lua code can both read and assign it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("animationName", get_animationName, set_animationName),
			new LuaField("IsInit", get_IsInit, set_IsInit),
		};

		LuaScriptMgr.RegisterLib(L, "SeagullList", typeof(SeagullList), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSeagullList(System.IntPtr L)
	{
		// Calling SeagullList.New from Lua always raises this error, so scripts must work with an
		// instance obtained some other way.
		LuaInterface.LuaDLL.luaL_error(L, "SeagullList class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_animationName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SeagullList obj = (SeagullList)o;

		// A null object gets a different message depending on whether slot 1 held a table or
		// something else. luaL_error raises a Lua error, so the push below is reached only with an
		// object.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name animationName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index animationName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.animationName);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsInit(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SeagullList obj = (SeagullList)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsInit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsInit on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsInit);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_animationName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SeagullList obj = (SeagullList)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name animationName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index animationName on a nil value");
			}
		}

		// The new value is read from slot 3, not slot 2.
		obj.animationName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsInit(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SeagullList obj = (SeagullList)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsInit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsInit on a nil value");
			}
		}

		obj.IsInit = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetSeagull(System.IntPtr L)
	{
		// Exactly ten stack values are required: the object, one int and eight floats.
		LuaScriptMgr.CheckArgsCount(L, 10);
		SeagullList obj = (SeagullList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SeagullList");
		// Casting the Lua number to int truncates toward zero, so 2.7 arrives as 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
		float arg5 = (float)LuaScriptMgr.GetNumber(L, 7);
		float arg6 = (float)LuaScriptMgr.GetNumber(L, 8);
		float arg7 = (float)LuaScriptMgr.GetNumber(L, 9);
		float arg8 = (float)LuaScriptMgr.GetNumber(L, 10);
		obj.SetSeagull(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaSetSeagull(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The pointer travels as a Lua number and is cast through long, so a value such as 4096.0
		// becomes IntPtr 4096.
		System.IntPtr arg0 = (System.IntPtr)(long)LuaScriptMgr.GetNumber(L, 1);
		int o = SeagullList.LuaSetSeagull(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetHeroPosition(System.IntPtr L)
	{
		// Three values are required: the object and two ints, each truncated the same way as in
		// SetSeagull.
		LuaScriptMgr.CheckArgsCount(L, 3);
		SeagullList obj = (SeagullList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SeagullList");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.SetHeroPosition(arg0, arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaSetHeroPosition(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IntPtr arg0 = (System.IntPtr)(long)LuaScriptMgr.GetNumber(L, 1);
		// Pushes the int returned by the static SeagullList method back to Lua as the single
		// result.
		int o = SeagullList.LuaSetHeroPosition(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast turns any non-Unity value into null. The == below uses Unity's operator,
		// under which a destroyed object compares equal to null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
