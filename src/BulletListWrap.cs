/*
 * Exposes the BulletList component to Lua scripts. Register pairs Lua names with the callbacks
 * below and passes them, with no fields, to LuaScriptMgr.RegisterLib under "BulletList", with
 * MonoBehaviour as the base type. Each callback checks the argument count, reads its arguments
 * from the Lua stack, calls the matching BulletList member and returns how many values it pushed.
 * Instance methods take the receiver from stack slot 1, while LuaAddBullet is static and has no
 * receiver.
 */
using System;
using LuaInterface;
using UnityEngine;

public class BulletListWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("AddBullet", AddBullet),
			new LuaMethod("LuaAddBullet", LuaAddBullet),
			new LuaMethod("CleanAll", CleanAll),
			new LuaMethod("InvalidBulletById", InvalidBulletById),
			new LuaMethod("New", _CreateBulletList),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq)
		};
		LuaField[] fields = new LuaField[0];
		LuaScriptMgr.RegisterLib(L, "BulletList", typeof(BulletList), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateBulletList(IntPtr L)
	{
		// Lua's "New" maps here and raises a Lua error, because a MonoBehaviour cannot be built
		// with a constructor.
		LuaDLL.luaL_error(L, "BulletList class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddBullet(IntPtr L)
	{
		// Fourteen slots means the receiver plus 13 arguments. Slots 2–3 are truncated to int,
		// slots 4–11 are narrowed to float and slots 12–14 are GameObjects, in the order AddBullet
		// takes them.
		LuaScriptMgr.CheckArgsCount(L, 14);
		BulletList bulletList = (BulletList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BulletList");
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 3);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg5 = (float)LuaScriptMgr.GetNumber(L, 5);
		float arg6 = (float)LuaScriptMgr.GetNumber(L, 6);
		float arg7 = (float)LuaScriptMgr.GetNumber(L, 7);
		float arg8 = (float)LuaScriptMgr.GetNumber(L, 8);
		float arg9 = (float)LuaScriptMgr.GetNumber(L, 9);
		float arg10 = (float)LuaScriptMgr.GetNumber(L, 10);
		float arg11 = (float)LuaScriptMgr.GetNumber(L, 11);
		GameObject arg12 = (GameObject)LuaScriptMgr.GetUnityObject(L, 12, typeof(GameObject));
		GameObject arg13 = (GameObject)LuaScriptMgr.GetUnityObject(L, 13, typeof(GameObject));
		GameObject arg14 = (GameObject)LuaScriptMgr.GetUnityObject(L, 14, typeof(GameObject));
		bulletList.AddBullet(arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LuaAddBullet(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The Lua number arrives as a double and becomes an address through a cast to long, so
		// 4096.0 becomes pointer 0x1000.
		IntPtr pointer = (IntPtr)((long)LuaScriptMgr.GetNumber(L, 1));
		int result = BulletList.LuaAddBullet(pointer);
		LuaScriptMgr.Push(L, result);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CleanAll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BulletList bulletList = (BulletList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BulletList");
		bulletList.CleanAll();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InvalidBulletById(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BulletList bulletList = (BulletList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BulletList");
		// The double is truncated toward zero, so an id of 3.9 becomes 3.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		bulletList.InvalidBulletById(id);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// "as" gives null for values that are not Unity objects, so two such values compare equal.
		// Unity's == also treats a destroyed object as equal to null.
		UnityEngine.Object obj = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool flag = obj == obj2;
		LuaScriptMgr.Push(L, flag);
		return 1;
	}

	/// <summary>
	/// This is the value that GetClassType pushes.
	/// </summary>
	private static Type classType = typeof(BulletList);
}
