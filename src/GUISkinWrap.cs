/*
 * Exposes UnityEngine.GUISkin to Lua through the LuaInterface bridge. Register builds two tables
 * and passes both to LuaScriptMgr.RegisterLib under the Lua name UnityEngine.GUISkin, with
 * ScriptableObject named as the base type: one table holds callable methods and the other holds
 * property getter/setter pairs. Each callback receives the raw Lua state, reads arguments off the
 * Lua stack by position, works on the GUISkin and returns how many values it pushed. Property
 * callbacks share one pattern: slot 1 is the skin, getters push one value, and setters read slot
 * 3. Register must run on a Lua state before scripts there use UnityEngine.GUISkin.
 */
using System;
using LuaInterface;

public class GUISkinWrap
{
	/// <summary>
	/// Cached Type object that GetClassType hands back to Lua.
	/// </summary>
	static Type classType = typeof(UnityEngine.GUISkin);

	/// <summary>
	/// Builds both member tables on each call and passes them straight to RegisterLib without
	/// keeping them. A new property or method therefore needs two things: a callback below and an
	/// entry in one of these arrays. Otherwise Lua never sees it.
	/// </summary>
	public static void Register(IntPtr L)
    {
        // Each LuaMethod pairs the name Lua uses with its callback. New is the constructor entry
        // point. __eq is the Lua equality metamethod, so Lua's == on two skins is routed through
        // Lua_Eq.
        LuaMethod[] methods =
        {
            new LuaMethod("GetStyle", GetStyle),
            new LuaMethod("FindStyle", FindStyle),
            new LuaMethod("GetEnumerator", GetEnumerator),
            new LuaMethod("New", _CreateGUISkin),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
        };

		// Each LuaField pairs a property name with its getter and setter callbacks. The settings
		// entry registers get_settings with a null setter, so no set_settings exists. Every other
		// property has both halves. The name strings here must match the ones used in the
		// callbacks' error messages, which are written out separately in each method.
		LuaField[] fields =
        {
            new LuaField("font", get_font, set_font),
            new LuaField("box", get_box, set_box),
            new LuaField("label", get_label, set_label),
            new LuaField("textField", get_textField, set_textField),
            new LuaField("textArea", get_textArea, set_textArea),
            new LuaField("button", get_button, set_button),
            new LuaField("toggle", get_toggle, set_toggle),
            new LuaField("window", get_window, set_window),
            new LuaField("horizontalSlider", get_horizontalSlider, set_horizontalSlider),
            new LuaField("horizontalSliderThumb", get_horizontalSliderThumb, set_horizontalSliderThumb),
            new LuaField("verticalSlider", get_verticalSlider, set_verticalSlider),
            new LuaField("verticalSliderThumb", get_verticalSliderThumb, set_verticalSliderThumb),
            new LuaField("horizontalScrollbar", get_horizontalScrollbar, set_horizontalScrollbar),
            new LuaField("horizontalScrollbarThumb", get_horizontalScrollbarThumb, set_horizontalScrollbarThumb),
            new LuaField("horizontalScrollbarLeftButton", get_horizontalScrollbarLeftButton, set_horizontalScrollbarLeftButton),
            new LuaField("horizontalScrollbarRightButton", get_horizontalScrollbarRightButton, set_horizontalScrollbarRightButton),
            new LuaField("verticalScrollbar", get_verticalScrollbar, set_verticalScrollbar),
            new LuaField("verticalScrollbarThumb", get_verticalScrollbarThumb, set_verticalScrollbarThumb),
            new LuaField("verticalScrollbarUpButton", get_verticalScrollbarUpButton, set_verticalScrollbarUpButton),
            new LuaField("verticalScrollbarDownButton", get_verticalScrollbarDownButton, set_verticalScrollbarDownButton),
            new LuaField("scrollView", get_scrollView, set_scrollView),
            new LuaField("customStyles", get_customStyles, set_customStyles),
            new LuaField("settings", get_settings, null),
        };

		// The third argument is the CLR type being wrapped. The last argument names
		// ScriptableObject, GUISkin's parent class in Unity, as the base type for this
		// registration.
		LuaScriptMgr.RegisterLib(L, "UnityEngine.GUISkin", typeof(UnityEngine.GUISkin), methods, fields, typeof(UnityEngine.ScriptableObject));
	}

