/*
 * Static functions that Lua scripts call to drive Unity AudioSource and AudioListener objects.
 * Each reads its arguments by stack position (1 is the first), pops them, acts on the object, and
 * returns 0, so Lua gets no results back.
 */
using System;
using UnityEngine;
using LuaInterface;


public class AudioManager {
	/// <summary>
	/// This attribute lets native Lua code call the static method on ahead-of-time compiled
	/// platforms.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int LuaAudioStop(IntPtr luaState) {
		AudioSource audio = (AudioSource)LuaState.tonetobject(luaState, 1);
		LuaDLL.lua_pop(luaState, 1);
		audio.Stop();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int LuaAudioPlayOneShot(IntPtr luaState) {
		AudioSource audio = (AudioSource)LuaState.tonetobject(luaState, 1);
		AudioClip clip = (AudioClip)LuaState.tonetobject(luaState, 2);
		// Lua numbers come back as double and are narrowed to float for Unity.
		float volume = (float)LuaDLL.lua_tonumber(luaState, 3);
		LuaDLL.lua_pop(luaState, 3);
		
		// PlayOneShot layers the clip over current playback without changing the source's clip or
		// volume.
		audio.PlayOneShot(clip, volume);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int LuaAudioPlayLoop(IntPtr luaState) {
		AudioSource audio = (AudioSource)LuaState.tonetobject(luaState, 1);
		AudioClip clip = (AudioClip)LuaState.tonetobject(luaState, 2);
		float volume = (float)LuaDLL.lua_tonumber(luaState, 3);
		LuaDLL.lua_pop(luaState, 3);
		// Unlike the one-shot path, this overwrites the source's volume and clip. Whether playback
		// repeats depends on the source's loop setting, which stays untouched.
		audio.volume = volume;
		audio.clip = clip;
		audio.Play();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int LuaAudioStopLoop(IntPtr luaState) {
		AudioSource audio = (AudioSource)LuaState.tonetobject(luaState, 1);
		LuaDLL.lua_pop(luaState, 1);
		audio.clip = null;
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int LuaSetAudioListenerEnabled(IntPtr luaState) {
		AudioListener listener = (AudioListener)LuaState.tonetobject(luaState, 1);
		bool enabled = LuaDLL.lua_toboolean(luaState, 2);
		LuaDLL.lua_pop(luaState, 2);
		listener.enabled = enabled;
		return 0;
	}
}
