/*
 * Exposes the HHLoader class to Lua: Register builds a method table and a field table and hands
 * both to LuaScriptMgr.RegisterLib under the name HHLoader, after which each static callback
 * receives the Lua state L, reads its arguments from the Lua stack, calls into HHLoader and pushes
 * any results back. Every field getter and setter follows one pattern: the object at stack index 1
 * is cast to HHLoader, and a null target raises a Lua error whose text depends on whether index 1
 * held a table.
 */
using System;
using UnityEngine;
using LuaInterface;

public class HHLoaderWrap
{
	/// <summary>
	/// Cached Type object returned to Lua by GetClassType, so every call pushes the same
	/// typeof(HHLoader) value.
	/// </summary>
	private static Type classType = typeof(HHLoader);

	public static void Register(IntPtr L)
	{
        // Each entry pairs the Lua-visible name with its callback; New maps to _CreateHHLoader, so
        // Lua writes HHLoader.New(str, b) to construct one.
        LuaMethod[] lua_methods = new LuaMethod[]
		{
            new LuaMethod("LuaLoader", LuaLoader),
			new LuaMethod("destroy", destroy),
			new LuaMethod("New", _CreateHHLoader),
			new LuaMethod("GetClassType", GetClassType),
		};

        // A null setter makes the field read-only from Lua; only mWWW and mAssetBundle can be
        // assigned.
        LuaField[] lua_fields = new LuaField[]
		{
			new LuaField("mWWW", get_mWWW, set_mWWW),
			new LuaField("mAssetBundle", get_mAssetBundle, set_mAssetBundle),
			new LuaField("mainAsset", get_mainAsset, null),
			new LuaField("isDone", get_isDone, null),
			new LuaField("url", get_url, null),
			new LuaField("text", get_text, null),
			new LuaField("bytes", get_bytes, null),
			new LuaField("error", get_error, null),
		};

		// The last argument passes System.Object as the base type for the registered library.
		LuaScriptMgr.RegisterLib(L, "HHLoader", typeof(HHLoader), lua_methods, lua_fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHHLoader(IntPtr L)
	{
		// The overload is chosen by argument count only: exactly two arguments build the loader,
		// and any other count, including zero, raises an error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			// Argument 1 is read as a string and argument 2 as a boolean, so HHLoader.New("a",
			// true) constructs new HHLoader("a", true) and pushes it as the single return value.
			string str = LuaScriptMgr.GetLuaString(L, 1);
			bool b = LuaScriptMgr.GetBoolean(L, 2);
			HHLoader obj = new HHLoader(str,b);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error; the return 0 only satisfies the C# signature.
			LuaDLL.luaL_error(L, "invalid arguments to method: HHLoader.New");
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
    static int get_mWWW(IntPtr L)
    {
		// Stack index 1 holds the object being indexed; the cast throws InvalidCastException if it
		// holds a non-null object of another type.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
        HHLoader target = (HHLoader)obj;

        // A null target means index 1 was not an HHLoader: a table gets the unknown-member
        // message, anything else the nil-index message. Because luaL_error raises a Lua error, the
        // dereference of target below is reached only with a non-null target.
        if (target == null)
        {
            LuaTypes type = LuaDLL.lua_type(L, 1);
            
            if (type == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name mWWW");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index mWWW on a nil value");
            }
        }

        // The WWW reference is pushed with PushObject, as mAssetBundle is below.
        LuaScriptMgr.PushObject(L, target.mWWW);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_mAssetBundle(IntPtr L)
    {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
        HHLoader target = (HHLoader)obj;

        if (target == null)
        {
            LuaTypes type = LuaDLL.lua_type(L, 1);
            
            if (type == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name mAssetBundle");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index mAssetBundle on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, target.mAssetBundle);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_mainAsset(IntPtr L)
    {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
        HHLoader target = (HHLoader)obj;

        if (target == null)
        {
            LuaTypes type = LuaDLL.lua_type(L, 1);
            
            if (type == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name mainAsset");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index mainAsset on a nil value");
            }
        }

        // mainAsset and error are pushed with PushVarObject, unlike the PushObject calls used for
        // mWWW and mAssetBundle.
        LuaScriptMgr.PushVarObject(L, target.mainAsset);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_isDone(IntPtr L)
    {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
        HHLoader target = (HHLoader)obj;

        if (target == null)
        {
            LuaTypes type = LuaDLL.lua_type(L, 1);
            
            if (type == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name isDone");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index isDone on a nil value");
            }
        }

        // isDone, url and text use the typed Push overloads.
        LuaScriptMgr.Push(L, target.isDone);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_url(IntPtr L)
    {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
        HHLoader target = (HHLoader)obj;

        if (target == null)
        {
            LuaTypes type = LuaDLL.lua_type(L, 1);
            
            if (type == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name url");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index url on a nil value");
            }
        }

        LuaScriptMgr.Push(L, target.url);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_text(IntPtr L)
    {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
        HHLoader target = (HHLoader)obj;

        if (target == null)
        {
            LuaTypes type = LuaDLL.lua_type(L, 1);
            
            if (type == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name text");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index text on a nil value");
            }
        }

        LuaScriptMgr.Push(L, target.text);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_bytes(IntPtr L)
    {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
        HHLoader target = (HHLoader)obj;

        if (target == null)
        {
            LuaTypes type = LuaDLL.lua_type(L, 1);
            
            if (type == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name bytes");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index bytes on a nil value");
            }
        }

        // bytes is pushed with PushArray.
        LuaScriptMgr.PushArray(L, target.bytes);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_error(IntPtr L)
    {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
        HHLoader target = (HHLoader)obj;

        if (target == null)
        {
            LuaTypes type = LuaDLL.lua_type(L, 1);
            
            if (type == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name error");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index error on a nil value");
            }
        }

        LuaScriptMgr.PushVarObject(L, target.error);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_mWWW(IntPtr L)
    {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
        HHLoader target = (HHLoader)obj;

        if (target == null)
        {
            LuaTypes type = LuaDLL.lua_type(L, 1);
            
            if (type == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name mWWW");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index mWWW on a nil value");
            }
        }

        target.mWWW = (UnityEngine.WWW)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.WWW));
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_mAssetBundle(IntPtr L)
    {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
        HHLoader target = (HHLoader)obj;

        if (target == null)
        {
            LuaTypes type = LuaDLL.lua_type(L, 1);
            
            if (type == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name mAssetBundle");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index mAssetBundle on a nil value");
            }
        }

        // Same index-3 rule as set_mWWW, with the value converted to AssetBundleCreateRequest.
        target.mAssetBundle = (UnityEngine.AssetBundleCreateRequest)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.AssetBundleCreateRequest));
        return 0;
    }


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaLoader(IntPtr L)
	{
		// Exactly one argument is required.
		LuaScriptMgr.CheckArgsCount(L, 1);

        // The Lua number is cast to IntPtr and passed to the static HHLoader.LuaLoader; its int
        // result is pushed back as one return value.
        IntPtr arg0 = (IntPtr)LuaScriptMgr.GetNumber(L, 1);
        int obj = HHLoader.LuaLoader(arg0);
        LuaScriptMgr.Push(L, obj);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int destroy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf reads index 1 as the HHLoader receiver, so Lua calls this as
		// loader:destroy(). Nothing is pushed, hence return 0.
		HHLoader obj = (HHLoader)LuaScriptMgr.GetNetObjectSelf(L, 1, "HHLoader");
		obj.destroy();
		return 0;
	}
}
