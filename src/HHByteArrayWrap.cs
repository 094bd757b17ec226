/*
 * Exposes HHByteArray to Lua scripts through the LuaInterface binding layer. Register collects
 * named callbacks and field accessors and hands them to LuaScriptMgr.RegisterLib under the library
 * name "HHByteArray", so each Lua call lands in one static callback here. Instance callbacks take
 * the HHByteArray from stack slot 1, convert the remaining slots to C# argument types, call the
 * matching member and push any result. The Lua-prefixed callbacks instead take one number, cast it
 * to IntPtr and forward it to a static HHByteArray method of the same name, pushing its int
 * result. The return value of every callback is the count of values pushed onto the Lua stack.
 */
using System;
using LuaInterface;

public class HHByteArrayWrap
{
	public HHByteArrayWrap() {}
	/// <summary>
	/// Cached Type object that GetClassType pushes, letting Lua code obtain the System.Type of
	/// HHByteArray.
	/// </summary>
	static System.Type classType = typeof(HHByteArray);

	public static void Register(System.IntPtr L)
	{
		// Each string is the name Lua code calls, paired with the callback that runs; "New" is the
		// one entry whose name differs from its callback, mapping to _CreateHHByteArray. The
		// instance methods and their Lua-prefixed static counterparts are registered side by side
		// in the same table.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("JoinShort", JoinShort),
			new LuaMethod("WriteUTF", WriteUTF),
			new LuaMethod("WriteInt", WriteInt),
			new LuaMethod("WriteShort", WriteShort),
			new LuaMethod("WriteByte", WriteByte),
			new LuaMethod("WriteBytes", WriteBytes),
			new LuaMethod("ReadUTF", ReadUTF),
			new LuaMethod("ReadInt", ReadInt),
			new LuaMethod("ReadShort", ReadShort),
			new LuaMethod("ReadByte", ReadByte),
			new LuaMethod("ReadBool", ReadBool),
			new LuaMethod("Readbytes", Readbytes),
			new LuaMethod("BytesToShortInt", BytesToShortInt),
			new LuaMethod("Clear", Clear),
			new LuaMethod("AddLength", AddLength),
			new LuaMethod("LuaJoinShort", LuaJoinShort),
			new LuaMethod("LuaWriteUTF_1", LuaWriteUTF_1),
			new LuaMethod("LuaWriteUTF_2", LuaWriteUTF_2),
			new LuaMethod("LuaWriteInt", LuaWriteInt),
			new LuaMethod("LuaWriteShort", LuaWriteShort),
			new LuaMethod("LuaWriteByte", LuaWriteByte),
			new LuaMethod("LuaWriteBytes", LuaWriteBytes),
			new LuaMethod("LuaReadUTF_1", LuaReadUTF_1),
			new LuaMethod("LuaReadUTF_2", LuaReadUTF_2),
			new LuaMethod("LuaReadInt", LuaReadInt),
			new LuaMethod("LuaReadShort", LuaReadShort),
			new LuaMethod("LuaReadByte", LuaReadByte),
			new LuaMethod("LuaReadBool", LuaReadBool),
			new LuaMethod("LuaReadbytes", LuaReadbytes),
			new LuaMethod("LuaClear", LuaClear),
			new LuaMethod("LuaGetLength", LuaGetLength),
			new LuaMethod("New", _CreateHHByteArray),
			new LuaMethod("GetClassType", GetClassType),
		};

