/*
 * Gives Lua scripts a library named "DelegateFactory" that turns Lua functions into .NET
 * delegates. Almost every exported function takes exactly one Lua function from stack slot 1. It
 * passes that function to the DelegateFactory method of the same name and pushes the Delegate that
 * comes back. Script code can then hand the result to C# APIs that expect that delegate type.
 * Clear forwards to DelegateFactory.Clear with no arguments. GetClassType returns the cached Type,
 * and New always raises a Lua error because the class cannot be constructed from Lua.
 */
using System;
using LuaInterface;

public class DelegateFactoryWrap
{
	public DelegateFactoryWrap()
	{
	}

	/// <summary>
	/// The Type is computed once, so GetClassType can push the same object on every call.
	/// </summary>
	private static Type classType = typeof(DelegateFactory);

	public static void Register(IntPtr L)
	{
		// The string in each entry is the name Lua calls. It matches the C# method name here, but
		// renaming only the method leaves the Lua name unchanged, and editing the string breaks
		// existing scripts.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Action_GameObject", Action_GameObject),
			new LuaMethod("Action", Action),
			new LuaMethod("UnityEngine_Events_UnityAction", UnityEngine_Events_UnityAction),
			new LuaMethod("System_Reflection_MemberFilter", System_Reflection_MemberFilter),
			new LuaMethod("System_Reflection_TypeFilter", System_Reflection_TypeFilter),
			new LuaMethod("UIWidget_OnDimensionsChanged", UIWidget_OnDimensionsChanged),
			new LuaMethod("UIWidget_OnPostFillCallback", UIWidget_OnPostFillCallback),
			new LuaMethod("UIWidget_HitCheck", UIWidget_HitCheck),
			new LuaMethod("Font_FontTextureRebuildCallback", Font_FontTextureRebuildCallback),
			new LuaMethod("Action_Font", Action_Font),
			new LuaMethod("AudioClip_PCMReaderCallback", AudioClip_PCMReaderCallback),
			new LuaMethod("AudioClip_PCMSetPositionCallback", AudioClip_PCMSetPositionCallback),
			new LuaMethod("Application_LogCallback", Application_LogCallback),
			new LuaMethod("UICamera_OnScreenResize", UICamera_OnScreenResize),
			new LuaMethod("UICamera_OnCustomInput", UICamera_OnCustomInput),
			new LuaMethod("GUI_WindowFunction", GUI_WindowFunction),
			new LuaMethod("UIProgressBar_OnDragFinished", UIProgressBar_OnDragFinished),
			new LuaMethod("UIGrid_OnReposition", UIGrid_OnReposition),
			new LuaMethod("Comparison_Transform", Comparison_Transform),
			new LuaMethod("UIInput_OnValidate", UIInput_OnValidate),
			new LuaMethod("UIScrollView_OnDragNotification", UIScrollView_OnDragNotification),
			new LuaMethod("EventDelegate_Callback", EventDelegate_Callback),
			new LuaMethod("SpringPanel_OnFinished", SpringPanel_OnFinished),
			new LuaMethod("UICenterOnChild_OnCenterCallback", UICenterOnChild_OnCenterCallback),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreateDelegateFactory),
			new LuaMethod("GetClassType", GetClassType),
		};

		// This overload is given only the name and the method table, with no fields and no base
		// type, so Lua sees functions only and no properties.
		LuaScriptMgr.RegisterLib(L, "DelegateFactory", regs);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDelegateFactory(IntPtr L)
	{
		// Unlike ConfigWrap's New, this one rejects every call, including one with no arguments.
		LuaDLL.luaL_error(L, "DelegateFactory class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Action_GameObject(IntPtr L)
	{
		// The argument count is checked against 1 before slot 1 is read as a LuaFunction.
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		// The wrapper sees only the base Delegate type, so whichever concrete delegate
		// DelegateFactory builds is what Lua receives.
		Delegate ret = DelegateFactory.Action_GameObject(func);
		LuaScriptMgr.Push(L, ret);
		// Exactly one value, the delegate, has been pushed, so the function returns 1.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Action(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		// Same pattern as Action_GameObject; only the DelegateFactory method called differs.
		Delegate ret = DelegateFactory.Action(func);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnityEngine_Events_UnityAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		Delegate ret = DelegateFactory.UnityEngine_Events_UnityAction(func);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int System_Reflection_MemberFilter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		// The Lua function is handed over without inspection. Any check that its parameters fit
		// the delegate's signature can only happen inside DelegateFactory or when the delegate is
		// invoked.
		Delegate ret = DelegateFactory.System_Reflection_MemberFilter(func);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int System_Reflection_TypeFilter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		Delegate ret = DelegateFactory.System_Reflection_TypeFilter(func);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIWidget_OnDimensionsChanged(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		Delegate ret = DelegateFactory.UIWidget_OnDimensionsChanged(func);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIWidget_OnPostFillCallback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		Delegate ret = DelegateFactory.UIWidget_OnPostFillCallback(func);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIWidget_HitCheck(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		Delegate ret = DelegateFactory.UIWidget_HitCheck(func);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Font_FontTextureRebuildCallback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		// Same one-argument pattern; the pushed value is the delegate DelegateFactory builds for
		// this callback.
		Delegate ret = DelegateFactory.Font_FontTextureRebuildCallback(func);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Action_Font(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		Delegate ret = DelegateFactory.Action_Font(func);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AudioClip_PCMReaderCallback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		Delegate ret = DelegateFactory.AudioClip_PCMReaderCallback(func);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AudioClip_PCMSetPositionCallback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		Delegate ret = DelegateFactory.AudioClip_PCMSetPositionCallback(func);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Application_LogCallback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		// Each call builds and pushes the delegate from the Lua function given in that call;
		// nothing in this wrapper stores or reuses earlier results.
		Delegate ret = DelegateFactory.Application_LogCallback(func);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UICamera_OnScreenResize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		Delegate ret = DelegateFactory.UICamera_OnScreenResize(func);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UICamera_OnCustomInput(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		Delegate ret = DelegateFactory.UICamera_OnCustomInput(func);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GUI_WindowFunction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		Delegate ret = DelegateFactory.GUI_WindowFunction(func);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIProgressBar_OnDragFinished(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		Delegate ret = DelegateFactory.UIProgressBar_OnDragFinished(func);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIGrid_OnReposition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		Delegate ret = DelegateFactory.UIGrid_OnReposition(func);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Comparison_Transform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		// Same pattern; Lua gets back a Delegate that C# code can use where this delegate type is
		// expected.
		Delegate ret = DelegateFactory.Comparison_Transform(func);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIInput_OnValidate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		Delegate ret = DelegateFactory.UIInput_OnValidate(func);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIScrollView_OnDragNotification(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		Delegate ret = DelegateFactory.UIScrollView_OnDragNotification(func);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EventDelegate_Callback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		Delegate ret = DelegateFactory.EventDelegate_Callback(func);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SpringPanel_OnFinished(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		Delegate ret = DelegateFactory.SpringPanel_OnFinished(func);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UICenterOnChild_OnCenterCallback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		// The last converter follows the same check, read, build and push order as all the others
		// above.
		Delegate ret = DelegateFactory.UICenterOnChild_OnCenterCallback(func);
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		// Clear takes no arguments, so the count is checked against 0 rather than 1.
		LuaScriptMgr.CheckArgsCount(L, 0);
		// All the work of clearing is done inside DelegateFactory.Clear; this wrapper only
		// forwards the call.
		DelegateFactory.Clear();
		// Nothing is pushed, so Lua receives no return values from Clear.
		return 0;
	}
}
