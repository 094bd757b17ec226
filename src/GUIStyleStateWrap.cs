/// <summary>
/// Exposes UnityEngine.GUIStyleState to Lua. Register installs a library with a constructor, a
/// class-type getter and the read/write properties background and textColor. Each callback reads
/// its arguments from the Lua stack and returns how many values it pushed back. All four property
/// callbacks share one check: slot 1 must resolve to a GUIStyleState, and if it does not, a Lua
/// error is raised whose text depends on whether slot 1 held a table.
/// </summary>
public class GUIStyleStateWrap
{
	public GUIStyleStateWrap()
	{
	}
	/// <summary>
	/// Cached once and handed to Lua by GetClassType.
	/// </summary>
	private static System.Type classType = typeof(UnityEngine.GUIStyleState);

	/// <summary>
	/// Must run on a Lua state before scripts can reach UnityEngine.GUIStyleState; the last
	/// argument gives object as the base type.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateGUIStyleState),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a getter and a setter callback under one Lua property name.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("background", get_background, set_background),
			new LuaField("textColor", get_textColor, set_textColor),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.GUIStyleState", typeof(UnityEngine.GUIStyleState), regs, fields, typeof(object));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateGUIStyleState(System.IntPtr L)
	{
		// New takes no arguments, so New() builds an object while New(x) raises an error.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			UnityEngine.GUIStyleState obj = new UnityEngine.GUIStyleState();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: GUIStyleState.New");
		}

		// Reached only on the error path, with no results.
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_background(System.IntPtr L)
	{
		// Slot 1 holds the object being indexed.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.GUIStyleState o = (UnityEngine.GUIStyleState)obj;

		if (o == null)
		{
			// A table in slot 1 is reported as lacking this member; any other value is reported as
			// indexing nil.
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name background");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index background on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.background);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_textColor(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.GUIStyleState o = (UnityEngine.GUIStyleState)obj;

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name textColor");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index textColor on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.textColor);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_background(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.GUIStyleState o = (UnityEngine.GUIStyleState)obj;

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name background");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index background on a nil value");
			}
		}

		// The new value is read from slot 3, skipping slot 2, and fetched as a Texture2D Unity
		// object.
		o.background = (UnityEngine.Texture2D)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Texture2D));
		// Setters push nothing back, so they report zero results.
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_textColor(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.GUIStyleState o = (UnityEngine.GUIStyleState)obj;

		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name textColor");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index textColor on a nil value");
			}
		}

		// Reads the same slot as the background setter, converted to a Color.
		o.textColor = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}
}
