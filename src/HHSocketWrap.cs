/*
 * Exposes HHSocket to Lua scripts. Register builds a table of method bindings and a table of field
 * accessors, then passes both to LuaScriptMgr.RegisterLib under the Lua name HHSocket, with
 * System.Object as the base type. Each binding is a static callback that reads its arguments from
 * the Lua stack, converts them to .NET types, calls the matching HHSocket member, and pushes any
 * result back. Its return value is the number of values it pushed. The field accessors share one
 * guard: slot 1 must hold the HHSocket, and if it does not, a Lua error is raised whose text
 * depends on whether slot 1 is a table.
 */
using System;
using LuaInterface;

public class HHSocketWrap
{
	/// <summary>
	/// Cached type object, pushed back unchanged by GetClassType.
	/// </summary>
	private static Type classType = typeof(HHSocket);

	public static void Register(IntPtr L)
	{
		// Pairs each Lua-visible name with its callback; "New" maps to _CreateHHSocket, so scripts
		// obtain instances through HHSocket.New() rather than calling a constructor name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Reset", Reset),
			new LuaMethod("Close", Close),
			new LuaMethod("Connect", Connect),
			new LuaMethod("SetTimeout", SetTimeout),
			new LuaMethod("ConnectCallback", ConnectCallback),
			new LuaMethod("SendData", SendData),
			new LuaMethod("LuaSendData", LuaSendData),
			new LuaMethod("LuaUpdate", LuaUpdate),
			new LuaMethod("LuaSocketConnected", LuaSocketConnected),
			new LuaMethod("Update", Update),
			new LuaMethod("New", _CreateHHSocket),
			new LuaMethod("GetClassType", GetClassType),
		};
		// Each entry pairs a getter with a setter; Connected is given a null setter, so Lua can
		// read it but not assign it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("mMsg", get_mMsg, set_mMsg),
			new LuaField("IsConnecting", get_IsConnecting, set_IsConnecting),
			new LuaField("ConnectError", get_ConnectError, set_ConnectError),
			new LuaField("key", get_key, set_key),
			new LuaField("sendIndex", get_sendIndex, set_sendIndex),
			new LuaField("reciveindex", get_reciveindex, set_reciveindex),
			new LuaField("uppercrctab", get_uppercrctab, set_uppercrctab),
			new LuaField("Connected", get_Connected, null),
		};

		LuaScriptMgr.RegisterLib(L, "HHSocket", typeof(HHSocket), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// The attribute lets native Lua code call this static method when the runtime is compiled
	/// ahead of time; every binding in this class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHHSocket(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only the zero-argument form is accepted: HHSocket.New() pushes one new instance, while
		// HHSocket.New(x) reaches the error below.
		if (count == 0)
		{
			HHSocket obj = new HHSocket();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: HHSocket.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mMsg(IntPtr L)
	{
		// Slot 1 holds the value being indexed; a failed lookup leaves self null and sends control
		// into the error branch below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HHSocket self = (HHSocket)o;

		if (self == null)
		{
			// The error text is chosen by what slot 1 actually is: a table gets "unknown member
			// name", anything else (for example nil) gets "attempt to index ... on a nil value".
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mMsg");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mMsg on a nil value");
			}
		}

		// mMsg is pushed as a general object, unlike the scalar fields below, which use the typed
		// Push overloads.
		LuaScriptMgr.PushObject(L, self.mMsg);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsConnecting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HHSocket self = (HHSocket)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsConnecting");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsConnecting on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.IsConnecting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ConnectError(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HHSocket self = (HHSocket)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ConnectError");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ConnectError on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.ConnectError);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_key(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HHSocket self = (HHSocket)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name key");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index key on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.key);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sendIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HHSocket self = (HHSocket)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sendIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sendIndex on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.sendIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_reciveindex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HHSocket self = (HHSocket)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name reciveindex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index reciveindex on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.reciveindex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_uppercrctab(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HHSocket self = (HHSocket)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name uppercrctab");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index uppercrctab on a nil value");
			}
		}

		// The array is handed to PushArray rather than Push, so Lua receives it through the
		// array-specific conversion.
		LuaScriptMgr.PushArray(L, self.uppercrctab);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Connected(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HHSocket self = (HHSocket)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Connected");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Connected on a nil value");
			}
		}

		// Connected is only ever read through this getter, because its LuaField entry has no
		// setter.
		LuaScriptMgr.Push(L, self.Connected);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mMsg(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HHSocket self = (HHSocket)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mMsg");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mMsg on a nil value");
			}
		}

		// Setters read the assigned value from slot 3, with the object in slot 1; the value is
		// fetched as an HHByteArray via GetNetObject.
		self.mMsg = (HHByteArray)LuaScriptMgr.GetNetObject(L, 3, typeof(HHByteArray));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsConnecting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HHSocket self = (HHSocket)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsConnecting");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsConnecting on a nil value");
			}
		}

		// The Lua value in slot 3 is converted to a bool by GetBoolean.
		self.IsConnecting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ConnectError(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HHSocket self = (HHSocket)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ConnectError");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ConnectError on a nil value");
			}
		}

		self.ConnectError = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_key(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HHSocket self = (HHSocket)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name key");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index key on a nil value");
			}
		}

		// Lua numbers are doubles and the cast truncates toward zero, so assigning 5.9 stores 5;
		// sendIndex and reciveindex below are converted the same way.
		self.key = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sendIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HHSocket self = (HHSocket)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sendIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sendIndex on a nil value");
			}
		}

		self.sendIndex = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_reciveindex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HHSocket self = (HHSocket)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name reciveindex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index reciveindex on a nil value");
			}
		}

		self.reciveindex = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_uppercrctab(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HHSocket self = (HHSocket)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name uppercrctab");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index uppercrctab on a nil value");
			}
		}

		// The value in slot 3 is read as an array of UInt16 and replaces the whole uppercrctab
		// array.
		self.uppercrctab = LuaScriptMgr.GetArrayNumber<System.UInt16>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Reset(IntPtr L)
	{
		// The expected count of 1 is only the self argument, matching a call written as
		// sock:Reset().
		LuaScriptMgr.CheckArgsCount(L, 1);
		HHSocket obj = (HHSocket)LuaScriptMgr.GetNetObjectSelf(L, 1, "HHSocket");
		obj.Reset();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Close(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HHSocket obj = (HHSocket)LuaScriptMgr.GetNetObjectSelf(L, 1, "HHSocket");
		obj.Close();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Connect(IntPtr L)
	{
		// Four arguments: self, one string and two numbers. Each number is truncated to Int32, so
		// 8080.6 becomes 8080.
		LuaScriptMgr.CheckArgsCount(L, 4);
		HHSocket obj = (HHSocket)LuaScriptMgr.GetNetObjectSelf(L, 1, "HHSocket");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 4);
		obj.Connect(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTimeout(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// SetTimeout is static, so slot 1 holds the number itself, not an HHSocket.
		System.Double arg0 = LuaScriptMgr.GetNumber(L, 1);
		System.Action arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		// Anything other than a Lua function in slot 2 is expected to be an already wrapped
		// System.Action object.
		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			// The Lua function is wrapped in a closure that calls it with no arguments and
			// discards its results, which gives it the shape of a System.Action.
			arg1 = () =>
			{
				func.Call();
			};
		}

		HHSocket.SetTimeout(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConnectCallback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HHSocket obj = (HHSocket)LuaScriptMgr.GetNetObjectSelf(L, 1, "HHSocket");
		// The second argument must be a .NET IAsyncResult object that has already been exposed to
		// Lua; it is passed through unchanged.
		System.IAsyncResult arg0 = (System.IAsyncResult)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IAsyncResult));
		obj.ConnectCallback(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HHSocket obj = (HHSocket)LuaScriptMgr.GetNetObjectSelf(L, 1, "HHSocket");
		HHByteArray arg0 = (HHByteArray)LuaScriptMgr.GetNetObject(L, 2, typeof(HHByteArray));
		obj.SendData(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaSendData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// These three static calls take no self. The Lua number is cast to long and then to
		// IntPtr, so the script must pass the pointer value as a plain number.
		System.IntPtr arg0 = (System.IntPtr)(long)LuaScriptMgr.GetNumber(L, 1);
		System.Int32 o = HHSocket.LuaSendData(arg0);
		// The Int32 result is pushed back as the single return value.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaUpdate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IntPtr arg0 = (System.IntPtr)(long)LuaScriptMgr.GetNumber(L, 1);
		System.Int32 o = HHSocket.LuaUpdate(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaSocketConnected(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IntPtr arg0 = (System.IntPtr)(long)LuaScriptMgr.GetNumber(L, 1);
		System.Int32 o = HHSocket.LuaSocketConnected(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Update takes only self and returns nothing to Lua.
		HHSocket obj = (HHSocket)LuaScriptMgr.GetNetObjectSelf(L, 1, "HHSocket");
		obj.Update();
		return 0;
	}
}
