using System;
using System.Buffers.Binary;
using System.Text;
using LuaInterface;

/// <summary>
/// The message buffer: mByte holds the bytes and the readable window is mByte[offset ..
/// offset+length). Writes append after the window, reads consume from its front, JoinShort puts a
/// short in front of it. Numbers are little-endian; reading past the window is an error.
/// </summary>
public class HHByteArray
{
    public byte[] mByte;
    public int length = 0;
    public int offset = 0;

    public HHByteArray(double size)
    {
        mByte = new byte[(int)size];
    }

    /// <summary>Room for n more bytes after the window, moving it to the front or growing mByte.</summary>
    private void Ensure(int n)
    {
        if (offset + length + n <= mByte.Length) return;
        byte[] target = length + n <= mByte.Length ? mByte : new byte[Math.Max(mByte.Length * 2, length + n)];
        Buffer.BlockCopy(mByte, offset, target, 0, length);
        mByte = target;
        offset = 0;
    }

    /// <summary>Takes n bytes from the front of the window and gives where they start.</summary>
    private int Take(int n)
    {
        if (n < 0 || n > length) throw new IndexOutOfRangeException("HHByteArray: reading " + n + " bytes with " + length + " left");
        int start = offset;
        offset += n;
        length -= n;
        return start;
    }

    public void WriteBytes(byte[] bytes)
    {
        Ensure(bytes.Length);
        Buffer.BlockCopy(bytes, 0, mByte, offset + length, bytes.Length);
        length += bytes.Length;
    }

    public void WriteByte(byte b) { WriteBytes(new byte[] { b }); }

    public void WriteShort(short v)
    {
        byte[] b = new byte[2];
        BinaryPrimitives.WriteInt16LittleEndian(b, v);
        WriteBytes(b);
    }

    public void WriteInt(int v)
    {
        byte[] b = new byte[4];
        BinaryPrimitives.WriteInt32LittleEndian(b, v);
        WriteBytes(b);
    }

