using System;
using System.Collections.Generic;
using System.Reflection;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Turns Lua functions into .NET delegates. Calling a delegate calls its Lua function with the
/// delegate's arguments; one with a result gives the function's first result as that type. Clear
/// releases the functions, after which the delegates do nothing and give their type's default.
/// </summary>
public static class DelegateFactory
{
    private static List<LuaFunction> functions = new List<LuaFunction>();

    private static LuaFunction Hold(LuaFunction func)
    {
        functions.Add(func);
        return func;
    }

    private static T Result<T>(object[] results)
    {
        if (results == null || results.Length == 0 || results[0] == null) return default(T);
        if (results[0] is T) return (T)results[0];
        return (T)Convert.ChangeType(results[0], typeof(T));
    }

    public static void Clear()
    {
        foreach (LuaFunction func in functions)
        {
            func.Dispose();
        }
        functions.Clear();
    }

    public static Delegate Action_GameObject(LuaFunction func)
    {
        Hold(func);
        return new Action<GameObject>(go => LuaManager.CallFunction(func, go));
    }

    public static Delegate Action(LuaFunction func)
    {
        Hold(func);
        return new Action(() => LuaManager.CallFunction(func));
    }

    public static Delegate UnityEngine_Events_UnityAction(LuaFunction func)
    {
        Hold(func);
        return new UnityEngine.Events.UnityAction(() => LuaManager.CallFunction(func));
    }

    public static Delegate System_Reflection_MemberFilter(LuaFunction func)
    {
        Hold(func);
        return new MemberFilter((m, criteria) => Result<bool>(LuaManager.CallFunction(func, m, criteria)));
    }

    public static Delegate System_Reflection_TypeFilter(LuaFunction func)
    {
        Hold(func);
        return new TypeFilter((t, criteria) => Result<bool>(LuaManager.CallFunction(func, t, criteria)));
    }

    public static Delegate UIWidget_OnDimensionsChanged(LuaFunction func)
    {
        Hold(func);
        return new UIWidget.OnDimensionsChanged(() => LuaManager.CallFunction(func));
    }

    public static Delegate UIWidget_OnPostFillCallback(LuaFunction func)
    {
        Hold(func);
        return new UIWidget.OnPostFillCallback((widget, bufferOffset) => LuaManager.CallFunction(func, widget, bufferOffset));
    }

    public static Delegate UIWidget_HitCheck(LuaFunction func)
    {
        Hold(func);
        return new UIWidget.HitCheck(worldPos => Result<bool>(LuaManager.CallFunction(func, worldPos)));
    }

    public static Delegate Font_FontTextureRebuildCallback(LuaFunction func)
    {
        Hold(func);
        return new Font.FontTextureRebuildCallback(() => LuaManager.CallFunction(func));
    }

    public static Delegate Action_Font(LuaFunction func)
    {
        Hold(func);
        return new Action<Font>(font => LuaManager.CallFunction(func, font));
    }

    public static Delegate AudioClip_PCMReaderCallback(LuaFunction func)
    {
        Hold(func);
        return new AudioClip.PCMReaderCallback(data => LuaManager.CallFunction(func, data));
    }

    public static Delegate AudioClip_PCMSetPositionCallback(LuaFunction func)
    {
        Hold(func);
        return new AudioClip.PCMSetPositionCallback(position => LuaManager.CallFunction(func, position));
    }

    public static Delegate Application_LogCallback(LuaFunction func)
    {
        Hold(func);
        return new Application.LogCallback((condition, stackTrace, type) => LuaManager.CallFunction(func, condition, stackTrace, type));
    }

    public static Delegate UICamera_OnScreenResize(LuaFunction func)
    {
        Hold(func);
        return new UICamera.OnScreenResize(() => LuaManager.CallFunction(func));
    }

    public static Delegate UICamera_OnCustomInput(LuaFunction func)
    {
        Hold(func);
        return new UICamera.OnCustomInput(() => LuaManager.CallFunction(func));
    }

    public static Delegate GUI_WindowFunction(LuaFunction func)
    {
        Hold(func);
        return new GUI.WindowFunction(id => LuaManager.CallFunction(func, id));
    }

    public static Delegate UIProgressBar_OnDragFinished(LuaFunction func)
    {
        Hold(func);
        return new UIProgressBar.OnDragFinished(() => LuaManager.CallFunction(func));
    }

    public static Delegate UIGrid_OnReposition(LuaFunction func)
    {
        Hold(func);
        return new UIGrid.OnReposition(() => LuaManager.CallFunction(func));
    }

    public static Delegate Comparison_Transform(LuaFunction func)
    {
        Hold(func);
        return new Comparison<Transform>((a, b) => Result<int>(LuaManager.CallFunction(func, a, b)));
    }

    public static Delegate UIInput_OnValidate(LuaFunction func)
    {
        Hold(func);
        return new UIInput.OnValidate((text, charIndex, addedChar) => Result<char>(LuaManager.CallFunction(func, text, charIndex, addedChar.ToString())));
    }

    public static Delegate UIScrollView_OnDragNotification(LuaFunction func)
    {
        Hold(func);
        return new UIScrollView.OnDragNotification(() => LuaManager.CallFunction(func));
    }

    public static Delegate EventDelegate_Callback(LuaFunction func)
    {
        Hold(func);
        return new EventDelegate.Callback(() => LuaManager.CallFunction(func));
    }

    public static Delegate SpringPanel_OnFinished(LuaFunction func)
    {
        Hold(func);
        return new SpringPanel.OnFinished(() => LuaManager.CallFunction(func));
    }

    public static Delegate UICenterOnChild_OnCenterCallback(LuaFunction func)
    {
        Hold(func);
        return new UICenterOnChild.OnCenterCallback(centeredObject => LuaManager.CallFunction(func, centeredObject));
    }
}
