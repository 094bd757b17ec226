/*
 * Exposes System.IO.DirectoryInfo to Lua scripts: Register hands a table of C# callbacks and
 * read-only properties to LuaScriptMgr under the name "System.IO.DirectoryInfo", and each callback
 * is then run by Lua with the state pointer L. Every callback reads its arguments from the Lua
 * stack, where slot 1 holds the DirectoryInfo instance for instance methods. It forwards the call
 * to the .NET object, pushes any result, and returns how many values it pushed. Overloads are
 * picked by stack size, and an unmatched size raises a Lua error naming the method.
 */
using System;
using LuaInterface;

public class System_IO_DirectoryInfoWrap
{	
	public static void Register(IntPtr L)
	{
		// Script-visible names and their handlers; "New" maps to the constructor wrapper and
		// "__tostring" is the metamethod Lua uses when a wrapped instance is converted to text.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Create", Create),
			new LuaMethod("CreateSubdirectory", CreateSubdirectory),
			new LuaMethod("GetFiles", GetFiles),
			new LuaMethod("GetDirectories", GetDirectories),
			new LuaMethod("GetFileSystemInfos", GetFileSystemInfos),
			new LuaMethod("Delete", Delete),
			new LuaMethod("MoveTo", MoveTo),
			new LuaMethod("ToString", ToString),
			new LuaMethod("GetAccessControl", GetAccessControl),
			new LuaMethod("SetAccessControl", SetAccessControl),
			new LuaMethod("New", _CreateSystem_IO_DirectoryInfo),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__tostring", Lua_ToString),
		};

