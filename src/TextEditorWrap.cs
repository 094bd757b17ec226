/*
 * Exposes UnityEngine.TextEditor to Lua scripts. Register hands the Lua state two tables under the
 * name UnityEngine.TextEditor: one of method callbacks and one of property getter/setter pairs.
 * Every callback takes its arguments from the stack of the Lua state it is given and returns how
 * many results it pushed back. The instance-method wrappers check the argument count, take the
 * editor from stack slot 1, convert the remaining slots to C# types and forward to the same-named
 * TextEditor member. Property accessors find the editor in slot 1 and raise their own error text
 * when it is missing, and the setters read the new value from slot 3.
 */
using System;
using LuaInterface;

/// <summary>
/// A static-only binding class: apart from the cached classType, no callback keeps state between
/// calls, so each one works entirely from the Lua stack passed in as L.
/// </summary>
public class TextEditorWrap {
	
	/// <summary>
	/// Created once for the class and pushed unchanged by each GetClassType call, so Lua receives
	/// the same System.Type object every time.
	/// </summary>
	static System.Type classType = typeof(UnityEngine.TextEditor);
	
	/// <summary>
	/// Builds the method and field tables and registers them together in one call, so L must be a
	/// live Lua state. The quoted names are what Lua code writes. Renaming one changes the
	/// script-facing API but not the C# callback it points at, and Lua scripts that use the old
	/// name stop finding it.
	/// </summary>
	public static void Register(IntPtr L) {
		// Each entry pairs a Lua-visible name with a private static callback. "New" maps to the
		// constructor wrapper and "GetClassType" returns the cached Type. Every other entry
		// forwards to the TextEditor instance method of the same name, so this array is the only
		// way Lua reaches those callbacks.
		LuaMethod[] regs = new LuaMethod[] {
			new LuaMethod("OnFocus", OnFocus),
			new LuaMethod("OnLostFocus", OnLostFocus),
			new LuaMethod("HandleKeyEvent", HandleKeyEvent),
			new LuaMethod("DeleteLineBack", DeleteLineBack),
			new LuaMethod("DeleteWordBack", DeleteWordBack),
			new LuaMethod("DeleteWordForward", DeleteWordForward),
			new LuaMethod("Delete", Delete),
			new LuaMethod("CanPaste", CanPaste),
			new LuaMethod("Backspace", Backspace),
			new LuaMethod("SelectAll", SelectAll),
			new LuaMethod("SelectNone", SelectNone),
			new LuaMethod("DeleteSelection", DeleteSelection),
			new LuaMethod("ReplaceSelection", ReplaceSelection),
			new LuaMethod("Insert", Insert),
			new LuaMethod("MoveSelectionToAltCursor", MoveSelectionToAltCursor),
			new LuaMethod("MoveRight", MoveRight),
			new LuaMethod("MoveLeft", MoveLeft),
			new LuaMethod("MoveUp", MoveUp),
			new LuaMethod("MoveDown", MoveDown),
			new LuaMethod("MoveLineStart", MoveLineStart),
			new LuaMethod("MoveLineEnd", MoveLineEnd),
			new LuaMethod("MoveGraphicalLineStart", MoveGraphicalLineStart),
			new LuaMethod("MoveGraphicalLineEnd", MoveGraphicalLineEnd),
			new LuaMethod("MoveTextStart", MoveTextStart),
			new LuaMethod("MoveTextEnd", MoveTextEnd),
			new LuaMethod("MoveParagraphForward", MoveParagraphForward),
			new LuaMethod("MoveParagraphBackward", MoveParagraphBackward),
			new LuaMethod("MoveCursorToPosition", MoveCursorToPosition),
			new LuaMethod("MoveAltCursorToPosition", MoveAltCursorToPosition),
			new LuaMethod("IsOverSelection", IsOverSelection),
			new LuaMethod("SelectToPosition", SelectToPosition),
			new LuaMethod("SelectLeft", SelectLeft),
			new LuaMethod("SelectRight", SelectRight),
			new LuaMethod("SelectUp", SelectUp),
			new LuaMethod("SelectDown", SelectDown),
			new LuaMethod("SelectTextEnd", SelectTextEnd),
			new LuaMethod("SelectTextStart", SelectTextStart),
			new LuaMethod("MouseDragSelectsWholeWords", MouseDragSelectsWholeWords),
			new LuaMethod("DblClickSnap", DblClickSnap),
			new LuaMethod("MoveWordRight", MoveWordRight),
			new LuaMethod("MoveToStartOfNextWord", MoveToStartOfNextWord),
			new LuaMethod("MoveToEndOfPreviousWord", MoveToEndOfPreviousWord),
			new LuaMethod("SelectToStartOfNextWord", SelectToStartOfNextWord),
			new LuaMethod("SelectToEndOfPreviousWord", SelectToEndOfPreviousWord),
			new LuaMethod("FindStartOfNextWord", FindStartOfNextWord),
			new LuaMethod("MoveWordLeft", MoveWordLeft),
			new LuaMethod("SelectWordRight", SelectWordRight),
			new LuaMethod("SelectWordLeft", SelectWordLeft),
			new LuaMethod("ExpandSelectGraphicalLineStart", ExpandSelectGraphicalLineStart),
			new LuaMethod("ExpandSelectGraphicalLineEnd", ExpandSelectGraphicalLineEnd),
			new LuaMethod("SelectGraphicalLineStart", SelectGraphicalLineStart),
			new LuaMethod("SelectGraphicalLineEnd", SelectGraphicalLineEnd),
			new LuaMethod("SelectParagraphForward", SelectParagraphForward),
			new LuaMethod("SelectParagraphBackward", SelectParagraphBackward),
			new LuaMethod("SelectCurrentWord", SelectCurrentWord),
			new LuaMethod("SelectCurrentParagraph", SelectCurrentParagraph),
			new LuaMethod("UpdateScrollOffsetIfNeeded", UpdateScrollOffsetIfNeeded),
			new LuaMethod("DrawCursor", DrawCursor),
			new LuaMethod("SaveBackup", SaveBackup),
			new LuaMethod("Undo", Undo),
			new LuaMethod("Cut", Cut),
			new LuaMethod("Copy", Copy),
			new LuaMethod("Paste", Paste),
			new LuaMethod("ClampPos", ClampPos),
			new LuaMethod("New", _CreateTextEditor),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		// Each LuaField pairs a property name with its getter and setter callbacks. hasSelection
		// and SelectedText pass null as the setter, so Lua can read those two but has no bound way
		// to assign them.
		LuaField[] fields = new LuaField[] {
			new LuaField("pos", get_pos, set_pos),
			new LuaField("selectPos", get_selectPos, set_selectPos),
			new LuaField("controlID", get_controlID, set_controlID),
			new LuaField("content", get_content, set_content),
			new LuaField("style", get_style, set_style),
			new LuaField("position", get_position, set_position),
			new LuaField("multiline", get_multiline, set_multiline),
			new LuaField("hasHorizontalCursorPos", get_hasHorizontalCursorPos, set_hasHorizontalCursorPos),
			new LuaField("isPasswordField", get_isPasswordField, set_isPasswordField),
			new LuaField("scrollOffset", get_scrollOffset, set_scrollOffset),
			new LuaField("graphicalCursorPos", get_graphicalCursorPos, set_graphicalCursorPos),
			new LuaField("graphicalSelectCursorPos", get_graphicalSelectCursorPos, set_graphicalSelectCursorPos),
			new LuaField("hasSelection", get_hasSelection, null),
			new LuaField("SelectedText", get_SelectedText, null),
		};
		
		// The methods array, the fields array and typeof(object) are passed in one call, so
		// methods and properties end up under the same dotted library name.
		LuaScriptMgr.RegisterLib(L, "UnityEngine.TextEditor", typeof(UnityEngine.TextEditor), regs, fields, typeof(object));
	}
	
	
	/// <summary>
	/// The attribute lets this static method be passed to native code as a callback when the
	/// runtime is compiled ahead of time. Every callback in this class carries it, and a new
	/// callback added to Register needs it as well.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTextEditor(IntPtr L) {
		// lua_gettop returns the number of values on the stack. On entry that equals the number of
		// arguments given to TextEditor.New.
		int count = LuaDLL.lua_gettop(L);
		// Only the parameterless constructor is bound. TextEditor.New() builds an editor, and a
		// call with one or more arguments goes to the error branch instead.
		if (count == 0) {
			UnityEngine.TextEditor obj = new UnityEngine.TextEditor();
			// The new instance is placed on the Lua stack, and returning 1 tells Lua that exactly
			// one result was left there.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		} else {
			// luaL_error raises a Lua error with this message. The 0 returned afterwards only
			// states that no results were pushed.
			LuaDLL.luaL_error(L, "invalid arguments to method: TextEditor.New");
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		// Reads nothing from the stack, so extra arguments are ignored, and it always returns
		// exactly one value: the cached classType.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pos(IntPtr L) {
		
		// Slot 1 holds the object being indexed. A missing object gives null, and the cast lets
		// null through. An object of some other C# class makes the cast throw InvalidCastException
		// before the null check runs.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.TextEditor self = (UnityEngine.TextEditor)obj;
		// A null self is reported according to the raw Lua type of slot 1. A table means the name
		// was looked up on a plain Lua table that has no such member. Anything else, for example
		// nil, gets the "attempt to index" message.
		if (self == null) {
			LuaTypes type = LuaDLL.lua_type(L, 1);
			
			if (type == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name pos");
			} else {
				LuaDLL.luaL_error(L, "attempt to index pos on a nil value");
			}
		}
		// pos is an int and reaches Lua as a number; an editor whose pos is 7 reads back 7.
		LuaScriptMgr.Push(L, self.pos);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_selectPos(IntPtr L) {
		
		// Same lookup and null handling as the pos getter, differing only in the member name used
		// in both error messages.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.TextEditor self = (UnityEngine.TextEditor)obj;
		if (self == null) {
			LuaTypes type = LuaDLL.lua_type(L, 1);
			
			if (type == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name selectPos");
			} else {
				LuaDLL.luaL_error(L, "attempt to index selectPos on a nil value");
			}
		}
		// selectPos is an int and is pushed as a plain number, like pos.
		LuaScriptMgr.Push(L, self.selectPos);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_controlID(IntPtr L) {
		
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		// Same null handling as the other getters. The error text names controlID, so a failed
		// read shows which property was being read.
		UnityEngine.TextEditor self = (UnityEngine.TextEditor)obj;
		if (self == null) {
			LuaTypes type = LuaDLL.lua_type(L, 1);
			
			if (type == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name controlID");
			} else {
				LuaDLL.luaL_error(L, "attempt to index controlID on a nil value");
			}
		}
		// controlID is an int and is pushed as a Lua number.
		LuaScriptMgr.Push(L, self.controlID);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_content(IntPtr L) {
		
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.TextEditor self = (UnityEngine.TextEditor)obj;
		// The table-versus-nil split also applies to the reference-typed properties. A missing
		// editor is reported before content is read.
		if (self == null) {
			LuaTypes type = LuaDLL.lua_type(L, 1);
			
			if (type == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name content");
			} else {
				LuaDLL.luaL_error(L, "attempt to index content on a nil value");
			}
		}
		// content is a GUIContent, a class. It goes through PushObject rather than the Push
		// overloads used for the int and bool properties.
		LuaScriptMgr.PushObject(L, self.content);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_style(IntPtr L) {
		
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.TextEditor self = (UnityEngine.TextEditor)obj;
		if (self == null) {
			LuaTypes type = LuaDLL.lua_type(L, 1);
			
			if (type == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name style");
			} else {
				LuaDLL.luaL_error(L, "attempt to index style on a nil value");
			}
		}
		// style is a GUIStyle, also a class, so it uses PushObject in the same way as content.
		LuaScriptMgr.PushObject(L, self.style);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_position(IntPtr L) {
		
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.TextEditor self = (UnityEngine.TextEditor)obj;
		if (self == null) {
			LuaTypes type = LuaDLL.lua_type(L, 1);
			
			if (type == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name position");
			} else {
				LuaDLL.luaL_error(L, "attempt to index position on a nil value");
			}
		}
		// position is a Rect, a struct. It is pushed with PushValue, unlike the PushObject calls
		// used for the GUIContent and GUIStyle references.
		LuaScriptMgr.PushValue(L, self.position);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_multiline(IntPtr L) {
		
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.TextEditor self = (UnityEngine.TextEditor)obj;
		if (self == null) {
			LuaTypes type = LuaDLL.lua_type(L, 1);
			
			if (type == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name multiline");
			} else {
				LuaDLL.luaL_error(L, "attempt to index multiline on a nil value");
			}
		}
		// multiline is a bool, so Lua reads true or false.
		LuaScriptMgr.Push(L, self.multiline);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hasHorizontalCursorPos(IntPtr L) {
		
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.TextEditor self = (UnityEngine.TextEditor)obj;
		if (self == null) {
			LuaTypes type = LuaDLL.lua_type(L, 1);
			
			if (type == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name hasHorizontalCursorPos");
			} else {
				LuaDLL.luaL_error(L, "attempt to index hasHorizontalCursorPos on a nil value");
			}
		}
		// hasHorizontalCursorPos is a bool pushed with Push, like multiline.
		LuaScriptMgr.Push(L, self.hasHorizontalCursorPos);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isPasswordField(IntPtr L) {
		
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.TextEditor self = (UnityEngine.TextEditor)obj;
		if (self == null) {
			LuaTypes type = LuaDLL.lua_type(L, 1);
			
			if (type == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name isPasswordField");
			} else {
				LuaDLL.luaL_error(L, "attempt to index isPasswordField on a nil value");
			}
		}
		// isPasswordField is pushed as a Lua boolean through the same Push call.
		LuaScriptMgr.Push(L, self.isPasswordField);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_scrollOffset(IntPtr L) {
		
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.TextEditor self = (UnityEngine.TextEditor)obj;
		if (self == null) {
			LuaTypes type = LuaDLL.lua_type(L, 1);
			
			if (type == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name scrollOffset");
			} else {
				LuaDLL.luaL_error(L, "attempt to index scrollOffset on a nil value");
			}
		}
		// scrollOffset is a Vector2 and uses the Push overload chosen by its static type. The
		// setter reads it back with GetVector2, so reading and writing it from Lua go through
		// matching conversions.
		LuaScriptMgr.Push(L, self.scrollOffset);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_graphicalCursorPos(IntPtr L) {
		
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.TextEditor self = (UnityEngine.TextEditor)obj;
		if (self == null) {
			LuaTypes type = LuaDLL.lua_type(L, 1);
			
			if (type == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name graphicalCursorPos");
			} else {
				LuaDLL.luaL_error(L, "attempt to index graphicalCursorPos on a nil value");
			}
		}
		// graphicalCursorPos is another Vector2 and goes through the same Push path as
		// scrollOffset.
		LuaScriptMgr.Push(L, self.graphicalCursorPos);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_graphicalSelectCursorPos(IntPtr L) {
		
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.TextEditor self = (UnityEngine.TextEditor)obj;
		if (self == null) {
			LuaTypes type = LuaDLL.lua_type(L, 1);
			
			if (type == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name graphicalSelectCursorPos");
			} else {
				LuaDLL.luaL_error(L, "attempt to index graphicalSelectCursorPos on a nil value");
			}
		}
		// graphicalSelectCursorPos is the second Vector2 cursor value and is pushed the same way.
		LuaScriptMgr.Push(L, self.graphicalSelectCursorPos);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hasSelection(IntPtr L) {
		
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.TextEditor self = (UnityEngine.TextEditor)obj;
		if (self == null) {
			LuaTypes type = LuaDLL.lua_type(L, 1);
			
			if (type == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name hasSelection");
			} else {
				LuaDLL.luaL_error(L, "attempt to index hasSelection on a nil value");
			}
		}
		// This getter is the only binding for hasSelection, because Register passes null as its
		// setter.
		LuaScriptMgr.Push(L, self.hasSelection);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SelectedText(IntPtr L) {
		
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.TextEditor self = (UnityEngine.TextEditor)obj;
		if (self == null) {
			LuaTypes type = LuaDLL.lua_type(L, 1);
			
			if (type == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name SelectedText");
			} else {
				LuaDLL.luaL_error(L, "attempt to index SelectedText on a nil value");
			}
		}
		// SelectedText is pushed through Push as a string. Like hasSelection, it has no setter in
		// the field table.
		LuaScriptMgr.Push(L, self.SelectedText);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pos(IntPtr L) {
		// Setters find the editor exactly as the getters do and raise the same two messages, so a
		// failed write reads like a failed read of the same name.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.TextEditor self = (UnityEngine.TextEditor)obj;
		if (self == null) {
			LuaTypes type = LuaDLL.lua_type(L, 1);
			
			if (type == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name pos");
			} else {
				LuaDLL.luaL_error(L, "attempt to index pos on a nil value");
			}
		}
		// The new value sits in slot 3, and slot 2 is not read here. GetNumber gives a double, and
		// the cast to int truncates toward zero: 4.9 stores 4 and -2.7 stores -2.
		self.pos = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_selectPos(IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.TextEditor self = (UnityEngine.TextEditor)obj;
		if (self == null) {
			LuaTypes type = LuaDLL.lua_type(L, 1);
			
			if (type == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name selectPos");
			} else {
				LuaDLL.luaL_error(L, "attempt to index selectPos on a nil value");
			}
		}
		// The same truncation applies to selectPos: a Lua value of 10.6 stores 10.
		self.selectPos = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_controlID(IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.TextEditor self = (UnityEngine.TextEditor)obj;
		if (self == null) {
			LuaTypes type = LuaDLL.lua_type(L, 1);
			
			if (type == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name controlID");
			} else {
				LuaDLL.luaL_error(L, "attempt to index controlID on a nil value");
			}
		}
		// controlID is converted the same way, so a whole Lua number such as 12 passes through
		// unchanged.
		self.controlID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_content(IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.TextEditor self = (UnityEngine.TextEditor)obj;
		if (self == null) {
			LuaTypes type = LuaDLL.lua_type(L, 1);
			
			if (type == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name content");
			} else {
				LuaDLL.luaL_error(L, "attempt to index content on a nil value");
			}
		}
		// GetNetObject is asked for a GUIContent at slot 3, and the explicit cast follows. A null
		// result passes through the cast and is assigned as null. A non-null object of another
		// class throws InvalidCastException.
		self.content = (UnityEngine.GUIContent)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.GUIContent));
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_style(IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.TextEditor self = (UnityEngine.TextEditor)obj;
		if (self == null) {
			LuaTypes type = LuaDLL.lua_type(L, 1);
			
			if (type == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name style");
			} else {
				LuaDLL.luaL_error(L, "attempt to index style on a nil value");
			}
		}
		// style follows the same pattern: a GUIStyle is requested from slot 3 and the result is
		// cast before it is assigned.
		self.style = (UnityEngine.GUIStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.GUIStyle));
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_position(IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.TextEditor self = (UnityEngine.TextEditor)obj;
		if (self == null) {
			LuaTypes type = LuaDLL.lua_type(L, 1);
			
			if (type == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name position");
			} else {
				LuaDLL.luaL_error(L, "attempt to index position on a nil value");
			}
		}
		// Rect is a struct, so this cast unboxes. A null result from GetNetObject throws
		// NullReferenceException here instead of assigning anything.
		self.position = (UnityEngine.Rect)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Rect));
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_multiline(IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.TextEditor self = (UnityEngine.TextEditor)obj;
		if (self == null) {
			LuaTypes type = LuaDLL.lua_type(L, 1);
			
			if (type == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name multiline");
			} else {
				LuaDLL.luaL_error(L, "attempt to index multiline on a nil value");
			}
		}
		// GetBoolean turns slot 3 into a C# bool for the flag.
		self.multiline = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hasHorizontalCursorPos(IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.TextEditor self = (UnityEngine.TextEditor)obj;
		if (self == null) {
			LuaTypes type = LuaDLL.lua_type(L, 1);
			
			if (type == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name hasHorizontalCursorPos");
			} else {
				LuaDLL.luaL_error(L, "attempt to index hasHorizontalCursorPos on a nil value");
			}
		}
		// Same bool conversion from slot 3, this time for hasHorizontalCursorPos.
		self.hasHorizontalCursorPos = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isPasswordField(IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.TextEditor self = (UnityEngine.TextEditor)obj;
		if (self == null) {
			LuaTypes type = LuaDLL.lua_type(L, 1);
			
			if (type == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name isPasswordField");
			} else {
				LuaDLL.luaL_error(L, "attempt to index isPasswordField on a nil value");
			}
		}
		// isPasswordField takes its bool from slot 3 in the same way.
		self.isPasswordField = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_scrollOffset(IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.TextEditor self = (UnityEngine.TextEditor)obj;
		if (self == null) {
			LuaTypes type = LuaDLL.lua_type(L, 1);
			
			if (type == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name scrollOffset");
			} else {
				LuaDLL.luaL_error(L, "attempt to index scrollOffset on a nil value");
			}
		}
		// GetVector2 turns slot 3 into a Vector2, and the whole struct is assigned at once, so x
		// and y change together.
		self.scrollOffset = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_graphicalCursorPos(IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.TextEditor self = (UnityEngine.TextEditor)obj;
		if (self == null) {
			LuaTypes type = LuaDLL.lua_type(L, 1);
			
			if (type == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name graphicalCursorPos");
			} else {
				LuaDLL.luaL_error(L, "attempt to index graphicalCursorPos on a nil value");
			}
		}
		// graphicalCursorPos is assigned whole from the Vector2 read out of slot 3.
		self.graphicalCursorPos = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_graphicalSelectCursorPos(IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.TextEditor self = (UnityEngine.TextEditor)obj;
		if (self == null) {
			LuaTypes type = LuaDLL.lua_type(L, 1);
			
			if (type == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name graphicalSelectCursorPos");
			} else {
				LuaDLL.luaL_error(L, "attempt to index graphicalSelectCursorPos on a nil value");
			}
		}
		// graphicalSelectCursorPos is replaced by the Vector2 from slot 3 in a single assignment.
		self.graphicalSelectCursorPos = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnFocus(IntPtr L) {
		// A count of 1 means only the receiver is expected. A Lua colon call such as
		// editor:OnFocus() supplies the editor as that one argument.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf takes the receiver from slot 1. Unlike the property accessors, the
		// method wrappers do not split the table and nil cases themselves.
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// OnFocus returns nothing, so the callback reports 0 results.
		obj.OnFocus();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnLostFocus(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// Mirrors OnFocus: receiver only, no results pushed.
		obj.OnLostFocus();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HandleKeyEvent(IntPtr L) {
		// Two arguments are expected: the editor in slot 1 and an Event in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// The Event is taken from slot 2 with GetNetObject and then cast. It is a class, so a null
		// result is passed to HandleKeyEvent as null.
		UnityEngine.Event arg0 = (UnityEngine.Event)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Event));
		bool o = obj.HandleKeyEvent(arg0);
		// The bool result is pushed and the callback returns 1, so Lua receives true or false as
		// its single result.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DeleteLineBack(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// DeleteLineBack returns a bool, which becomes the only Lua return value. DeleteWordBack,
		// DeleteWordForward, Delete, CanPaste, Backspace and DeleteSelection below work the same
		// way.
		bool o = obj.DeleteLineBack();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DeleteWordBack(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		bool o = obj.DeleteWordBack();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DeleteWordForward(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		bool o = obj.DeleteWordForward();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Delete(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		bool o = obj.Delete();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanPaste(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		bool o = obj.CanPaste();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Backspace(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// Backspace's bool result is pushed in the same way as the other delete calls.
		bool o = obj.Backspace();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelectAll(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// SelectAll is void, so nothing is pushed and 0 is returned.
		obj.SelectAll();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelectNone(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.SelectNone();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DeleteSelection(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// DeleteSelection reports its bool as the single result.
		bool o = obj.DeleteSelection();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReplaceSelection(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// GetLuaString turns slot 2 into the C# string passed to ReplaceSelection.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.ReplaceSelection(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Insert(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// Insert takes a char, but Lua supplies a number. The double is cast straight to char,
		// which truncates first: both 65 and 65.8 insert 'A'.
		char arg0 = (char)LuaScriptMgr.GetNumber(L, 2);
		obj.Insert(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveSelectionToAltCursor(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// A receiver-only void call with no conversions and no results.
		obj.MoveSelectionToAltCursor();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveRight(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// The cursor-movement wrappers below all take just the receiver and push nothing. Lua
		// reads their effect back through the pos and selectPos fields.
		obj.MoveRight();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveLeft(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.MoveLeft();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveUp(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.MoveUp();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveDown(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.MoveDown();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveLineStart(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// Same receiver-only, no-result pattern as the other move calls.
		obj.MoveLineStart();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveLineEnd(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.MoveLineEnd();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveGraphicalLineStart(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.MoveGraphicalLineStart();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveGraphicalLineEnd(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.MoveGraphicalLineEnd();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveTextStart(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// Moves are forwarded one call at a time, so Lua sees the editor state after each call
		// returns.
		obj.MoveTextStart();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveTextEnd(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.MoveTextEnd();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveParagraphForward(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.MoveParagraphForward();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveParagraphBackward(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.MoveParagraphBackward();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveCursorToPosition(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// GetVector2 reads slot 2 as the target point, and MoveCursorToPosition receives the
		// Vector2 unchanged.
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		obj.MoveCursorToPosition(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveAltCursorToPosition(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// Same Vector2 conversion from slot 2, passed on to MoveAltCursorToPosition.
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		obj.MoveAltCursorToPosition(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsOverSelection(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		// The point from slot 2 is tested and the bool answer is pushed as one result.
		bool o = obj.IsOverSelection(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelectToPosition(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// SelectToPosition takes its Vector2 from slot 2 and returns nothing to Lua.
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		obj.SelectToPosition(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelectLeft(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// The Select wrappers from here on take only the receiver and push no results.
		obj.SelectLeft();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelectRight(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.SelectRight();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelectUp(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.SelectUp();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelectDown(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.SelectDown();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelectTextEnd(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.SelectTextEnd();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelectTextStart(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.SelectTextStart();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MouseDragSelectsWholeWords(IntPtr L) {
		// The only bound method with a bool argument; GetBoolean converts slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.MouseDragSelectsWholeWords(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DblClickSnap(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// The cast unboxes the object GetNetObject returns for slot 2 into the nested
		// DblClickSnapping enum. A null result throws NullReferenceException here.
		UnityEngine.TextEditor.DblClickSnapping arg0 = (UnityEngine.TextEditor.DblClickSnapping)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.TextEditor.DblClickSnapping));
		obj.DblClickSnap(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveWordRight(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// MoveWordRight and the word-movement calls below take only the receiver and return
		// nothing to Lua.
		obj.MoveWordRight();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveToStartOfNextWord(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.MoveToStartOfNextWord();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveToEndOfPreviousWord(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.MoveToEndOfPreviousWord();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelectToStartOfNextWord(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.SelectToStartOfNextWord();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelectToEndOfPreviousWord(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.SelectToEndOfPreviousWord();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindStartOfNextWord(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// The start index comes in as a Lua number and is truncated to int, so passing 3.9
		// searches from 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.FindStartOfNextWord(arg0);
		// The int found is pushed back, so Lua receives a number as the single result.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveWordLeft(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.MoveWordLeft();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelectWordRight(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.SelectWordRight();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelectWordLeft(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.SelectWordLeft();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExpandSelectGraphicalLineStart(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// Selection-expanding calls follow the receiver-only, zero-result pattern.
		obj.ExpandSelectGraphicalLineStart();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExpandSelectGraphicalLineEnd(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.ExpandSelectGraphicalLineEnd();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelectGraphicalLineStart(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.SelectGraphicalLineStart();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelectGraphicalLineEnd(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.SelectGraphicalLineEnd();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelectParagraphForward(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// Paragraph selection works the same way: one argument and nothing pushed.
		obj.SelectParagraphForward();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelectParagraphBackward(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.SelectParagraphBackward();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelectCurrentWord(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.SelectCurrentWord();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelectCurrentParagraph(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.SelectCurrentParagraph();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateScrollOffsetIfNeeded(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// Forwarded with no arguments. Lua reads any resulting change through the scrollOffset
		// field.
		obj.UpdateScrollOffsetIfNeeded();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DrawCursor(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// GetLuaString turns slot 2 into the string argument DrawCursor expects.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.DrawCursor(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveBackup(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// SaveBackup and Undo are bound as separate receiver-only calls, so Lua makes each call
		// itself, in whatever order it chooses.
		obj.SaveBackup();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Undo(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		obj.Undo();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Cut(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// Cut reports a bool to Lua, while Copy below pushes nothing and returns 0.
		bool o = obj.Cut();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Copy(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// Copy is a void call, so Lua gets no return value.
		obj.Copy();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Paste(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// Paste's bool result becomes the single Lua return value.
		bool o = obj.Paste();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClampPos(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.TextEditor obj = (UnityEngine.TextEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextEditor");
		// The last bound method: a receiver-only call with no results, read back from Lua through
		// the pos and selectPos fields.
		obj.ClampPos();
		return 0;
	}
}
