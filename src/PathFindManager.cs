using System;

public class PathFindManager
{
    public static int PathPointSize;
    public void SetSearchLimit(int limit) { throw new NotImplementedException(); }
    public void SetPathPointSize(int size) { throw new NotImplementedException(); }
    public void SetCorrectMaxSize(int size) { throw new NotImplementedException(); }
    public void SetCorrectSize(int size) { throw new NotImplementedException(); }
    public void ClearPointAndLine() { throw new NotImplementedException(); }
    public void AddPathPoint(int id, int x, int y) { throw new NotImplementedException(); }
    public void AddPathLine(int start, int end, bool reverse) { throw new NotImplementedException(); }
    public void SetGrid(byte[] grid, int width, int height, int loop) { throw new NotImplementedException(); }
    public int[] FindPath(int sx, int sy, int ex, int ey) { throw new NotImplementedException(); }
    public int[] GetPath(int sx, int sy, int ex, int ey) { throw new NotImplementedException(); }
    public int[] SimplifyPath(int[] path) { throw new NotImplementedException(); }
    public void Offset(int[] arr, int n) { throw new NotImplementedException(); }
    public int[] ReverseArr(int[] arr) { throw new NotImplementedException(); }
    public Point NearValidPoint(int x, int y) { throw new NotImplementedException(); }
    public bool NoHinder(int sx, int sy, int ex, int ey) { throw new NotImplementedException(); }
    public static int FindPath(IntPtr luaState) { throw new NotImplementedException(); }
    public static int LuaAddPathPoint(IntPtr luaState) { throw new NotImplementedException(); }
    public static int LuaAddPathLine(IntPtr luaState) { throw new NotImplementedException(); }
}