	/// <summary>
	/// Backs UnityEngine.GUISkin.New() in Lua. MonoPInvokeCallback marks the static method so
	/// native Lua code can call it on ahead-of-time compiled platforms; every callback here carries
	/// it. The int returned is the number of values left on the Lua stack for the caller.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGUISkin(IntPtr L)
	{
		// lua_gettop reports how many arguments the Lua call placed on the stack.
		int count = LuaDLL.lua_gettop(L);

		// Only the zero-argument form is supported. For example, GUISkin.New() gives a count of 0
		// and builds a skin, while GUISkin.New(x) gives a count of 1 and goes to the error branch.
		if (count == 0)
		{
			UnityEngine.GUISkin obj = new UnityEngine.GUISkin();
			LuaScriptMgr.Push(L, obj);
			// One result: the skin just pushed.
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error carrying this message, which is how a wrong argument
			// count is reported to the calling script.
			LuaDLL.luaL_error(L, "invalid arguments to method: GUISkin.New");
		}

		// Reports zero results if control ever comes back from luaL_error.
		return 0;
	}
	
	/// <summary>
	/// Put class type into Lua
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached classType. Any arguments on the stack are ignored, and exactly one
		// value is returned.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter for skin.font. Slot 1 holds the object being indexed. It is fetched with GetLuaObject
	/// and cast to GUISkin, and that cast succeeds only for a GUISkin or for null.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_font(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

		// This comparison uses UnityEngine.Object's overloaded == operator. A skin that has been
		// destroyed takes this branch as well as a missing object.
		if (self == null)
        {
			// The Lua type of slot 1 only picks which message to raise.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A Lua table with no GUISkin behind it is reported as an unknown member. Anything
			// else in slot 1, such as nil, a number or userdata, is reported as indexing a nil
			// value.
			if (types == LuaTypes.LUA_TTABLE)
            {
				LuaDLL.luaL_error(L, "unknown member name font");
			}
            else
            {
				LuaDLL.luaL_error(L, "attempt to index font on a nil value");
			}
		}

