using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Picking: casts a ray into the scene and gives what it hits first.
/// </summary>
public class HHPhysics
{
    /// <summary>The GameObject the ray hits first, or null. hit is a copy and is not given back.</summary>
    public static object Raycast(Ray ray, RaycastHit hit)
    {
        if (Physics.Raycast(ray, out hit))
        {
            return hit.collider.gameObject;
        }
        return null;
    }

    /// <summary>CsRaycast(ray): the GameObject hit, or nil.</summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaRaycast(IntPtr luaState)
    {
        Ray ray = (Ray)LuaState.tonetobject(luaState, 1);
        LuaDLL.lua_pop(luaState, 1);
        LuaState.pushnetobject(luaState, Raycast(ray, new RaycastHit()));
        return 1;
    }

    /// <summary>CsRaycast2(ray): the point hit as x, y, z, or nothing.</summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaRaycast2(IntPtr luaState)
    {
        Ray ray = (Ray)LuaState.tonetobject(luaState, 1);
        LuaDLL.lua_pop(luaState, 1);
        RaycastHit hit;
        if (!Physics.Raycast(ray, out hit))
        {
            return 0;
        }
        LuaDLL.lua_pushnumber(luaState, hit.point.x);
        LuaDLL.lua_pushnumber(luaState, hit.point.y);
        LuaDLL.lua_pushnumber(luaState, hit.point.z);
        return 3;
    }
}
