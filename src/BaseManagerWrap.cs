/// <summary>
/// Exposes BaseManager to Lua by registering a table of C# callbacks under the library name
/// "BaseManager", plus a constructor entry and a way to get the managed type. Each callback reads
/// its arguments from the Lua stack, converts them to managed values, calls the matching
/// BaseManager member and pushes any result. The return value is how many results were pushed.
/// Static members read their first argument from stack index 1, while instance members first take
/// the BaseManager receiver from index 1, so their real arguments start at index 2.
/// </summary>
public class BaseManagerWrap
{
	public BaseManagerWrap()
	{
	}

	/// <summary>
	/// Cached type handle that GetClassType pushes to Lua, so scripts get the Type object without
	/// naming it themselves.
	/// </summary>
	private static System.Type classType = typeof(BaseManager);

	/// <summary>
	/// Must run against a Lua state before scripts touch BaseManager; it binds each Lua-visible
	/// name to the static callback after it.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("init", init),
			new LuaMethod("AnimationPlay", AnimationPlay),
			new LuaMethod("GetValue", GetValue),
			new LuaMethod("LuaPrint", LuaPrint),
			new LuaMethod("LuaGetTime", LuaGetTime),
			new LuaMethod("LuaFindType", LuaFindType),
			new LuaMethod("WorldToScreenPoint", WorldToScreenPoint),
			new LuaMethod("ScreenPointToRay", ScreenPointToRay),
			new LuaMethod("InitClass2", InitClass2),
			new LuaMethod("StringLength", StringLength),
			new LuaMethod("LuaStringLength", LuaStringLength),
			new LuaMethod("LuaStringSub", LuaStringSub),
			new LuaMethod("InitClass", InitClass),
			new LuaMethod("RunStaticFunc", RunStaticFunc),
			new LuaMethod("RunFunc", RunFunc),
			new LuaMethod("SetFieldOrProperty", SetFieldOrProperty),
			new LuaMethod("ConvertArgs", ConvertArgs),
			new LuaMethod("GetParameterModifier", GetParameterModifier),
			new LuaMethod("FindType", FindType),
			new LuaMethod("NewObjectArr", NewObjectArr),
			new LuaMethod("New", _CreateBaseManager),
			new LuaMethod("GetClassType", GetClassType),
		};


		// No fields or properties are exposed, so the table is empty but still passed because
		// RegisterLib takes a field list.
		LuaField[] fields = new LuaField[]
		{
		};

		// The last argument registers object as the base type of the library.
		LuaScriptMgr.RegisterLib(L, "BaseManager", typeof(BaseManager), regs, fields, typeof(object));
	}

	/// <summary>
	/// Lua calls this as BaseManager.New; the attribute lets the static method be handed out as a
	/// native callback under ahead-of-time compilation.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateBaseManager(System.IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which here is the number of
		// arguments passed to New.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// Only the zero-argument form is supported; calling New with any argument falls through to
		// the error.
		if (count == 0)
		{
			BaseManager obj = new BaseManager();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}


		// luaL_error raises a Lua error and does not return normally, so the return after it only
		// satisfies the C# compiler.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: BaseManager.New");
		return 0;
	}

	/// <summary>
	/// Ignores any arguments and always pushes one value, the BaseManager type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Requires an empty argument list and pushes nothing, so it returns 0 results to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int init(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		BaseManager.init();
		return 0;
	}

	/// <summary>
	/// Same shape as the next several wrappers: one numeric argument at index 1 is turned into an
	/// IntPtr, passed to a static method, and the int result is pushed back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AnimationPlay(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNumber yields a Lua number, and the cast to IntPtr drops any fractional part, so a
		// value such as 4096.7 arrives as 4096.
		System.IntPtr arg0 = (System.IntPtr)LuaScriptMgr.GetNumber(L, 1);
		int o = BaseManager.AnimationPlay(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Static wrapper with one pointer-valued argument and one int result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetValue(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IntPtr arg0 = (System.IntPtr)LuaScriptMgr.GetNumber(L, 1);
		int o = BaseManager.GetValue(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaPrint(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IntPtr arg0 = (System.IntPtr)LuaScriptMgr.GetNumber(L, 1);
		int o = BaseManager.LuaPrint(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaGetTime(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IntPtr arg0 = (System.IntPtr)LuaScriptMgr.GetNumber(L, 1);
		int o = BaseManager.LuaGetTime(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaFindType(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IntPtr arg0 = (System.IntPtr)LuaScriptMgr.GetNumber(L, 1);
		int o = BaseManager.LuaFindType(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Although it shares a name with a camera operation, this takes and returns the same pointer
	/// and int pair as its neighbours.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int WorldToScreenPoint(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IntPtr arg0 = (System.IntPtr)LuaScriptMgr.GetNumber(L, 1);
		int o = BaseManager.WorldToScreenPoint(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ScreenPointToRay(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IntPtr arg0 = (System.IntPtr)LuaScriptMgr.GetNumber(L, 1);
		int o = BaseManager.ScreenPointToRay(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InitClass2(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IntPtr arg0 = (System.IntPtr)LuaScriptMgr.GetNumber(L, 1);
		int o = BaseManager.InitClass2(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Instance method: index 1 is the BaseManager receiver and index 2 the string, which is why
	/// two arguments are required.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StringLength(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BaseManager obj = (BaseManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BaseManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int o = obj.StringLength( arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Static, unlike StringLength, so its single argument sits at index 1 and is read as a number
	/// rather than a string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaStringLength(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IntPtr arg0 = (System.IntPtr)LuaScriptMgr.GetNumber(L, 1);
		int o = BaseManager.LuaStringLength(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaStringSub(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IntPtr arg0 = (System.IntPtr)LuaScriptMgr.GetNumber(L, 1);
		int o = BaseManager.LuaStringSub(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Six stack values: the receiver at 1, a string at 2, three Lua tables read as object arrays
	/// at 3 to 5, and a string at 6.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InitClass(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		BaseManager obj = (BaseManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BaseManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		object[] arg1 = LuaScriptMgr.GetArrayObject<object>(L, 3);
		object[] arg2 = LuaScriptMgr.GetArrayObject<object>(L, 4);
		object[] arg3 = LuaScriptMgr.GetArrayObject<object>(L, 5);
		string arg4 = LuaScriptMgr.GetLuaString(L, 6);
		object o = obj.InitClass(arg0, arg1, arg2, arg3, arg4);
		// PushVarObject is used because the returned object's type is only known at run time.
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	/// <summary>
	/// Seven stack values, the receiver plus six arguments; the two strings come first, then three
	/// object arrays and a final string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RunStaticFunc(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 7);
		BaseManager obj = (BaseManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BaseManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		object[] arg2 = LuaScriptMgr.GetArrayObject<object>(L, 4);
		object[] arg3 = LuaScriptMgr.GetArrayObject<object>(L, 5);
		object[] arg4 = LuaScriptMgr.GetArrayObject<object>(L, 6);
		string arg5 = LuaScriptMgr.GetLuaString(L, 7);
		object o = obj.RunStaticFunc(arg0, arg1, arg2, arg3, arg4, arg5);
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	/// <summary>
	/// Eight stack values: receiver, two strings, a variant object at index 4, three object arrays
	/// and a trailing string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RunFunc(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 8);
		BaseManager obj = (BaseManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BaseManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// GetVarObject accepts any Lua value for index 4, so arg2 can hold values of any type.
		object arg2 = LuaScriptMgr.GetVarObject(L, 4);
		object[] arg3 = LuaScriptMgr.GetArrayObject<object>(L, 5);
		object[] arg4 = LuaScriptMgr.GetArrayObject<object>(L, 6);
		object[] arg5 = LuaScriptMgr.GetArrayObject<object>(L, 7);
		string arg6 = LuaScriptMgr.GetLuaString(L, 8);
		object o = obj.RunFunc(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	/// <summary>
	/// Produces no value, so it returns 0 and Lua sees no result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetFieldOrProperty(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		BaseManager obj = (BaseManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BaseManager");
		// Index 2 must hold a System.Type, which a script can get from GetClassType or FindType.
		System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		object arg2 = LuaScriptMgr.GetVarObject(L, 4);
		object[] arg3 = LuaScriptMgr.GetArrayObject<object>(L, 5);
		obj.SetFieldOrProperty(arg0, arg1, arg2, arg3);
		return 0;
	}

	/// <summary>
	/// Takes the receiver plus two object arrays and pushes nothing back to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ConvertArgs(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		BaseManager obj = (BaseManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BaseManager");
		object[] arg0 = LuaScriptMgr.GetArrayObject<object>(L, 2);
		object[] arg1 = LuaScriptMgr.GetArrayObject<object>(L, 3);
		obj.ConvertArgs(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Static, so the single object array is read from index 1 with no receiver in front of it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetParameterModifier(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object[] arg0 = LuaScriptMgr.GetArrayObject<object>(L, 1);
		System.Reflection.ParameterModifier[] o = BaseManager.GetParameterModifier(arg0);
		// The ParameterModifier array is pushed as one array value, counted as a single result.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// Receiver plus two strings; the Type it gets back is pushed so it can be passed on to
	/// SetFieldOrProperty.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindType(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		BaseManager obj = (BaseManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BaseManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		System.Type o = obj.FindType( arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Needs exactly twenty stack values: the receiver at 1, an integer at 2, and eighteen variant
	/// objects at indices 3 to 20.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int NewObjectArr(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 20);
		BaseManager obj = (BaseManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "BaseManager");
		// The Lua number is cast to int, dropping any fraction, so 3.9 becomes 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		object arg2 = LuaScriptMgr.GetVarObject(L, 4);
		object arg3 = LuaScriptMgr.GetVarObject(L, 5);
		object arg4 = LuaScriptMgr.GetVarObject(L, 6);
		object arg5 = LuaScriptMgr.GetVarObject(L, 7);
		object arg6 = LuaScriptMgr.GetVarObject(L, 8);
		object arg7 = LuaScriptMgr.GetVarObject(L, 9);
		object arg8 = LuaScriptMgr.GetVarObject(L, 10);
		object arg9 = LuaScriptMgr.GetVarObject(L, 11);
		object arg10 = LuaScriptMgr.GetVarObject(L, 12);
		object arg11 = LuaScriptMgr.GetVarObject(L, 13);
		object arg12 = LuaScriptMgr.GetVarObject(L, 14);
		object arg13 = LuaScriptMgr.GetVarObject(L, 15);
		object arg14 = LuaScriptMgr.GetVarObject(L, 16);
		object arg15 = LuaScriptMgr.GetVarObject(L, 17);
		object arg16 = LuaScriptMgr.GetVarObject(L, 18);
		object arg17 = LuaScriptMgr.GetVarObject(L, 19);
		object arg18 = LuaScriptMgr.GetVarObject(L, 20);
		object[] o = obj.NewObjectArr( arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15, arg16, arg17, arg18);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}
}
