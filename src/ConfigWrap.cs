/*
 * Exposes the members of Config to Lua as a library named "Config". Register builds two tables and
 * hands both to LuaScriptMgr.RegisterLib. The first holds the callable functions New and
 * GetClassType. The second pairs each Lua field name with a getter and a setter. Every getter and
 * setter reads or writes a static member of Config directly, so all Lua code shares one set of
 * values no matter which Config object it reaches them through. Each callback follows the Lua
 * C-function rule of returning how many values it pushed.
 */
using System;
using LuaInterface;

public class ConfigWrap
{
	public ConfigWrap()
	{
	}

	/// <summary>
	/// The Type is looked up once and stored, so GetClassType pushes this cached object instead of
	/// calling typeof on every request.
	/// </summary>
	private static Type classType = typeof(Config);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateConfig),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry ties a Lua-visible name to a getter and a setter; the string, not the C#
		// member name, is what Lua scripts use.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ResPath", get_ResPath, set_ResPath),
			new LuaField("DataPath", get_DataPath, set_DataPath),
			new LuaField("VersionCode", get_VersionCode, set_VersionCode),
			new LuaField("VersionName", get_VersionName, set_VersionName),
			new LuaField("Version", get_Version, set_Version),
			new LuaField("BaseVersion", get_BaseVersion, set_BaseVersion),
			new LuaField("ResUrl", get_ResUrl, set_ResUrl),
			new LuaField("platform", get_platform, set_platform),
		};

		// typeof(object) is passed as the base type, so Config gets no other registered class as
		// its parent in Lua.
		LuaScriptMgr.RegisterLib(L, "Config", typeof(Config), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateConfig(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments builds an object; Config.New() succeeds, but Config.New(1)
		// falls through to the error.
		if (count == 0)
		{
			Config obj = new Config();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// In the Lua C API luaL_error does not return normally, so the return 0 is there only
		// because the compiler needs a return value.
		LuaDLL.luaL_error(L, "invalid arguments to method: Config.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResPath(IntPtr L)
	{
		// The getter returns 1 because it pushes exactly one value for Lua to receive.
		LuaScriptMgr.Push(L, Config.ResPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DataPath(IntPtr L)
	{
		LuaScriptMgr.Push(L, Config.DataPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VersionCode(IntPtr L)
	{
		LuaScriptMgr.Push(L, Config.VersionCode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VersionName(IntPtr L)
	{
		LuaScriptMgr.Push(L, Config.VersionName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Version(IntPtr L)
	{
		LuaScriptMgr.Push(L, Config.Version);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BaseVersion(IntPtr L)
	{
		LuaScriptMgr.Push(L, Config.BaseVersion);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResUrl(IntPtr L)
	{
		LuaScriptMgr.Push(L, Config.ResUrl);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_platform(IntPtr L)
	{
		LuaScriptMgr.Push(L, Config.platform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ResPath(IntPtr L)
	{
		// Every setter reads the new value from stack slot 3, after the object and the key, and
		// returns 0 because it pushes nothing.
		Config.ResPath = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DataPath(IntPtr L)
	{
		Config.DataPath = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_VersionCode(IntPtr L)
	{
		// Lua numbers arrive as doubles, and the cast to int drops the fraction toward zero, so
		// 12.9 becomes 12 and -1.5 becomes -1.
		Config.VersionCode = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_VersionName(IntPtr L)
	{
		Config.VersionName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Version(IntPtr L)
	{
		Config.Version = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BaseVersion(IntPtr L)
	{
		Config.BaseVersion = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ResUrl(IntPtr L)
	{
		Config.ResUrl = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_platform(IntPtr L)
	{
		Config.platform = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
}