		// Font derives from UnityEngine.Object, so it is pushed with the general Push. The
		// GUIStyle getters below use PushObject instead.
		LuaScriptMgr.Push(L, self.font);
		return 1;
	}

	/// <summary>
	/// Getter for skin.box. It does the same self lookup and raises the same two errors as
	/// get_font, with box in the message text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_box(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                // Example: reading box from a Lua table that wraps no GUISkin stops here with
                // "unknown member name box".
                LuaDLL.luaL_error(L, "unknown member name box");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index box on a nil value");
            }
        }

        // GUIStyle is a plain .NET class, so the style is handed to Lua with PushObject.
        LuaScriptMgr.PushObject(L, self.box);
        return 1;
	}

	/// <summary>
	/// Getter for skin.label. It follows the get_box pattern. The member name appears twice in the
	/// error strings and must be kept in step with the "label" entry in Register.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_label(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name label");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index label on a nil value");
            }
        }

        // Pushes the label style as one result. Nothing else is left on the stack by this
        // callback.
        LuaScriptMgr.PushObject(L, self.label);
        return 1;
	}

	/// <summary>
	/// Getter for skin.textField, following the get_box pattern with textField in both error
	/// messages.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_textField(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name textField");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index textField on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, self.textField);
        return 1;
	}

	/// <summary>
	/// Getter for skin.textArea. It has the same structure as get_textField and differs only in the
	/// member read and the name in the messages.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_textArea(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name textArea");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index textArea on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, self.textArea);
        return 1;
	}

	/// <summary>
	/// Getter for skin.button. Slot 1 must hold a GUISkin, or a null check failure is raised as a
	/// Lua error before any property is read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_button(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name button");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index button on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, self.button);
        return 1;
	}

	/// <summary>
	/// Getter for skin.toggle, following the get_box pattern with toggle in the messages.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_toggle(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name toggle");
            }
            else
            {
                // Example: calling the getter with nil in slot 1 raises "attempt to index toggle
                // on a nil value".
                LuaDLL.luaL_error(L, "attempt to index toggle on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, self.toggle);
        return 1;
	}

	/// <summary>
	/// Getter for skin.window. It returns 1 because exactly one value, the window style, is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_window(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name window");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index window on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, self.window);
        return 1;
	}

	/// <summary>
	/// Getter for skin.horizontalSlider, following the get_box pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_horizontalSlider(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name horizontalSlider");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index horizontalSlider on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, self.horizontalSlider);
        return 1;
	}

	/// <summary>
	/// Getter for skin.horizontalSliderThumb. The thumb style is a separate property from
	/// horizontalSlider and has its own getter and setter pair.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_horizontalSliderThumb(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name horizontalSliderThumb");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index horizontalSliderThumb on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, self.horizontalSliderThumb);
        return 1;
	}

	/// <summary>
	/// Getter for skin.verticalSlider, following the get_box pattern with verticalSlider in the
	/// messages.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_verticalSlider(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name verticalSlider");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index verticalSlider on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, self.verticalSlider);
        return 1;
	}

	/// <summary>
	/// Getter for skin.verticalSliderThumb. Like the other thumb getters, it pushes a GUIStyle
	/// through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_verticalSliderThumb(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name verticalSliderThumb");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index verticalSliderThumb on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, self.verticalSliderThumb);
        return 1;
	}

	/// <summary>
	/// Getter for skin.horizontalScrollbar. This is the first of four horizontal scrollbar styles,
	/// alongside the thumb, left button and right button, each with its own getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_horizontalScrollbar(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name horizontalScrollbar");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index horizontalScrollbar on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, self.horizontalScrollbar);
        return 1;
	}

	/// <summary>
	/// Getter for skin.horizontalScrollbarThumb, following the get_box pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_horizontalScrollbarThumb(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name horizontalScrollbarThumb");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index horizontalScrollbarThumb on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, self.horizontalScrollbarThumb);
        return 1;
	}

	/// <summary>
	/// Getter for skin.horizontalScrollbarLeftButton. The long member name is spelled out in full
	/// in both error strings and must match the Register entry.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_horizontalScrollbarLeftButton(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name horizontalScrollbarLeftButton");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index horizontalScrollbarLeftButton on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, self.horizontalScrollbarLeftButton);
        return 1;
	}

	/// <summary>
	/// Getter for skin.horizontalScrollbarRightButton, the counterpart of the left button getter
	/// above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_horizontalScrollbarRightButton(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name horizontalScrollbarRightButton");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index horizontalScrollbarRightButton on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, self.horizontalScrollbarRightButton);
        return 1;
	}

	/// <summary>
	/// Getter for skin.verticalScrollbar. This is the first of four vertical scrollbar styles,
	/// mirroring the horizontal set.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_verticalScrollbar(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name verticalScrollbar");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index verticalScrollbar on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, self.verticalScrollbar);
        return 1;
	}

	/// <summary>
	/// Getter for skin.verticalScrollbarThumb, following the get_box pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_verticalScrollbarThumb(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name verticalScrollbarThumb");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index verticalScrollbarThumb on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, self.verticalScrollbarThumb);
        return 1;
	}

	/// <summary>
	/// Getter for skin.verticalScrollbarUpButton, following the get_box pattern with its own name
	/// in the messages.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_verticalScrollbarUpButton(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name verticalScrollbarUpButton");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index verticalScrollbarUpButton on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, self.verticalScrollbarUpButton);
        return 1;
	}

	/// <summary>
	/// Getter for skin.verticalScrollbarDownButton, the counterpart of the up button getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_verticalScrollbarDownButton(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name verticalScrollbarDownButton");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index verticalScrollbarDownButton on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, self.verticalScrollbarDownButton);
        return 1;
	}

	/// <summary>
	/// Getter for skin.scrollView. This is the last single-style getter before the array and
	/// settings properties.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_scrollView(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name scrollView");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index scrollView on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, self.scrollView);
        return 1;
	}

	/// <summary>
	/// Getter for skin.customStyles. Unlike the single-style getters, this one reads a GUIStyle
	/// array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_customStyles(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name customStyles");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index customStyles on a nil value");
            }
        }

        // The array goes through PushArray rather than PushObject, so Lua receives it through the
        // bridge's array path.
        LuaScriptMgr.PushArray(L, self.customStyles);
        return 1;
	}

	/// <summary>
	/// Getter for skin.settings. It is the only property registered without a setter, so this is
	/// its one callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_settings(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name settings");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index settings on a nil value");
            }
        }

        // The settings object is pushed with PushObject, like the GUIStyle results.
        LuaScriptMgr.PushObject(L, self.settings);
        return 1;
	}

	/// <summary>
	/// Setter for skin.font = value. The same self check as the getters runs first, with identical
	/// messages, so a failed assignment reports the same text as a failed read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_font(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name font");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index font on a nil value");
            }
        }

		// Slot 3 holds the assigned value. In an (object, key, value) call, slot 2 is the member
		// name. GetUnityObject is used because Font derives from UnityEngine.Object, and the
		// typeof argument names the type expected.
		self.font = (UnityEngine.Font)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Font));
        // An assignment yields no values back to Lua.
        return 0;
	}

	/// <summary>
	/// Setter for skin.box. The self check is the same as the getters', and the new style is then
	/// taken from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_box(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name box");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index box on a nil value");
            }
        }

		// GUIStyle is not a UnityEngine.Object, so the value comes through GetNetObject instead of
		// GetUnityObject. The explicit cast requires the result to be a GUIStyle or null.
		self.box = (UnityEngine.GUIStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.GUIStyle));
        return 0;
	}

	/// <summary>
	/// Setter for skin.label, following the set_box pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_label(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name label");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index label on a nil value");
            }
        }

		self.label = (UnityEngine.GUIStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.GUIStyle));
        return 0;
	}

	/// <summary>
	/// Setter for skin.textField. The self check runs before slot 3 is read, so an invalid receiver
	/// raises its error before the value is touched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_textField(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name textField");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index textField on a nil value");
            }
        }

		self.textField = (UnityEngine.GUIStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.GUIStyle));
        return 0;
	}

	/// <summary>
	/// Setter for skin.textArea, following the set_box pattern with textArea in the messages.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_textArea(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name textArea");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index textArea on a nil value");
            }
        }

		self.textArea = (UnityEngine.GUIStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.GUIStyle));
        return 0;
	}

	/// <summary>
	/// Setter for skin.button. It returns 0 because assignment pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_button(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name button");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index button on a nil value");
            }
        }

		self.button = (UnityEngine.GUIStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.GUIStyle));
        return 0;
	}

	/// <summary>
	/// Setter for skin.toggle, following the set_box pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_toggle(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name toggle");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index toggle on a nil value");
            }
        }

		self.toggle = (UnityEngine.GUIStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.GUIStyle));
        return 0;
	}

	/// <summary>
	/// Setter for skin.window. Its messages match get_window's exactly, so an error does not say
	/// whether it came from a read or a write.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_window(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name window");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index window on a nil value");
            }
        }

		self.window = (UnityEngine.GUIStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.GUIStyle));
        return 0;
	}

	/// <summary>
	/// Setter for skin.horizontalSlider, following the set_box pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_horizontalSlider(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name horizontalSlider");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index horizontalSlider on a nil value");
            }
        }

		self.horizontalSlider = (UnityEngine.GUIStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.GUIStyle));
        return 0;
	}

	/// <summary>
	/// Setter for skin.horizontalSliderThumb. It replaces only the thumb style and leaves
	/// horizontalSlider as it was.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_horizontalSliderThumb(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name horizontalSliderThumb");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index horizontalSliderThumb on a nil value");
            }
        }

		self.horizontalSliderThumb = (UnityEngine.GUIStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.GUIStyle));
        return 0;
	}

	/// <summary>
	/// Setter for skin.verticalSlider, following the set_box pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_verticalSlider(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name verticalSlider");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index verticalSlider on a nil value");
            }
        }

		self.verticalSlider = (UnityEngine.GUIStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.GUIStyle));
        return 0;
	}

	/// <summary>
	/// Setter for skin.verticalSliderThumb. The value is read as a GUIStyle from slot 3, like every
	/// style setter here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_verticalSliderThumb(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name verticalSliderThumb");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index verticalSliderThumb on a nil value");
            }
        }

		self.verticalSliderThumb = (UnityEngine.GUIStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.GUIStyle));
        return 0;
	}

	/// <summary>
	/// Setter for skin.horizontalScrollbar, following the set_box pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_horizontalScrollbar(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name horizontalScrollbar");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index horizontalScrollbar on a nil value");
            }
        }

		self.horizontalScrollbar = (UnityEngine.GUIStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.GUIStyle));
        return 0;
	}

	/// <summary>
	/// Setter for skin.horizontalScrollbarThumb, following the set_box pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_horizontalScrollbarThumb(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name horizontalScrollbarThumb");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index horizontalScrollbarThumb on a nil value");
            }
        }

		self.horizontalScrollbarThumb = (UnityEngine.GUIStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.GUIStyle));
        return 0;
	}

	/// <summary>
	/// Setter for skin.horizontalScrollbarLeftButton. The name in its error strings must match the
	/// Register entry, as for the getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_horizontalScrollbarLeftButton(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name horizontalScrollbarLeftButton");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index horizontalScrollbarLeftButton on a nil value");
            }
        }

		self.horizontalScrollbarLeftButton = (UnityEngine.GUIStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.GUIStyle));
        return 0;
	}

	/// <summary>
	/// Setter for skin.horizontalScrollbarRightButton, following the set_box pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_horizontalScrollbarRightButton(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name horizontalScrollbarRightButton");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index horizontalScrollbarRightButton on a nil value");
            }
        }

		self.horizontalScrollbarRightButton = (UnityEngine.GUIStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.GUIStyle));
        return 0;
	}

	/// <summary>
	/// Setter for skin.verticalScrollbar, following the set_box pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_verticalScrollbar(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name verticalScrollbar");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index verticalScrollbar on a nil value");
            }
        }

		self.verticalScrollbar = (UnityEngine.GUIStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.GUIStyle));
        return 0;
	}

	/// <summary>
	/// Setter for skin.verticalScrollbarThumb, following the set_box pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_verticalScrollbarThumb(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name verticalScrollbarThumb");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index verticalScrollbarThumb on a nil value");
            }
        }

		self.verticalScrollbarThumb = (UnityEngine.GUIStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.GUIStyle));
        return 0;
	}

	/// <summary>
	/// Setter for skin.verticalScrollbarUpButton, following the set_box pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_verticalScrollbarUpButton(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name verticalScrollbarUpButton");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index verticalScrollbarUpButton on a nil value");
            }
        }

		self.verticalScrollbarUpButton = (UnityEngine.GUIStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.GUIStyle));
        return 0;
	}

	/// <summary>
	/// Setter for skin.verticalScrollbarDownButton, following the set_box pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_verticalScrollbarDownButton(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name verticalScrollbarDownButton");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index verticalScrollbarDownButton on a nil value");
            }
        }

		self.verticalScrollbarDownButton = (UnityEngine.GUIStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.GUIStyle));
        return 0;
	}

	/// <summary>
	/// Setter for skin.scrollView. This is the last single-style setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_scrollView(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name scrollView");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index scrollView on a nil value");
            }
        }

		self.scrollView = (UnityEngine.GUIStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.GUIStyle));
        return 0;
	}

	/// <summary>
	/// Setter for skin.customStyles. It takes a whole array instead of one style.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_customStyles(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.GUISkin self = (UnityEngine.GUISkin)o;

        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name customStyles");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index customStyles on a nil value");
            }
        }

		// GetArrayObject<GUIStyle> converts slot 3 into a GUIStyle array. That array then replaces
		// the skin's current customStyles as a whole; the old and new entries are not merged.
		self.customStyles = LuaScriptMgr.GetArrayObject<UnityEngine.GUIStyle>(L, 3);
        return 0;
	}

	/// <summary>
	/// Backs skin:GetStyle(name). Colon syntax puts the skin in slot 1 and the name in slot 2,
	/// which is why the argument count is checked against 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetStyle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Method callbacks fetch the receiver through GetUnityObjectSelf, not the
		// GetLuaObject-and-null-check sequence used by the property callbacks.
		UnityEngine.GUISkin obj = (UnityEngine.GUISkin)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GUISkin");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The style GUISkin.GetStyle returns is pushed unchanged. This wrapper adds no lookup
		// rules of its own.
		UnityEngine.GUIStyle o = obj.GetStyle(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
	}

	/// <summary>
	/// Backs skin:FindStyle(name). It handles arguments exactly as GetStyle does, and only the
	/// GUISkin method it calls differs. Any difference for an unmatched name comes from that
	/// method, not from this code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindStyle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GUISkin obj = (UnityEngine.GUISkin)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GUISkin");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.GUIStyle o = obj.FindStyle(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEnumerator(IntPtr L)
	{
		// The count of 1 means the skin itself is the only argument.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GUISkin obj = (UnityEngine.GUISkin)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GUISkin");
		System.Collections.IEnumerator o = obj.GetEnumerator();
        // The enumerator goes back through the general Push, not PushObject.
        LuaScriptMgr.Push(L, o);
        return 1;
	}

	/// <summary>
	/// Runs as the __eq metamethod registered in Register. Both operands are fetched and converted
	/// with as, so a value that is not a UnityEngine.Object becomes null instead of throwing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        // This is UnityEngine.Object's overloaded ==. Two references to the same skin give true,
        // and a destroyed skin compares equal to null.
        bool o = obj1 == obj2;
        // The pushed bool is the single result Lua takes as the outcome of ==.
        LuaScriptMgr.Push(L, o);
        return 1;
	}
}