    /// <summary>A 2-byte byte count, then the UTF-8 bytes.</summary>
    public void WriteUTF(string s)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(s ?? "");
        WriteShort((short)bytes.Length);
        WriteBytes(bytes);
    }

    /// <summary>A field of exactly n bytes: the UTF-8 bytes cut, or padded with zero bytes.</summary>
    public void WriteUTF(string s, int n)
    {
        byte[] field = new byte[n];
        byte[] bytes = Encoding.UTF8.GetBytes(s ?? "");
        Buffer.BlockCopy(bytes, 0, field, 0, Math.Min(n, bytes.Length));
        WriteBytes(field);
    }

    /// <summary>Puts a short in front of the window.</summary>
    public void JoinShort(short v)
    {
        if (offset < 2)
        {
            Ensure(2);
            Buffer.BlockCopy(mByte, offset, mByte, 2, length);
            offset = 2;
        }
        offset -= 2;
        length += 2;
        BinaryPrimitives.WriteInt16LittleEndian(new Span<byte>(mByte, offset, 2), v);
    }

    public byte[] Readbytes(int n)
    {
        byte[] bytes = new byte[n];
        Buffer.BlockCopy(mByte, Take(n), bytes, 0, n);
        return bytes;
    }

    public int ReadByte() { return mByte[Take(1)]; }
    public bool ReadBool() { return ReadByte() != 0; }
    public short ReadShort() { return BinaryPrimitives.ReadInt16LittleEndian(new ReadOnlySpan<byte>(mByte, Take(2), 2)); }
    public int ReadInt() { return BinaryPrimitives.ReadInt32LittleEndian(new ReadOnlySpan<byte>(mByte, Take(4), 4)); }

    public string ReadUTF()
    {
        int n = (ushort)ReadShort();
        return Encoding.UTF8.GetString(mByte, Take(n), n);
    }

    /// <summary>A field of n bytes, read up to its first zero byte.</summary>
    public string ReadUTF(int n)
    {
        int start = Take(n);
        int end = Array.IndexOf(mByte, (byte)0, start, n);
        return Encoding.UTF8.GetString(mByte, start, (end < 0 ? start + n : end) - start);
    }

    public static short BytesToShortInt(byte[] bytes)
    {
        return BinaryPrimitives.ReadInt16LittleEndian(bytes);
    }

    public void Clear()
    {
        offset = 0;
        length = 0;
    }

    public void AddLength(int n)
    {
        length += n;
    }

    // Lua C functions: argument 1 is the buffer, the rest what the method of the same name takes.

    private static HHByteArray Self(IntPtr luaState)
    {
        return (HHByteArray)LuaState.tonetobject(luaState, 1);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaJoinShort(IntPtr luaState)
    {
        HHByteArray byteArr = Self(luaState);
        short v = (short)LuaDLL.lua_tonumber(luaState, 2);
        LuaDLL.lua_pop(luaState, 2);
        byteArr.JoinShort(v);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaWriteUTF_1(IntPtr luaState)
    {
        HHByteArray byteArr = Self(luaState);
        string s = LuaDLL.lua_tostring(luaState, 2);
        LuaDLL.lua_pop(luaState, 2);
        byteArr.WriteUTF(s);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaWriteUTF_2(IntPtr luaState)
    {
        HHByteArray byteArr = Self(luaState);
        string s = LuaDLL.lua_tostring(luaState, 2);
        int n = (int)LuaDLL.lua_tonumber(luaState, 3);
        LuaDLL.lua_pop(luaState, 3);
        byteArr.WriteUTF(s, n);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaWriteInt(IntPtr luaState)
    {
        HHByteArray byteArr = Self(luaState);
        int v = (int)LuaDLL.lua_tonumber(luaState, 2);
        LuaDLL.lua_pop(luaState, 2);
        byteArr.WriteInt(v);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaWriteShort(IntPtr luaState)
    {
        HHByteArray byteArr = Self(luaState);
        short v = (short)LuaDLL.lua_tonumber(luaState, 2);
        LuaDLL.lua_pop(luaState, 2);
        byteArr.WriteShort(v);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaWriteByte(IntPtr luaState)
    {
        HHByteArray byteArr = Self(luaState);
        byte v = (byte)LuaDLL.lua_tonumber(luaState, 2);
        LuaDLL.lua_pop(luaState, 2);
        byteArr.WriteByte(v);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaWriteBytes(IntPtr luaState)
    {
        HHByteArray byteArr = Self(luaState);
        byte[] bytes = LuaScriptMgr.GetArrayNumber<byte>(luaState, 2);
        LuaDLL.lua_pop(luaState, 2);
        byteArr.WriteBytes(bytes);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaReadUTF_1(IntPtr luaState)
    {
        HHByteArray byteArr = Self(luaState);
        LuaDLL.lua_pop(luaState, 1);
        LuaDLL.lua_pushstring(luaState, byteArr.ReadUTF());
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaReadUTF_2(IntPtr luaState)
    {
        HHByteArray byteArr = Self(luaState);
        int n = (int)LuaDLL.lua_tonumber(luaState, 2);
        LuaDLL.lua_pop(luaState, 2);
        LuaDLL.lua_pushstring(luaState, byteArr.ReadUTF(n));
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaReadInt(IntPtr luaState)
    {
        HHByteArray byteArr = Self(luaState);
        LuaDLL.lua_pop(luaState, 1);
        LuaDLL.lua_pushnumber(luaState, byteArr.ReadInt());
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaReadShort(IntPtr luaState)
    {
        HHByteArray byteArr = Self(luaState);
        LuaDLL.lua_pop(luaState, 1);
        LuaDLL.lua_pushnumber(luaState, byteArr.ReadShort());
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaReadByte(IntPtr luaState)
    {
        HHByteArray byteArr = Self(luaState);
        LuaDLL.lua_pop(luaState, 1);
        LuaDLL.lua_pushnumber(luaState, byteArr.ReadByte());
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaReadBool(IntPtr luaState)
    {
        HHByteArray byteArr = Self(luaState);
        LuaDLL.lua_pop(luaState, 1);
        LuaDLL.lua_pushboolean(luaState, byteArr.ReadBool());
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaReadbytes(IntPtr luaState)
    {
        HHByteArray byteArr = Self(luaState);
        int n = (int)LuaDLL.lua_tonumber(luaState, 2);
        LuaDLL.lua_pop(luaState, 2);
        LuaScriptMgr.PushArray(luaState, byteArr.Readbytes(n));
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaClear(IntPtr luaState)
    {
        HHByteArray byteArr = Self(luaState);
        LuaDLL.lua_pop(luaState, 1);
        byteArr.Clear();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaGetLength(IntPtr luaState)
    {
        HHByteArray byteArr = Self(luaState);
        LuaDLL.lua_pop(luaState, 1);
        LuaDLL.lua_pushnumber(luaState, byteArr.length);
        return 1;
    }
}