		// Each property is given a getter and a null setter, so scripts can read these four
		// members but have no assignment handler for them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Exists", get_Exists, null),
			new LuaField("Name", get_Name, null),
			new LuaField("Parent", get_Parent, null),
			new LuaField("Root", get_Root, null),
		};

		LuaScriptMgr.RegisterLib(L, "System.IO.DirectoryInfo", typeof(System.IO.DirectoryInfo), regs, fields, typeof(object));
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateSystem_IO_DirectoryInfo(IntPtr L)
	{
		// lua_gettop gives the number of arguments Lua passed, which decides whether the call
		// matches the single-string constructor.
		int count = LuaDLL.lua_gettop(L);

        if (count == 1)
        {
        	// For DirectoryInfo.New("logs"), the count is 1 and slot 1 holds "logs", which becomes
        	// the path of the new DirectoryInfo.
        	string arg0 = LuaScriptMgr.GetLuaString(L, 1);
        	System.IO.DirectoryInfo obj = new System.IO.DirectoryInfo(arg0);
        	LuaScriptMgr.PushObject(L, obj);
        	return 1;
        }
        else
        {
        	LuaDLL.luaL_error(L, "invalid arguments to method: System.IO.DirectoryInfo.New");
        }

        return 0;
	}	
    
    /// <summary>
    /// Cached once, so GetClassType pushes the same Type object on every call.
    /// </summary>
    static Type classType = typeof(System.IO.DirectoryInfo);

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
	{		
    	LuaScriptMgr.Push(L, classType);
        return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Exists(IntPtr L)
	{
		// Slot 1 is the receiver of the property read; the cast turns it into the wrapped
		// DirectoryInfo, or null when no object is found there.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.IO.DirectoryInfo obj = (System.IO.DirectoryInfo)o;

		if (obj == null)
		{
			// The Lua type of slot 1 picks the message: a table gets "unknown member name", and
			// anything else gets "attempt to index ... on a nil value".
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Exists");                
			}
        	else
        	{
        		LuaDLL.luaL_error(L, "attempt to index Exists on a nil value");                
        	}
		}

		// Exists is a bool, so it goes through Push rather than PushObject, which the Parent and
		// Root getters use for DirectoryInfo results.
		LuaScriptMgr.Push(L, obj.Exists);
    	return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.IO.DirectoryInfo obj = (System.IO.DirectoryInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Name");                
			}
        	else
        	{
        		LuaDLL.luaL_error(L, "attempt to index Name on a nil value");                
        	}
		}

		// Name is pushed as a string.
		LuaScriptMgr.Push(L, obj.Name);
    	return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Parent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.IO.DirectoryInfo obj = (System.IO.DirectoryInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Parent");                
			}
        	else
        	{
        		LuaDLL.luaL_error(L, "attempt to index Parent on a nil value");                
        	}
		}

		// Parent is another DirectoryInfo, so it is pushed as an object that scripts can keep
		// indexing with this same wrapper.
		LuaScriptMgr.PushObject(L, obj.Parent);
    	return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Root(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.IO.DirectoryInfo obj = (System.IO.DirectoryInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Root");                
			}
        	else
        	{
        		LuaDLL.luaL_error(L, "attempt to index Root on a nil value");                
        	}
		}

		// Root is pushed the same way as Parent.
		LuaScriptMgr.PushObject(L, obj.Root);
    	return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_ToString(IntPtr L)
	{
		// Unlike the property getters, no cast is done here, so any object found in slot 1 uses
		// its own ToString.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
   			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			// When slot 1 yields no object, a fixed label is pushed so that tostring still returns
			// a string.
			LuaScriptMgr.Push(L, "Table: System.IO.DirectoryInfo");
		}
		
        return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Create(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

        if (count == 1)
        {
        	// GetNetObjectSelf is given the type name, which it can use when it reports a receiver
        	// that does not match.
        	System.IO.DirectoryInfo obj = (System.IO.DirectoryInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.DirectoryInfo");
        	obj.Create();
        	// Create has no return value, so nothing is pushed and zero results are reported to
        	// Lua.
        	return 0;
        }
        else
        {
        	LuaDLL.luaL_error(L, "invalid arguments to method: System.IO.DirectoryInfo.Create");
        }
		
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateSubdirectory(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

        // The count includes the receiver, so dir:CreateSubdirectory("cache") gives 2: the
        // instance and the relative path.
        if (count == 2)
        {
        	System.IO.DirectoryInfo obj = (System.IO.DirectoryInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.DirectoryInfo");
        	string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        	System.IO.DirectoryInfo o = obj.CreateSubdirectory(arg0);
        	// The DirectoryInfo for the new subdirectory is returned to the script as a wrapped
        	// object.
        	LuaScriptMgr.PushObject(L, o);
        	return 1;
        }
        else
        {
        	LuaDLL.luaL_error(L, "invalid arguments to method: System.IO.DirectoryInfo.CreateSubdirectory");
        }
		
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetFiles(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

        // Three overloads are chosen by count: 1 is the receiver alone, 2 adds a search pattern,
        // and 3 adds a SearchOption.
        if (count == 1)
        {
        	System.IO.DirectoryInfo obj = (System.IO.DirectoryInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.DirectoryInfo");
        	System.IO.FileInfo[] o = obj.GetFiles();
        	// PushArray returns the FileInfo array to Lua as a single value.
        	LuaScriptMgr.PushArray(L, o);
        	return 1;
        }
        else if (count == 2)
        {
        	System.IO.DirectoryInfo obj = (System.IO.DirectoryInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.DirectoryInfo");
        	string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        	System.IO.FileInfo[] o = obj.GetFiles(arg0);
        	LuaScriptMgr.PushArray(L, o);
        	return 1;
        }
        else if (count == 3)
        {
        	System.IO.DirectoryInfo obj = (System.IO.DirectoryInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.DirectoryInfo");
        	string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        	// The third argument has to be a SearchOption object already on the Lua stack; it is
        	// read with GetNetObject and then cast.
        	System.IO.SearchOption arg1 = (System.IO.SearchOption)LuaScriptMgr.GetNetObject(L, 3, typeof(System.IO.SearchOption));
        	System.IO.FileInfo[] o = obj.GetFiles(arg0, arg1);
        	LuaScriptMgr.PushArray(L, o);
        	return 1;
        }
        else
        {
        	LuaDLL.luaL_error(L, "invalid arguments to method: System.IO.DirectoryInfo.GetFiles");
        }
		
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetDirectories(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

        // The same three-way dispatch as GetFiles, but it yields DirectoryInfo entries.
        if (count == 1)
        {
        	System.IO.DirectoryInfo obj = (System.IO.DirectoryInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.DirectoryInfo");
        	System.IO.DirectoryInfo[] o = obj.GetDirectories();
        	LuaScriptMgr.PushArray(L, o);
        	return 1;
        }
        else if (count == 2)
        {
        	System.IO.DirectoryInfo obj = (System.IO.DirectoryInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.DirectoryInfo");
        	string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        	System.IO.DirectoryInfo[] o = obj.GetDirectories(arg0);
        	LuaScriptMgr.PushArray(L, o);
        	return 1;
        }
        else if (count == 3)
        {
        	System.IO.DirectoryInfo obj = (System.IO.DirectoryInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.DirectoryInfo");
        	string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        	System.IO.SearchOption arg1 = (System.IO.SearchOption)LuaScriptMgr.GetNetObject(L, 3, typeof(System.IO.SearchOption));
        	System.IO.DirectoryInfo[] o = obj.GetDirectories(arg0, arg1);
        	LuaScriptMgr.PushArray(L, o);
        	return 1;
        }
        else
        {
        	LuaDLL.luaL_error(L, "invalid arguments to method: System.IO.DirectoryInfo.GetDirectories");
        }
		
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetFileSystemInfos(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

        // Only two forms are dispatched here, with or without a pattern; a third argument falls
        // through to the error.
        if (count == 1)
        {
        	System.IO.DirectoryInfo obj = (System.IO.DirectoryInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.DirectoryInfo");
        	System.IO.FileSystemInfo[] o = obj.GetFileSystemInfos();
        	LuaScriptMgr.PushArray(L, o);
        	return 1;
        }
        else if (count == 2)
        {
        	System.IO.DirectoryInfo obj = (System.IO.DirectoryInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.DirectoryInfo");
        	string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        	System.IO.FileSystemInfo[] o = obj.GetFileSystemInfos(arg0);
        	LuaScriptMgr.PushArray(L, o);
        	return 1;
        }
        else
        {
        	LuaDLL.luaL_error(L, "invalid arguments to method: System.IO.DirectoryInfo.GetFileSystemInfos");
        }
		
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Delete(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

        // With only the receiver, Delete is called with no argument; with a second argument, that
        // value is read as a boolean and passed to the Delete(bool) overload.
        if (count == 1)
        {
        	System.IO.DirectoryInfo obj = (System.IO.DirectoryInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.DirectoryInfo");
        	obj.Delete();
        	return 0;
        }
        else if (count == 2)
        {
        	System.IO.DirectoryInfo obj = (System.IO.DirectoryInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.DirectoryInfo");
        	// GetBoolean converts Lua slot 2 into the bool passed to Delete.
        	bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
        	obj.Delete(arg0);
        	return 0;
        }
        else
        {
        	LuaDLL.luaL_error(L, "invalid arguments to method: System.IO.DirectoryInfo.Delete");
        }
		
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int MoveTo(IntPtr L)
	{
		// CheckArgsCount requires exactly the receiver and a destination path, instead of
		// branching on lua_gettop like the overloaded wrappers.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.IO.DirectoryInfo obj = (System.IO.DirectoryInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.DirectoryInfo");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The wrapped object itself is moved, and nothing is pushed back.
		obj.MoveTo(arg0);
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ToString(IntPtr L)
	{
		// Only the receiver is accepted; the result is the .NET ToString text, pushed as a Lua
		// string.
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IO.DirectoryInfo obj = (System.IO.DirectoryInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.DirectoryInfo");
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetAccessControl(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

        // The error is raised whatever the argument count, so scripts cannot get an access-control
        // result through this entry.
        LuaDLL.luaL_error(L, "invalid arguments to method: System.IO.DirectoryInfo.GetAccessControl");

		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetAccessControl(IntPtr L)
	{
		// Returns zero results without reading anything from the stack.
		return 0;
	}
}