		// length and offset get a null setter, so Lua can read them but not assign them; only
		// mByte is writable from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("mByte", get_mByte, set_mByte),
			new LuaField("length", get_length, null),
			new LuaField("offset", get_offset, null),
		};

		// The library name given here must agree with the type name that GetNetObjectSelf checks
		// in the instance callbacks below.
		LuaScriptMgr.RegisterLib(L, "HHByteArray", typeof(HHByteArray), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateHHByteArray(IntPtr L)
	{
		// lua_gettop gives the number of arguments Lua passed, which selects the constructor form.
		int count = LuaDLL.lua_gettop(L);

		// Only the one-argument form exists: HHByteArray.New(64) gives count 1, and the Lua number
		// arrives as a double that is passed unchanged to the HHByteArray(double) constructor.
		if (count == 1)
		{
			System.Double num = LuaScriptMgr.GetNumber(L, 1);
			HHByteArray obj = new HHByteArray(num);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error, so control is not expected to reach the return 0 that
			// follows.
			LuaDLL.luaL_error(L, "invalid arguments to method: HHByteArray.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mByte(IntPtr L)
	{
		// For a field read, slot 1 holds the value being indexed; GetLuaObject yields null when it
		// is not an HHByteArray.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HHByteArray obj = (HHByteArray)o;

		// The two messages separate indexing a Lua table, where the member name is unknown, from
		// indexing nil or another non-object value.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mByte");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mByte on a nil value");
			}
		}

		// The whole byte array is pushed to Lua through PushArray rather than as a single value.
		LuaScriptMgr.PushArray(L, obj.mByte);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_length(IntPtr L)
	{
		// Same null check and error messages as get_mByte, applied to the read-only length field.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HHByteArray obj = (HHByteArray)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name length");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index length on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.length);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_offset(IntPtr L)
	{
		// Same pattern as get_length, for the read-only offset field.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HHByteArray obj = (HHByteArray)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name offset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index offset on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.offset);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mByte(IntPtr L)
	{
		// The target object is taken from slot 1 exactly as in the getters.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HHByteArray obj = (HHByteArray)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mByte");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mByte on a nil value");
			}
		}

		// The assigned value is read from slot 3, not slot 2, and must be a Lua array of numbers
		// convertible to bytes.
		obj.mByte = LuaScriptMgr.GetArrayNumber<System.Byte>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int JoinShort(IntPtr L)
	{
		// CheckArgsCount rejects any call that does not pass exactly self plus one value.
		LuaScriptMgr.CheckArgsCount(L, 2);
		HHByteArray obj = (HHByteArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "HHByteArray");
		// Lua numbers are doubles; the cast truncates toward zero, so 3.7 becomes 3 before
		// JoinShort sees it.
		System.Int16 arg0 = (System.Int16)LuaScriptMgr.GetNumber(L, 2);
		obj.JoinShort(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int WriteUTF(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Overload choice depends only on argument count: buf:WriteUTF("hi") gives count 2 and
		// calls WriteUTF(string), while buf:WriteUTF("hi", 8) gives count 3 and calls
		// WriteUTF(string, int).
		if (count == 2)
		{
			HHByteArray obj = (HHByteArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "HHByteArray");
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.WriteUTF(arg0);
			return 0;
		}
		else if (count == 3)
		{
			HHByteArray obj = (HHByteArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "HHByteArray");
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
			System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			obj.WriteUTF(arg0, arg1);
			return 0;
		}

		// Reached for any other argument count, such as a call with no string.
		LuaDLL.luaL_error(L, "invalid arguments to method: HHByteArray.WriteUTF");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int WriteInt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HHByteArray obj = (HHByteArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "HHByteArray");
		// The double from Lua is truncated to Int32 before writing.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.WriteInt(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int WriteShort(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HHByteArray obj = (HHByteArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "HHByteArray");
		// Like JoinShort, the value is narrowed to Int16 before being handed over.
		System.Int16 arg0 = (System.Int16)LuaScriptMgr.GetNumber(L, 2);
		obj.WriteShort(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int WriteByte(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HHByteArray obj = (HHByteArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "HHByteArray");
		// The Lua number is narrowed to a single byte before WriteByte receives it.
		System.Byte arg0 = (System.Byte)LuaScriptMgr.GetNumber(L, 2);
		obj.WriteByte(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int WriteBytes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HHByteArray obj = (HHByteArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "HHByteArray");
		// The argument must be a Lua array of numbers, converted to a byte array before being
		// appended.
		System.Byte[] arg0 = LuaScriptMgr.GetArrayNumber<System.Byte>(L, 2);
		obj.WriteBytes(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ReadUTF(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Count 1 (self only) calls ReadUTF(); count 2 passes an extra Int32 to ReadUTF(int).
		if (count == 1)
		{
			HHByteArray obj = (HHByteArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "HHByteArray");
			System.String o = obj.ReadUTF();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			HHByteArray obj = (HHByteArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "HHByteArray");
			System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
			System.String o = obj.ReadUTF(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: HHByteArray.ReadUTF");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ReadInt(IntPtr L)
	{
		// Read callbacks take only self, and each one pushes the value that the HHByteArray read
		// returns.
		LuaScriptMgr.CheckArgsCount(L, 1);
		HHByteArray obj = (HHByteArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "HHByteArray");
		System.Int32 o = obj.ReadInt();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ReadShort(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HHByteArray obj = (HHByteArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "HHByteArray");
		System.Int16 o = obj.ReadShort();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ReadByte(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HHByteArray obj = (HHByteArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "HHByteArray");
		// ReadByte returns an Int32 here, which reaches Lua as a plain number.
		System.Int32 o = obj.ReadByte();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ReadBool(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HHByteArray obj = (HHByteArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "HHByteArray");
		// The bool is pushed as a Lua boolean, not as a number.
		System.Boolean o = obj.ReadBool();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Readbytes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HHByteArray obj = (HHByteArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "HHByteArray");
		// The requested byte count is truncated from the Lua number; the resulting byte array goes
		// back to Lua through PushArray.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Byte[] o = obj.Readbytes(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int BytesToShortInt(IntPtr L)
	{
		// Static helper: there is no self, so slot 1 is the byte array itself.
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Byte[] arg0 = LuaScriptMgr.GetArrayNumber<System.Byte>(L, 1);
		System.Int32 o = HHByteArray.BytesToShortInt(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HHByteArray obj = (HHByteArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "HHByteArray");
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddLength(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HHByteArray obj = (HHByteArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "HHByteArray");
		// The count to add is truncated to Int32 before AddLength is called.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.AddLength(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaJoinShort(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Static entry point taking one number: the Lua number is converted to a pointer-sized
		// IntPtr and the Int32 result is pushed back.
		System.IntPtr arg0 = (System.IntPtr)LuaScriptMgr.GetNumber(L, 1);
		System.Int32 o = HHByteArray.LuaJoinShort(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaWriteUTF_1(IntPtr L)
	{
		// Separate _1 and _2 static entries exist here, unlike WriteUTF above, which picks its
		// overload by argument count.
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IntPtr arg0 = (System.IntPtr)LuaScriptMgr.GetNumber(L, 1);
		System.Int32 o = HHByteArray.LuaWriteUTF_1(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaWriteUTF_2(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IntPtr arg0 = (System.IntPtr)LuaScriptMgr.GetNumber(L, 1);
		System.Int32 o = HHByteArray.LuaWriteUTF_2(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaWriteInt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Same single-number-to-IntPtr forwarding as LuaJoinShort; only the target static method
		// differs.
		System.IntPtr arg0 = (System.IntPtr)LuaScriptMgr.GetNumber(L, 1);
		System.Int32 o = HHByteArray.LuaWriteInt(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaWriteShort(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IntPtr arg0 = (System.IntPtr)LuaScriptMgr.GetNumber(L, 1);
		System.Int32 o = HHByteArray.LuaWriteShort(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaWriteByte(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IntPtr arg0 = (System.IntPtr)LuaScriptMgr.GetNumber(L, 1);
		System.Int32 o = HHByteArray.LuaWriteByte(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaWriteBytes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IntPtr arg0 = (System.IntPtr)LuaScriptMgr.GetNumber(L, 1);
		System.Int32 o = HHByteArray.LuaWriteBytes(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaReadUTF_1(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IntPtr arg0 = (System.IntPtr)LuaScriptMgr.GetNumber(L, 1);
		// ReadUTF likewise has two static entries, each forwarding the converted IntPtr and
		// pushing the Int32 result.
		System.Int32 o = HHByteArray.LuaReadUTF_1(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaReadUTF_2(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IntPtr arg0 = (System.IntPtr)LuaScriptMgr.GetNumber(L, 1);
		System.Int32 o = HHByteArray.LuaReadUTF_2(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaReadInt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IntPtr arg0 = (System.IntPtr)LuaScriptMgr.GetNumber(L, 1);
		// Read-side static entries follow the identical pattern and push whatever Int32
		// HHByteArray returns.
		System.Int32 o = HHByteArray.LuaReadInt(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaReadShort(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IntPtr arg0 = (System.IntPtr)LuaScriptMgr.GetNumber(L, 1);
		System.Int32 o = HHByteArray.LuaReadShort(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaReadByte(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IntPtr arg0 = (System.IntPtr)LuaScriptMgr.GetNumber(L, 1);
		System.Int32 o = HHByteArray.LuaReadByte(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaReadBool(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IntPtr arg0 = (System.IntPtr)LuaScriptMgr.GetNumber(L, 1);
		// Even the bool-named static entry returns Int32 here, so Lua receives a number rather
		// than a boolean.
		System.Int32 o = HHByteArray.LuaReadBool(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaReadbytes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IntPtr arg0 = (System.IntPtr)LuaScriptMgr.GetNumber(L, 1);
		System.Int32 o = HHByteArray.LuaReadbytes(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaClear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IntPtr arg0 = (System.IntPtr)LuaScriptMgr.GetNumber(L, 1);
		// LuaClear pushes an Int32 result, unlike the instance Clear above, which pushes nothing.
		System.Int32 o = HHByteArray.LuaClear(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaGetLength(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IntPtr arg0 = (System.IntPtr)LuaScriptMgr.GetNumber(L, 1);
		// Last registered static entry, forwarding the converted IntPtr to
		// HHByteArray.LuaGetLength and pushing its Int32 result.
		System.Int32 o = HHByteArray.LuaGetLength(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
