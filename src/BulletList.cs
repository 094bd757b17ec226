using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Flies bullet objects from one object to another: each frame a bullet moves from its source's
/// position plus an offset to its target's position plus an offset, on an arc flyHeight high at
/// its middle, and after flyTime seconds it is put at the target, deactivated and dropped.
/// </summary>
public class BulletList : MonoBehaviour
{
    private class Bullet
    {
        public int fromId, toId;
        public float flyTime, flyHeight, elapsed;
        public Vector3 fromOffset, toOffset;
        public GameObject from, to, bullet;
    }

    private List<Bullet> bullets = new List<Bullet>();

    public void AddBullet(int fromId, int toId, float flyTime, float flyHeight, float fromX, float fromY, float fromZ, float toX, float toY, float toZ, GameObject from, GameObject to, GameObject bullet)
    {
        bullets.Add(new Bullet
        {
            fromId = fromId, toId = toId, flyTime = flyTime, flyHeight = flyHeight,
            fromOffset = new Vector3(fromX, fromY, fromZ), toOffset = new Vector3(toX, toY, toZ),
            from = from, to = to, bullet = bullet,
        });
        bullet.SetActive(true);
        bullet.transform.position = from.transform.position + new Vector3(fromX, fromY, fromZ);
    }

    void Update()
    {
        for (int i = bullets.Count - 1; i >= 0; i--)
        {
            Bullet b = bullets[i];
            b.elapsed += Time.deltaTime;
            Vector3 start = b.from.transform.position + b.fromOffset;
            Vector3 end = b.to.transform.position + b.toOffset;
            float t = b.flyTime > 0 ? Math.Min(1, b.elapsed / b.flyTime) : 1;
            b.bullet.transform.position = Vector3.Lerp(start, end, t) + new Vector3(0, 4 * b.flyHeight * t * (1 - t), 0);
            if (t >= 1)
            {
                b.bullet.SetActive(false);
                bullets.RemoveAt(i);
            }
        }
    }

    public void CleanAll()
    {
        foreach (Bullet b in bullets)
        {
            b.bullet.SetActive(false);
        }
        bullets.Clear();
    }

    public void InvalidBulletById(int id)
    {
        bullets.RemoveAll(b =>
        {
            if (b.fromId != id && b.toId != id) return false;
            b.bullet.SetActive(false);
            return true;
        });
    }

    /// <summary>CsAddBullet(list, fromId, toId, 8 numbers, from, to, bullet).</summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaAddBullet(IntPtr luaState)
    {
        BulletList list = (BulletList)LuaState.tonetobject(luaState, 1);
        int fromId = (int)LuaDLL.lua_tonumber(luaState, 2);
        int toId = (int)LuaDLL.lua_tonumber(luaState, 3);
        float[] n = new float[8];
        for (int i = 0; i < 8; i++)
        {
            n[i] = (float)LuaDLL.lua_tonumber(luaState, 4 + i);
        }
        GameObject from = (GameObject)LuaState.tonetobject(luaState, 12);
        GameObject to = (GameObject)LuaState.tonetobject(luaState, 13);
        GameObject bullet = (GameObject)LuaState.tonetobject(luaState, 14);
        LuaDLL.lua_pop(luaState, 14);
        list.AddBullet(fromId, toId, n[0], n[1], n[2], n[3], n[4], n[5], n[6], n[7], from, to, bullet);
        return 0;
    }
}
