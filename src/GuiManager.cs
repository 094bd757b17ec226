/*
 * Bridges Unity's immediate-mode GUI to a Lua runtime and draws a loading screen until that
 * runtime is ready. While LuaManager.IsInit is false, OnGUI draws a full-screen background, a
 * centered logo and a caption; once it is true, Update and OnGUI forward each frame and GUI event
 * to Lua functions of the same names. init() stores a set of static C# callbacks as fields of the
 * Lua global table GUI. Each callback reads positional arguments from the Lua stack, fills the
 * shared static rects, calls a Unity GUI routine, pops its arguments and pushes any results.
 * AddPanel and RemovePanel reach instance state through _instance, so Awake must have run before
 * Lua calls them.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;
using System;

public class GuiManager : MonoBehaviour
{
    private LuaFunction mLuaPanelFunc;
    private LuaFunction mLuaUpdateFunc;

    /// <summary>
    /// Scratch rects shared by every callback and overwritten field by field on each call, so no
    /// Rect is built per GUI call; mRect is the on-screen position and mRect2 is the second rect
    /// some calls need.
    /// </summary>
    private static UnityEngine.Rect mRect;
    private static UnityEngine.Rect mRect2;

    /// <summary>
    /// Scroll position scratch used only by BeginScrollView2; it ends up holding the position
    /// GUI.BeginScrollView returned last.
    /// </summary>
    private static Vector2 mVector2;

    /// <summary>
    /// Reused by CalcHeight and CalcSize, which overwrite its text before each measurement.
    /// </summary>
    private static GUIContent content = new GUIContent();


    /// <summary>
    /// Centered logo on the loading screen; Awake replaces any inspector value with a texture
    /// loaded from Resources.
    /// </summary>
    public Texture2D bg;
    /// <summary>
    /// Stretched over the whole screen behind the logo while Lua is not initialized.
    /// </summary>
    public Texture2D bg1;

 	/// <summary>
 	/// Style of the loading-screen caption, set to white, size 30, centered text in Start.
 	/// </summary>
 	public GUIStyle guiStyle = new GUIStyle();
    /// <summary>
    /// Panel names kept without duplicates by AddPanel and emptied of entries by RemovePanel.
    /// </summary>
    public List<string> panels = new List<string>();

    /// <summary>
    /// Set by OnApplicationFocus and cleared at the start of every Update and after every
    /// OnApplicationPause, so it is true only if a focus message arrived since the last frame.
    /// </summary>
    private bool isFocus = false;


    /// <summary>
    /// The most recent instance to run Awake; the static panel callbacks have no other way to reach
    /// the panels list.
    /// </summary>
    private static GuiManager _instance;

    private void Awake()
    {
        _instance = this;
        // The logo file name comes from metadata, e.g. a value of "abc" loads Resources path
        // "Texture/Icon/abc".
        string logoname = YJManager.GetMetaData("logoname");
        _instance.bg = Resources.Load<Texture2D>("Texture/Icon/" + logoname);
    }


	// Use this for initialization
	private void Start ()
	{
        // Caps Time.deltaTime at 0.33 seconds (330 / 1000), so one slow frame never reports a
        // longer step than that.
        Time.maximumDeltaTime = 330f / 1000f;

        // Gives the shared rects known zero values before any callback writes into them.
        mRect = new UnityEngine.Rect(0,0,0,0);
        mRect2 = new UnityEngine.Rect(0, 0, 0, 0);

		guiStyle.normal.textColor = Color.white;
		guiStyle.fontSize = 30;
		guiStyle.alignment = TextAnchor.MiddleCenter;
	}
	
	// Update is called once per frame
	private void Update () {
        // Cleared first so a focus message is only noticed if it arrives after this frame's
        // Update.
        isFocus = false;
        if (LuaManager.IsInit)
        {
            // Only once Lua is initialized: LuaManager.UpdatePushError runs first, then the
            // Lua-side Update is called through LuaManager.
            LuaManager.UpdatePushError();
            LuaManager.CallFunction("Update");
        }
	}

    /// <summary>
    /// The delegates are kept in static fields so they stay reachable while native Lua holds their
    /// function pointers; a delegate only referenced by the push call could be garbage-collected
    /// and the pointer left dangling.
    /// </summary>
    private static LuaCSFunction CSDrawTextureFunc_1;
    private static LuaCSFunction CSDrawTextureFunc_2;
    private static LuaCSFunction CSDrawTextureFunc_3;
    private static LuaCSFunction CSLabelFunc_1;
    private static LuaCSFunction CSLabelFunc_2;
    private static LuaCSFunction CSButtonFunc_1;
    private static LuaCSFunction CSButtonFunc_2;
    private static LuaCSFunction CSPasswordFieldFunc;
    private static LuaCSFunction CSTextFieldFunc;
    private static LuaCSFunction CSHorizontalSliderFunc;
    private static LuaCSFunction CSBeginScrollViewFunc;
    private static LuaCSFunction CSBeginScrollViewFunc2;
    private static LuaCSFunction CSEndScrollViewFunc;
    private static LuaCSFunction CSBeginGroupFunc;
    private static LuaCSFunction CSEndGroupFunc;
    private static LuaCSFunction CSSetColorFunc;
    private static LuaCSFunction CSSetEnabledFunc;
    private static LuaCSFunction CSFocusControlFunc;
    private static LuaCSFunction CSCalcHeightFunc;
    private static LuaCSFunction CSCalcSizeFunc;
    private static LuaCSFunction CSRotateAroundPivot;
    private static LuaCSFunction CSAddPanel;
    private static LuaCSFunction CSRemovePanel;

    /// <summary>
    /// Must run after LuaManager.luaState exists and a global table named GUI has been created on
    /// the Lua side. lua_getglobal leaves that table on top of the stack; each block then pushes a
    /// string key and a function, so the stack is table, key, value and index -3 is the table.
    /// lua_settable stores the pair and pops both, leaving the table on top again, which is why
    /// every block can use -3. A new binding follows the same three calls and must come before the
    /// final lua_settop.
    /// </summary>
    public static void init()
    {
        LuaDLL.lua_getglobal(LuaManager.luaState, "GUI");

        CSDrawTextureFunc_1 = new LuaCSFunction(DrawTexture_1);
        LuaDLL.lua_pushstring(LuaManager.luaState, "CSDrawTextureFunc_1");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CSDrawTextureFunc_1);
        LuaDLL.lua_settable(LuaManager.luaState, -3);

        CSDrawTextureFunc_2 = new LuaCSFunction(DrawTexture_2);
        LuaDLL.lua_pushstring(LuaManager.luaState, "CSDrawTextureFunc_2");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CSDrawTextureFunc_2);
        LuaDLL.lua_settable(LuaManager.luaState, -3);

        CSDrawTextureFunc_3 = new LuaCSFunction(DrawTexture_3);
        LuaDLL.lua_pushstring(LuaManager.luaState, "CSDrawTextureFunc_3");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CSDrawTextureFunc_3);
        LuaDLL.lua_settable(LuaManager.luaState, -3);

        CSLabelFunc_1 = new LuaCSFunction(Label_1);
        LuaDLL.lua_pushstring(LuaManager.luaState, "CSLabelFunc_1");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CSLabelFunc_1);
        LuaDLL.lua_settable(LuaManager.luaState, -3);

        CSLabelFunc_2 = new LuaCSFunction(Label_2);
        LuaDLL.lua_pushstring(LuaManager.luaState, "CSLabelFunc_2");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CSLabelFunc_2);
        LuaDLL.lua_settable(LuaManager.luaState, -3);

        CSButtonFunc_1 = new LuaCSFunction(Button_1);
        LuaDLL.lua_pushstring(LuaManager.luaState, "CSButtonFunc_1");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CSButtonFunc_1);
        LuaDLL.lua_settable(LuaManager.luaState, -3);

        CSButtonFunc_2 = new LuaCSFunction(Button_2);
        LuaDLL.lua_pushstring(LuaManager.luaState, "CSButtonFunc_2");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CSButtonFunc_2);
        LuaDLL.lua_settable(LuaManager.luaState, -3);

        CSPasswordFieldFunc = new LuaCSFunction(PasswordField);
        LuaDLL.lua_pushstring(LuaManager.luaState, "CSPasswordFieldFunc");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CSPasswordFieldFunc);
        LuaDLL.lua_settable(LuaManager.luaState, -3);

        CSTextFieldFunc = new LuaCSFunction(TextField);
        LuaDLL.lua_pushstring(LuaManager.luaState, "CSTextFieldFunc");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CSTextFieldFunc);
        LuaDLL.lua_settable(LuaManager.luaState, -3);

        CSHorizontalSliderFunc = new LuaCSFunction(HorizontalSlider);
        LuaDLL.lua_pushstring(LuaManager.luaState, "CSHorizontalSliderFunc");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CSHorizontalSliderFunc);
        LuaDLL.lua_settable(LuaManager.luaState, -3);

        CSBeginScrollViewFunc = new LuaCSFunction(BeginScrollView);
        LuaDLL.lua_pushstring(LuaManager.luaState, "CSBeginScrollViewFunc");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CSBeginScrollViewFunc);
        LuaDLL.lua_settable(LuaManager.luaState, -3);

        CSBeginScrollViewFunc2 = new LuaCSFunction(BeginScrollView2);
        LuaDLL.lua_pushstring(LuaManager.luaState, "CSBeginScrollViewFunc2");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CSBeginScrollViewFunc2);
        LuaDLL.lua_settable(LuaManager.luaState, -3);

        CSEndScrollViewFunc = new LuaCSFunction(EndScrollView);
        LuaDLL.lua_pushstring(LuaManager.luaState, "CSEndScrollViewFunc");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CSEndScrollViewFunc);
        LuaDLL.lua_settable(LuaManager.luaState, -3);

        CSBeginGroupFunc = new LuaCSFunction(BeginGroup);
        LuaDLL.lua_pushstring(LuaManager.luaState, "CSBeginGroupFunc");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CSBeginGroupFunc);
        LuaDLL.lua_settable(LuaManager.luaState, -3);

        CSEndGroupFunc = new LuaCSFunction(EndGroup);
        LuaDLL.lua_pushstring(LuaManager.luaState, "CSEndGroupFunc");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CSEndGroupFunc);
        LuaDLL.lua_settable(LuaManager.luaState, -3);

        CSSetColorFunc = new LuaCSFunction(SetColor);
        LuaDLL.lua_pushstring(LuaManager.luaState, "CSSetColorFunc");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CSSetColorFunc);
        LuaDLL.lua_settable(LuaManager.luaState, -3);

        CSSetEnabledFunc = new LuaCSFunction(SetEnabled);
        LuaDLL.lua_pushstring(LuaManager.luaState, "CSSetEnabledFunc");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CSSetEnabledFunc);
        LuaDLL.lua_settable(LuaManager.luaState, -3);

        CSFocusControlFunc = new LuaCSFunction(FocusControl);
        LuaDLL.lua_pushstring(LuaManager.luaState, "CSFocusControlFunc");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CSFocusControlFunc);
        LuaDLL.lua_settable(LuaManager.luaState, -3);

        CSCalcHeightFunc = new LuaCSFunction(CalcHeight);
        LuaDLL.lua_pushstring(LuaManager.luaState, "CSCalcHeightFunc");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CSCalcHeightFunc);
        LuaDLL.lua_settable(LuaManager.luaState, -3);

        CSCalcSizeFunc = new LuaCSFunction(CalcSize);
        LuaDLL.lua_pushstring(LuaManager.luaState, "CSCalcSizeFunc");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CSCalcSizeFunc);
        LuaDLL.lua_settable(LuaManager.luaState, -3);

        CSRotateAroundPivot = new LuaCSFunction(RotateAroundPivot);
        LuaDLL.lua_pushstring(LuaManager.luaState, "CSRotateAroundPivot");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CSRotateAroundPivot);
        LuaDLL.lua_settable(LuaManager.luaState, -3);


        CSAddPanel = new LuaCSFunction(AddPanel);
        LuaDLL.lua_pushstring(LuaManager.luaState, "CSAddPanel");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CSAddPanel);
        LuaDLL.lua_settable(LuaManager.luaState, -3);

        CSRemovePanel = new LuaCSFunction(RemovePanel);
        LuaDLL.lua_pushstring(LuaManager.luaState, "CSRemovePanel");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CSRemovePanel);
        LuaDLL.lua_settable(LuaManager.luaState, -3);

        // Empties the whole stack, dropping the GUI table pushed at the start so init leaves
        // nothing behind.
        LuaDLL.lua_settop(LuaManager.luaState, 0);
    }

    /// <summary>
    /// Unity calls OnGUI once per GUI event, several times a frame, so the Lua OnGUI sees layout,
    /// input and repaint events alike.
    /// </summary>
    void OnGUI()
    {
        
		if (LuaManager.IsInit)
		{
            LuaManager.CallFunction("OnGUI");
        }
		else
		{
            // Loading screen: bg1 covers the screen and bg is centered by integer division, e.g. a
            // 1920x1080 screen and a 512x256 logo give x = (1920-512)/2 = 704, y = (1080-256)/2 =
            // 412; an odd difference truncates, as (1921-512)/2 = 704.
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg1);
            GUI.DrawTexture(new Rect((Screen.width-bg.width)/2, (Screen.height-bg.height)/2, bg.width, bg.height), bg);
            // A fixed caption in a zero-height rect 30 pixels above the bottom edge, drawn with
            // guiStyle so it is centered horizontally.
            GUI.Label(new Rect(0, Screen.height-30, Screen.width, 0), "正在进入场景", guiStyle);
		}
    }

    /// <summary>
    /// Lua arguments: x, y, width, height, texture. A non-texture fifth argument becomes null
    /// through the as cast. Values are copied to locals before the pop, so popping first is
    /// harmless. Returns no results.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int DrawTexture_1(System.IntPtr luaState)
    {
        float arg1 = (float)LuaDLL.lua_tonumber(luaState, 1);
        float arg2 = (float)LuaDLL.lua_tonumber(luaState, 2);
        float arg3 = (float)LuaDLL.lua_tonumber(luaState, 3);
        float arg4 = (float)LuaDLL.lua_tonumber(luaState, 4);
        Texture2D arg5 = LuaState.tonetobject(luaState, 5) as Texture2D;
        LuaDLL.lua_pop(luaState, 5);

        mRect.x = arg1;
        mRect.y = arg2;
        mRect.width = arg3;
        mRect.height = arg4;
        GUI.DrawTexture(mRect, arg5);

        return 0;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int DrawTexture_2(System.IntPtr luaState)
    {
        // Graphics.DrawTexture is meant for repaint events inside OnGUI, so on other events
        // nothing is read or drawn, but all 13 arguments are still popped.
        if (Event.current.type.Equals(EventType.Repaint))
        {
            // Arguments: screen rect (1-4), texture (5), source rect (6-9) in the texture's
            // normalized 0..1 coordinates, then left, right, top and bottom borders (10-13) cast
            // to int, which truncates, e.g. 2.9 becomes 2.
            float arg1 = (float)LuaDLL.lua_tonumber(luaState, 1);
            float arg2 = (float)LuaDLL.lua_tonumber(luaState, 2);
            float arg3 = (float)LuaDLL.lua_tonumber(luaState, 3);
            float arg4 = (float)LuaDLL.lua_tonumber(luaState, 4);
            Texture2D arg5 = LuaState.tonetobject(luaState, 5) as Texture2D;
            float arg6 = (float)LuaDLL.lua_tonumber(luaState, 6);
            float arg7 = (float)LuaDLL.lua_tonumber(luaState, 7);
            float arg8 = (float)LuaDLL.lua_tonumber(luaState, 8);
            float arg9 = (float)LuaDLL.lua_tonumber(luaState, 9);
            int arg10 = (int)LuaDLL.lua_tonumber(luaState, 10);
            int arg11 = (int)LuaDLL.lua_tonumber(luaState, 11);
            int arg12 = (int)LuaDLL.lua_tonumber(luaState, 12);
            int arg13 = (int)LuaDLL.lua_tonumber(luaState, 13);

            mRect.x = arg1;
            mRect.y = arg2;
            mRect.width = arg3;
            mRect.height = arg4;
            mRect2.x = arg6;
            mRect2.y = arg7;
            mRect2.width = arg8;
            mRect2.height = arg9;
            Graphics.DrawTexture(mRect, arg5, mRect2, arg10, arg11, arg12, arg13);
        }

        LuaDLL.lua_pop(luaState, 13);

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int DrawTexture_3(System.IntPtr luaState)
    {
        // Same argument layout and repaint-only rule as DrawTexture_2, plus a tint color read from
        // position 14.
        if (Event.current.type.Equals(EventType.Repaint))
        {
            float arg1 = (float)LuaDLL.lua_tonumber(luaState, 1);
            float arg2 = (float)LuaDLL.lua_tonumber(luaState, 2);
            float arg3 = (float)LuaDLL.lua_tonumber(luaState, 3);
            float arg4 = (float)LuaDLL.lua_tonumber(luaState, 4);
            Texture2D arg5 = LuaState.tonetobject(luaState, 5) as Texture2D;
            float arg6 = (float)LuaDLL.lua_tonumber(luaState, 6);
            float arg7 = (float)LuaDLL.lua_tonumber(luaState, 7);
            float arg8 = (float)LuaDLL.lua_tonumber(luaState, 8);
            float arg9 = (float)LuaDLL.lua_tonumber(luaState, 9);
            int arg10 = (int)LuaDLL.lua_tonumber(luaState, 10);
            int arg11 = (int)LuaDLL.lua_tonumber(luaState, 11);
            int arg12 = (int)LuaDLL.lua_tonumber(luaState, 12);
            int arg13 = (int)LuaDLL.lua_tonumber(luaState, 13);
            Color color = LuaScriptMgr.GetColor(luaState, 14);

            mRect.x = arg1;
            mRect.y = arg2;
            mRect.width = arg3;
            mRect.height = arg4;
            mRect2.x = arg6;
            mRect2.y = arg7;
            mRect2.width = arg8;
            mRect2.height = arg9;

            Graphics.DrawTexture(mRect, arg5, mRect2, arg10, arg11, arg12, arg13, color);
        }

        // Popped on every event, including those where nothing was drawn.
        LuaDLL.lua_pop(luaState, 14);

        return 0;
    }

    /// <summary>
    /// Draws outlined text: arguments are rect (1-4), text (5), text style (6) and outline style
    /// (7). The text is drawn with the outline style at one-pixel offsets right, left, up and down,
    /// e.g. for x=100, y=50 at (101,50), (99,50), (100,49) and (100,51), then once at (100,50) with
    /// the text style on top.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Label_1(System.IntPtr luaState)
    {
        float arg1 = (float)LuaDLL.lua_tonumber(luaState, 1);
        float arg2 = (float)LuaDLL.lua_tonumber(luaState, 2);
        float arg3 = (float)LuaDLL.lua_tonumber(luaState, 3);
        float arg4 = (float)LuaDLL.lua_tonumber(luaState, 4);
        String arg5 = LuaDLL.lua_tostring(luaState, 5);
        GUIStyle arg6 = (GUIStyle)LuaState.tonetobject(luaState, 6);
        GUIStyle arg7 = (GUIStyle)LuaState.tonetobject(luaState, 7);

        mRect.x = arg1 + 1;
        mRect.y = arg2;
        mRect.width = arg3;
        mRect.height = arg4;
        GUI.Label(mRect, arg5, arg7);

        mRect.x = arg1 - 1;
        GUI.Label(mRect, arg5, arg7);

        mRect.x = arg1;
        mRect.y = arg2 - 1;
        GUI.Label(mRect, arg5, arg7);

        mRect.y = arg2 + 1;
        GUI.Label(mRect, arg5, arg7);

        // y was left at arg2 + 1 by the previous step and must be restored before the final,
        // centered draw.
        mRect.y = arg2;
        GUI.Label(mRect, arg5, arg6);

        LuaDLL.lua_pop(luaState, 7);

        return 0;
    }

    /// <summary>
    /// A single label: rect (1-4), text (5), style (6).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Label_2(System.IntPtr luaState)
    {
        float arg1 = (float)LuaDLL.lua_tonumber(luaState, 1);
        float arg2 = (float)LuaDLL.lua_tonumber(luaState, 2);
        float arg3 = (float)LuaDLL.lua_tonumber(luaState, 3);
        float arg4 = (float)LuaDLL.lua_tonumber(luaState, 4);
        String arg5 = LuaDLL.lua_tostring(luaState, 5);
        GUIStyle arg6 = LuaState.tonetobject(luaState, 6) as GUIStyle;

        mRect.x = arg1;
        mRect.y = arg2;
        mRect.width = arg3;
        mRect.height = arg4;
        GUI.Label(mRect, arg5, arg6);

        LuaDLL.lua_pop(luaState, 6);

        return 0;
    }

    /// <summary>
    /// Arguments: rect (1-4) and caption (5). Pushes one boolean, true only on the GUI event in
    /// which the button was clicked, so the Lua caller gets it as its return value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Button_1(System.IntPtr luaState)
    {
        float arg1 = (float)LuaDLL.lua_tonumber(luaState, 1);
        float arg2 = (float)LuaDLL.lua_tonumber(luaState, 2);
        float arg3 = (float)LuaDLL.lua_tonumber(luaState, 3);
        float arg4 = (float)LuaDLL.lua_tonumber(luaState, 4);
        String arg5 = LuaDLL.lua_tostring(luaState, 5);
        LuaDLL.lua_pop(luaState, 5);

        mRect.x = arg1;
        mRect.y = arg2;
        mRect.width = arg3;
        mRect.height = arg4;
        LuaDLL.lua_pushboolean(luaState, GUI.Button(mRect, arg5));

        return 1;
    }

    /// <summary>
    /// Like Button_1 with a style as the sixth argument.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Button_2(System.IntPtr luaState)
    {
        float arg1 = (float)LuaDLL.lua_tonumber(luaState, 1);
        float arg2 = (float)LuaDLL.lua_tonumber(luaState, 2);
        float arg3 = (float)LuaDLL.lua_tonumber(luaState, 3);
        float arg4 = (float)LuaDLL.lua_tonumber(luaState, 4);
        String arg5 = LuaDLL.lua_tostring(luaState, 5);
        GUIStyle arg6 = LuaState.tonetobject(luaState, 6) as GUIStyle;
        LuaDLL.lua_pop(luaState, 6);

        mRect.x = arg1;
        mRect.y = arg2;
        mRect.width = arg3;
        mRect.height = arg4;
        LuaDLL.lua_pushboolean(luaState, GUI.Button(mRect, arg5, arg6));

        return 1;
    }

    /// <summary>
    /// Arguments: rect (1-4), current text (5), mask string (6), style (7). Only the first
    /// character of the mask is used, so it must hold at least one character. Returns the edited
    /// text; Lua has to keep it and pass it back on the next call, since the field holds no state
    /// itself.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int PasswordField(System.IntPtr luaState)
    {
        float arg1 = (float)LuaDLL.lua_tonumber(luaState, 1);
        float arg2 = (float)LuaDLL.lua_tonumber(luaState, 2);
        float arg3 = (float)LuaDLL.lua_tonumber(luaState, 3);
        float arg4 = (float)LuaDLL.lua_tonumber(luaState, 4);
        String arg5 = LuaDLL.lua_tostring(luaState, 5);
        String arg6 = LuaDLL.lua_tostring(luaState, 6);
        GUIStyle arg7 = LuaState.tonetobject(luaState, 7) as GUIStyle;
        LuaDLL.lua_pop(luaState, 7);

        mRect.x = arg1;
        mRect.y = arg2;
        mRect.width = arg3;
        mRect.height = arg4;
        LuaDLL.lua_pushstring(luaState, GUI.PasswordField(mRect, arg5, arg6[0], arg7));

        return 1;
    }

    /// <summary>
    /// Arguments: rect (1-4), current text (5), style (6); returns the edited text, which the Lua
    /// caller must store and pass back next time.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int TextField(System.IntPtr luaState)
    {
        float arg1 = (float)LuaDLL.lua_tonumber(luaState, 1);
        float arg2 = (float)LuaDLL.lua_tonumber(luaState, 2);
        float arg3 = (float)LuaDLL.lua_tonumber(luaState, 3);
        float arg4 = (float)LuaDLL.lua_tonumber(luaState, 4);
        String arg5 = LuaDLL.lua_tostring(luaState, 5);
        GUIStyle arg6 = LuaState.tonetobject(luaState, 6) as GUIStyle;
        LuaDLL.lua_pop(luaState, 6);
		
        mRect.x = arg1;
        mRect.y = arg2;
        mRect.width = arg3;
        mRect.height = arg4;
        LuaDLL.lua_pushstring(luaState, GUI.TextField(mRect, arg5, arg6));

        return 1;
    }

    /// <summary>
    /// Arguments: rect (1-4), current value (5), left and right end values (6, 7), slider style (8)
    /// and thumb style (9). Returns the new value as one number.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int HorizontalSlider(System.IntPtr luaState)
    {
        float arg1 = (float)LuaDLL.lua_tonumber(luaState, 1);
        float arg2 = (float)LuaDLL.lua_tonumber(luaState, 2);
        float arg3 = (float)LuaDLL.lua_tonumber(luaState, 3);
        float arg4 = (float)LuaDLL.lua_tonumber(luaState, 4);
        float arg5 = (float)LuaDLL.lua_tonumber(luaState, 5);
        float arg6 = (float)LuaDLL.lua_tonumber(luaState, 6);
        float arg7 = (float)LuaDLL.lua_tonumber(luaState, 7);
        GUIStyle arg8 = LuaState.tonetobject(luaState, 8) as GUIStyle;
        GUIStyle arg9 = LuaState.tonetobject(luaState, 9) as GUIStyle;
        LuaDLL.lua_pop(luaState, 9);
		
        mRect.x = arg1;
        mRect.y = arg2;
        mRect.width = arg3;
        mRect.height = arg4;
        LuaDLL.lua_pushnumber(luaState, GUI.HorizontalSlider(mRect, arg5, arg6, arg7, arg8, arg9));

        return 1;
    }

    /// <summary>
    /// Arguments: view rect (1-4), scroll position as a Vector2 at 5, content rect (6-9). The new
    /// scroll position is pushed back as a boxed .NET Vector2 object rather than as numbers.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int BeginScrollView(System.IntPtr luaState)
    {
        float arg1 = (float)LuaDLL.lua_tonumber(luaState, 1);
        float arg2 = (float)LuaDLL.lua_tonumber(luaState, 2);
        float arg3 = (float)LuaDLL.lua_tonumber(luaState, 3);
        float arg4 = (float)LuaDLL.lua_tonumber(luaState, 4);
        Vector2 arg5 = LuaScriptMgr.GetVector2(luaState, 5);
        float arg6 = (float)LuaDLL.lua_tonumber(luaState, 6);
        float arg7 = (float)LuaDLL.lua_tonumber(luaState, 7);
        float arg8 = (float)LuaDLL.lua_tonumber(luaState, 8);
        float arg9 = (float)LuaDLL.lua_tonumber(luaState, 9);
        LuaDLL.lua_pop(luaState, 9);

        mRect.x = arg1;
        mRect.y = arg2;
        mRect.width = arg3;
        mRect.height = arg4;
        mRect2.x = arg6;
        mRect2.y = arg7;
        mRect2.width = arg8;
        mRect2.height = arg9;
        LuaState.pushnetobject(luaState, GUI.BeginScrollView(mRect, arg5, mRect2));

        return 1;
    }

    /// <summary>
    /// Same as BeginScrollView, but the scroll position comes as two plain numbers at 5 and 6 and
    /// the content rect is at 7-10. Returns the new position as two numbers, so Lua can write x, y
    /// = CSBeginScrollViewFunc2(...).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int BeginScrollView2(System.IntPtr luaState)
    {
        float arg1 = (float)LuaDLL.lua_tonumber(luaState, 1);
        float arg2 = (float)LuaDLL.lua_tonumber(luaState, 2);
        float arg3 = (float)LuaDLL.lua_tonumber(luaState, 3);
        float arg4 = (float)LuaDLL.lua_tonumber(luaState, 4);
        float arg5 = (float)LuaDLL.lua_tonumber(luaState, 5);
        float arg6 = (float)LuaDLL.lua_tonumber(luaState, 6);
        float arg7 = (float)LuaDLL.lua_tonumber(luaState, 7);
        float arg8 = (float)LuaDLL.lua_tonumber(luaState, 8);
        float arg9 = (float)LuaDLL.lua_tonumber(luaState, 9);
        float arg10 = (float)LuaDLL.lua_tonumber(luaState, 10);

        // The scroll position is copied into mVector2 before the pop, which is safe because the
        // numbers already sit in locals.
        mVector2.Set(arg5, arg6);
        LuaDLL.lua_pop(luaState, 10);

        mRect.x = arg1;
        mRect.y = arg2;
        mRect.width = arg3;
        mRect.height = arg4;
        mRect2.x = arg7;
        mRect2.y = arg8;
        mRect2.width = arg9;
        mRect2.height = arg10;
        mVector2 = GUI.BeginScrollView(mRect, mVector2, mRect2);
        LuaDLL.lua_pushnumber(luaState, mVector2.x);
        LuaDLL.lua_pushnumber(luaState, mVector2.y);

        return 2;
    }

    /// <summary>
    /// Closes the scroll view most recently opened by either BeginScrollView binding; Lua must
    /// balance every Begin with an End within the same OnGUI pass.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int EndScrollView(System.IntPtr luaState)
    {
        GUI.EndScrollView();

        return 0;
    }

    /// <summary>
    /// Arguments: rect (1-4). Controls drawn until the matching EndGroup are positioned relative to
    /// and clipped to this rect, e.g. a group at (100,50) puts a label at (10,10) on screen at
    /// (110,60).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int BeginGroup(System.IntPtr luaState)
    {
        float arg1 = (float)LuaDLL.lua_tonumber(luaState, 1);
        float arg2 = (float)LuaDLL.lua_tonumber(luaState, 2);
        float arg3 = (float)LuaDLL.lua_tonumber(luaState, 3);
        float arg4 = (float)LuaDLL.lua_tonumber(luaState, 4);
        LuaDLL.lua_pop(luaState, 4);

        mRect.x = arg1;
        mRect.y = arg2;
        mRect.width = arg3;
        mRect.height = arg4;
        GUI.BeginGroup(mRect);

        return 0;
    }

    /// <summary>
    /// Closes the group opened by the latest BeginGroup; calls must pair up in one OnGUI pass.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int EndGroup(System.IntPtr luaState)
    {
        GUI.EndGroup();

        return 0;
    }

    /// <summary>
    /// GUI.color tints every control drawn after it until Lua sets it again, so a temporary tint
    /// must be reset by the Lua caller.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetColor(System.IntPtr luaState)
    {
        Color arg1 = LuaScriptMgr.GetColor(luaState, 1);
        LuaDLL.lua_pop(luaState, 1);

        GUI.color = arg1;

        return 0;
    }

    /// <summary>
    /// While false, later controls are drawn greyed out and ignore input, until Lua sets it back.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetEnabled(System.IntPtr luaState)
    {
        bool arg1 = LuaDLL.lua_toboolean(luaState, 1);
        LuaDLL.lua_pop(luaState, 1);

        GUI.enabled = arg1;

        return 0;
    }

    /// <summary>
    /// Gives keyboard focus to the control whose name matches the string argument.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int FocusControl(System.IntPtr luaState)
    {
        String arg1 = LuaDLL.lua_tostring(luaState, 1);
        LuaDLL.lua_pop(luaState, 1);

        GUI.FocusControl(arg1);

        return 0;
    }

    /// <summary>
    /// Arguments: style (1), text (2), width (3). Returns the height the text needs with that style
    /// when wrapped to that width.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int CalcHeight(System.IntPtr luaState)
    {
        GUIStyle arg1 = (GUIStyle)LuaState.tonetobject(luaState, 1);
        String arg2 = LuaDLL.lua_tostring(luaState, 2);
        float arg3 = (float)LuaDLL.lua_tonumber(luaState, 3);
        LuaDLL.lua_pop(luaState, 3);

        content.text = arg2;
        float height = arg1.CalcHeight(content, arg3);
        LuaDLL.lua_pushnumber(luaState, height);

        return 1;
    }

    /// <summary>
    /// Arguments: style (1), text (2). Returns the text's width and height in that style as two
    /// numbers.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int CalcSize(System.IntPtr luaState)
    {
        GUIStyle arg1 = (GUIStyle)LuaState.tonetobject(luaState, 1);
        String arg2 = LuaDLL.lua_tostring(luaState, 2);
        LuaDLL.lua_pop(luaState, 2);

        content.text = arg2;
        Vector2 size = arg1.CalcSize(content);
        LuaDLL.lua_pushnumber(luaState, size.x);
        LuaDLL.lua_pushnumber(luaState, size.y);

        return 2;
    }

    /// <summary>
    /// Arguments: angle in degrees (1) and a pivot Vector2 (2). Rotates GUI.matrix, so everything
    /// drawn afterwards is rotated until the matrix is reset.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int RotateAroundPivot(System.IntPtr luaState)
    {
        float arg1 = (float)LuaDLL.lua_tonumber(luaState, 1);
        Vector2 arg2 = LuaScriptMgr.GetVector2(luaState, 2);
        LuaDLL.lua_pop(luaState, 2);

        GUIUtility.RotateAroundPivot(arg1, arg2);

        return 0;
    }

    /// <summary>
    /// Adds a panel name and returns true if it was new; for a name already in the list nothing
    /// changes and false is returned, so the list never gets a duplicate through this call.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int AddPanel(System.IntPtr luaState)
    {
        string panelName = LuaDLL.lua_tostring(luaState, 1);
        LuaDLL.lua_pop(luaState, 1);

        bool ret = _instance.panels.Contains(panelName);
        if (!ret)
        {
            _instance.panels.Add(panelName);
        }

        LuaDLL.lua_pushboolean(luaState, !ret);

        return 1;
    }

    /// <summary>
    /// Returns true if the name was present and has been removed, false if it was absent. Since
    /// AddPanel adds no duplicates, removing the first occurrence removes the only one it could
    /// have added.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int RemovePanel(System.IntPtr luaState)
    {
        string panelName = LuaDLL.lua_tostring(luaState, 1);
        LuaDLL.lua_pop(luaState, 1);

        bool ret = _instance.panels.Contains(panelName);
        if (ret)
        {
            _instance.panels.Remove(panelName);
        }

        LuaDLL.lua_pushboolean(luaState, ret);

        return 1;
    }

    /// <summary>
    /// Calls the Lua OnDestroy through LuaManager without checking LuaManager.IsInit.
    /// </summary>
    void OnDestroy()
    {
        LuaManager.CallFunction("OnDestroy");
    }

    void OnApplicationPause()
    {
        // The Lua OnApplicationFocus runs only if a focus message arrived after the last Update
        // cleared the flag; clearing it afterwards means one pause triggers it at most once.
        if (isFocus == true)
        {
            LuaManager.CallFunction("OnApplicationFocus");
        }
        isFocus = false;

    }

    /// <summary>
    /// Sets the flag for any focus message, whether focus was gained or lost, since the method
    /// takes no parameter.
    /// </summary>
    void OnApplicationFocus()
    {
        isFocus = true;
    }
}
