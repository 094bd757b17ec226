/*
 * Moves each child of this object around a horizontal circle, one lap per period seconds. Start
 * sizes the slot array to the child count, and SetSeagull (also reached from Lua through
 * LuaSetSeagull) fills one slot and places its child at once. Update then places every filled slot
 * again each frame. The stored hero x and y are taken off the circle's x and z, so a
 * SetHeroPosition call moves all seagulls on the next frame. SetSeagull needs Start to have run
 * first, because the array is made there.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Seagulls circling over the map: the list's children, each circling its own point one lap per
/// period. The circles are given relative to the hero, whose position is taken off.
/// </summary>
public class SeagullList : MonoBehaviour
{
    public string animationName;
    public bool IsInit = false;

    private class Seagull
    {
        public float period, radius, phase;
        public Vector3 center;
    }

    private Seagull[] seagulls;
    private float heroX, heroY;

    void Start()
    {
        seagulls = new Seagull[transform.childCount];
        IsInit = true;
    }

    public void SetSeagull(int index, float period, float radius, float x, float y, float z, float scaleX, float scaleY, float phase)
    {
        seagulls[index] = new Seagull { period = period, radius = radius, phase = phase, center = new Vector3(x, y, z) };
        Transform child = transform.GetChild(index);
        child.localScale = new Vector3(scaleX, scaleY, 1);
        Animation animation = child.GetComponent<Animation>();
        if (!string.IsNullOrEmpty(animationName) && animation != null)
        {
            animation.Play(animationName);
        }
        Place(index);
    }

    public void SetHeroPosition(int x, int y)
    {
        heroX = x;
        heroY = y;
    }

    private void Place(int index)
    {
        Seagull s = seagulls[index];
        // Phase is in seconds and is added to the time. For example, period 4, phase 1 and
        // Time.time 3 give 2π·4/4 = 2π, which is one full lap from the angle-zero point.
        double angle = 2 * Math.PI * (Time.time + s.phase) / s.period;
        // The circle lies in the x–z plane, and the hero's y is taken off the world z. The child's
        // height stays at the centre's y.
        transform.GetChild(index).position = s.center + new Vector3((float)(s.radius * Math.Cos(angle)) - heroX, 0, (float)(s.radius * Math.Sin(angle)) - heroY);
    }

    void Update()
    {
        for (int i = 0; seagulls != null && i < seagulls.Length; i++)
        {
            if (seagulls[i] != null) Place(i);
        }
    }

    /// <summary>CsSetSeagull(list, index, period, radius, x, y, z, scaleX, scaleY, phase).</summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaSetSeagull(IntPtr luaState)
    {
        SeagullList list = (SeagullList)LuaState.tonetobject(luaState, 1);
        int index = (int)LuaDLL.lua_tonumber(luaState, 2);
        // The eight numbers are period, radius, x, y, z, scaleX, scaleY and phase. They sit at Lua
        // stack slots 3 to 10, after the list and the index, and the pop below clears all ten.
        float[] n = new float[8];
        for (int i = 0; i < 8; i++)
        {
            n[i] = (float)LuaDLL.lua_tonumber(luaState, 3 + i);
        }
        LuaDLL.lua_pop(luaState, 10);
        list.SetSeagull(index, n[0], n[1], n[2], n[3], n[4], n[5], n[6], n[7]);
        return 0;
    }

    /// <summary>CsSetHeroPosition(list, x, y).</summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaSetHeroPosition(IntPtr luaState)
    {
        SeagullList list = (SeagullList)LuaState.tonetobject(luaState, 1);
        int x = (int)LuaDLL.lua_tonumber(luaState, 2);
        int y = (int)LuaDLL.lua_tonumber(luaState, 3);
        LuaDLL.lua_pop(luaState, 3);
        list.SetHeroPosition(x, y);
        return 0;
    }
}
