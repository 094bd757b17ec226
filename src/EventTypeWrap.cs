/*
 * Makes the values of UnityEngine.EventType readable from Lua scripts. The static enums table
 * pairs each Lua-visible name with a C# callback, and Register hands that table to
 * LuaScriptMgr.RegisterLib under the name UnityEngine.EventType. Each getter callback pushes one
 * fixed enum value onto the Lua stack. IntToEnum goes the other way, turning a Lua number into an
 * EventType. No state is written after the table is built, so the callbacks can run in any order.
 */
using System;
using LuaInterface;

public class EventTypeWrap
{
    public EventTypeWrap() { }
	/// <summary>
	/// Name-to-callback table handed to RegisterLib. It holds 31 entries: 17 capitalized names, 13
	/// lower-case aliases and IntToEnum. Each alias pushes the same value as its capitalized
	/// partner, so mouseDown and MouseDown both yield EventType.MouseDown. Adding a member means
	/// adding both an entry here and its getter below.
	/// </summary>
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("MouseDown", GetMouseDown),
		new LuaMethod("MouseUp", GetMouseUp),
		new LuaMethod("MouseMove", GetMouseMove),
		new LuaMethod("MouseDrag", GetMouseDrag),
		new LuaMethod("KeyDown", GetKeyDown),
		new LuaMethod("KeyUp", GetKeyUp),
		new LuaMethod("ScrollWheel", GetScrollWheel),
		new LuaMethod("Repaint", GetRepaint),
		new LuaMethod("Layout", GetLayout),
		new LuaMethod("DragUpdated", GetDragUpdated),
		new LuaMethod("DragPerform", GetDragPerform),
		new LuaMethod("DragExited", GetDragExited),
		new LuaMethod("Ignore", GetIgnore),
		new LuaMethod("Used", GetUsed),
		new LuaMethod("ValidateCommand", GetValidateCommand),
		new LuaMethod("ExecuteCommand", GetExecuteCommand),
		new LuaMethod("ContextClick", GetContextClick),
		new LuaMethod("mouseDown", GetmouseDown),
		new LuaMethod("mouseUp", GetmouseUp),
		new LuaMethod("mouseMove", GetmouseMove),
		new LuaMethod("mouseDrag", GetmouseDrag),
		new LuaMethod("keyDown", GetkeyDown),
		new LuaMethod("keyUp", GetkeyUp),
		new LuaMethod("scrollWheel", GetscrollWheel),
		new LuaMethod("repaint", Getrepaint),
		new LuaMethod("layout", Getlayout),
		new LuaMethod("dragUpdated", GetdragUpdated),
		new LuaMethod("dragPerform", GetdragPerform),
		new LuaMethod("ignore", Getignore),
		new LuaMethod("used", Getused),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	/// <summary>
	/// The enums table is built by the static field initializer before this method first reads it,
	/// so it can be called as soon as a Lua state exists.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.EventType", typeof(UnityEngine.EventType), enums);
	}
	
	/// <summary>
	/// Marks the static method as a callback that native Lua code may invoke, which ahead-of-time
	/// compiled platforms need for methods passed as a LuaCSFunction.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMouseDown(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.MouseDown);
		// The return value tells Lua how many results were pushed; every getter pushes exactly one
		// value and so returns 1.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMouseUp(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.MouseUp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMouseMove(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.MouseMove);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMouseDrag(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.MouseDrag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetKeyDown(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.KeyDown);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetKeyUp(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.KeyUp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetScrollWheel(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.ScrollWheel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRepaint(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.Repaint);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLayout(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.Layout);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDragUpdated(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.DragUpdated);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDragPerform(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.DragPerform);
		return 1;
	}

	/// <summary>
	/// Has no lower-case alias in the table, so Lua reaches it only as DragExited; the same holds
	/// for ValidateCommand, ExecuteCommand and ContextClick.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDragExited(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.DragExited);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetIgnore(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.Ignore);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetUsed(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.Used);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetValidateCommand(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.ValidateCommand);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetExecuteCommand(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.ExecuteCommand);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetContextClick(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.ContextClick);
		return 1;
	}

	/// <summary>
	/// From here down to Getused, each getter backs a lower-case alias and pushes the same value as
	/// its capitalized twin, so a change to one of a pair should be mirrored in the other.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetmouseDown(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.MouseDown);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetmouseUp(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.MouseUp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetmouseMove(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.MouseMove);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetmouseDrag(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.MouseDrag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetkeyDown(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.KeyDown);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetkeyUp(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.KeyUp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetscrollWheel(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.ScrollWheel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Getrepaint(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.Repaint);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Getlayout(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.Layout);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetdragUpdated(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.DragUpdated);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetdragPerform(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.DragPerform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Getignore(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.Ignore);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Getused(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.EventType.Used);
		return 1;
	}

	/// <summary>
	/// Reads the first Lua argument as a number, converts it to an EventType and pushes it back,
	/// letting scripts turn stored integers into enum values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields a double and the cast truncates toward zero, so an argument of 2.9
		// becomes 2 and -1.5 becomes -1.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// Any integer is accepted here, including ones no named member carries; the resulting
		// EventType simply holds that underlying value.
		UnityEngine.EventType o = (UnityEngine.EventType)arg0;
		LuaScriptMgr.Push(L, o);
		// One result, the converted enum, is left for the Lua caller.
		return 1;
	}
}
