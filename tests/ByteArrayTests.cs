/*
 * Checks HHByteArray from Lua, both through its methods and through the CsByte global functions.
 * Writes append at the end and reads consume from the front, so length counts the unread bytes and
 * a read past them raises a Lua error. JoinShort puts a short in front of the unread bytes, and
 * CsCrc keeps a running checksum until CsCrcReset.
 */
using Xunit;

public class ByteArrayTests
{
    [Fact]
    public void WritesReadBackInOrderThroughTheClass()
    {
        string output = Run.Script(@"
            local b = HHByteArray.New(64)
            b:WriteShort(7) b:WriteInt(-5) b:WriteUTF('héllo') b:WriteUTF('ab', 4) b:WriteByte(200) b:WriteBytes({1, 2, 255})
            CsPrint('length ' .. b.length)
            local r = {b:ReadShort(), b:ReadInt(), b:ReadUTF(), b:ReadUTF(4), b:ReadByte()}
            local tail = b:Readbytes(3)
            CsPrint(table.concat(r, ',') .. ' ' .. tail[0] .. ',' .. tail[1] .. ',' .. tail[2] .. ' left ' .. b.length)");
        // 2 for the short, 4 for the int, 8 for 'héllo' (6 UTF-8 bytes plus 2), 4 for the
        // fixed-size 'ab', then 1 and 3 make 22.
        Assert.Contains("length 22", output);
        Assert.Contains("7,-5,héllo,ab,200 1,2,255 left 0", output);
    }

    [Fact]
    public void CsByteGlobalsWriteAndRead()
    {
        string output = Run.Script(@"
            local b = HHByteArray.New(8)
            CsByteWriteShort(b, -2) CsByteWriteInt(b, 70000) CsByteWriteUTF_1(b, 'hi') CsByteWriteUTF_2(b, 'xyz', 2)
            CsByteWriteByte(b, 1) CsByteWriteBytes(b, {9, 8})
            CsPrint('len ' .. CsByteGetLength(b))
            local r = {CsByteReadShort(b), CsByteReadInt(b), CsByteReadUTF_1(b), CsByteReadUTF_2(b, 2), tostring(CsByteReadBool(b))}
            local t = CsByteReadbytes(b, 2)
            CsPrint(table.concat(r, ',') .. ' ' .. CsGetValue(t, 0) .. CsGetValue(t, 1))
            CsByteJoinShort(b, 3) CsPrint('joined ' .. CsByteReadByte(b) .. ' ' .. CsByteReadByte(b))
            CsByteWriteByte(b, 4) CsByteClear(b) CsPrint('cleared ' .. CsByteGetLength(b))");
        // 6 for the short and int, 4 for 'hi', 2 for 'xyz' cut to two bytes (read back as xy),
        // then 1 and 2 make 15, though New was given 8.
        Assert.Contains("len 15", output);
        Assert.Contains("-2,70000,hi,xy,true 98", output);
        // Reading the joined short byte by byte gives 3 then 0, low byte first.
        Assert.Contains("joined 3 0", output);
        Assert.Contains("cleared 0", output);
    }

    [Fact]
    public void JoinShortPutsAShortInFrontOfTheWindow()
    {
        string output = Run.Script(@"
            local b = HHByteArray.New(4)
            b:WriteShort(1) b:WriteShort(2)
            b:JoinShort(9)
            CsPrint('after join ' .. b.length)
            CsPrint(b:ReadShort() .. ' ' .. b:ReadShort() .. ' ' .. b:ReadShort())
            b:WriteShort(5) b:ReadShort() b:JoinShort(6)
            CsPrint('offset ' .. b.offset .. ' ' .. b:ReadShort())");
        Assert.Contains("after join 6", output);
        Assert.Contains("9 1 2", output);
        // With the offset at 8 after reading 5, JoinShort(6) takes the two bytes before it, so
        // offset shows 6 and the next short read is 6.
        Assert.Contains("offset 6 6", output);
    }

    [Fact]
    public void ReadingPastTheWindowIsALuaError()
    {
        string output = Run.Script(@"
            local b = HHByteArray.New(8)
            b:WriteByte(1) b:ReadByte()
            CsPrint(tostring(pcall(b.ReadByte, b)) .. ' ' .. tostring(pcall(CsByteReadInt, b)))
            b:WriteShort(1)
            CsPrint(tostring(pcall(b.ReadInt, b)))");
        Assert.Contains("false false", output);
        Assert.Contains("\nfalse\n", output);
    }

    [Fact]
    public void CrcGivesTheCheckValueAndGoesOn()
    {
        string output = Run.Script(@"
            local function buffer(s) local b = HHByteArray.New(16) b:WriteBytes({string.byte(s, 1, -1)}) return b end
            CsCrcReset()
            CsPrint('check ' .. CsCrc(buffer('123456789')))
            local twice = CsCrc(buffer('ab'))
            CsCrcReset()
            CsPrint(tostring(twice == CsCrc(buffer('123456789ab'))))");
        // CsCrc carries its value across calls until reset, so '123456789' then 'ab' equals
        // '123456789ab' in one go.
        Assert.Contains("check 10673", output);
        Assert.Contains("true", output);
    }
}
