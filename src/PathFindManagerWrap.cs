/// <summary>
/// Exposes PathFindManager to Lua: Register builds a table of named callbacks plus one static field
/// accessor and hands them to LuaScriptMgr.RegisterLib under the name PathFindManager. Each
/// callback follows the Lua C-function contract: it reads its arguments from the Lua stack by
/// position, calls the matching managed member, pushes any result, and returns how many values it
/// pushed. For instance methods, slot 1 holds the PathFindManager instance. Numeric arguments
/// arrive as Lua numbers and are cast to int, which truncates toward zero, so 2.9 becomes 2 and
/// -1.5 becomes -1. Register must run against a state before scripts can call PathFindManager.New
/// or any of these methods.
/// </summary>
public class PathFindManagerWrap {
    public PathFindManagerWrap() {
    }
    /// <summary>
    /// Cached Type handed back by GetClassType, so each call pushes this same Type object.
    /// </summary>
    private static System.Type classType = typeof(PathFindManager);
    public static void Register(System.IntPtr L) {
        // The string on each entry is the name Lua scripts call; New maps to
        // _CreatePathFindManager and GetClassType returns classType, while the rest forward to the
        // PathFindManager member of the same name.
        LuaMethod[] methods = new LuaMethod[]{new LuaMethod("SetSearchLimit", SetSearchLimit), new LuaMethod("SetPathPointSize", SetPathPointSize), new LuaMethod("SetCorrectMaxSize", SetCorrectMaxSize), new LuaMethod("SetCorrectSize", SetCorrectSize), new LuaMethod("ClearPointAndLine", ClearPointAndLine), new LuaMethod("AddPathPoint", AddPathPoint), new LuaMethod("LuaAddPathPoint", LuaAddPathPoint), new LuaMethod("AddPathLine", AddPathLine), new LuaMethod("LuaAddPathLine", LuaAddPathLine), new LuaMethod("SetGrid", SetGrid), new LuaMethod("FindPath", FindPath), new LuaMethod("Offset", Offset), new LuaMethod("ReverseArr", ReverseArr), new LuaMethod("GetPath", GetPath), new LuaMethod("SimplifyPath", SimplifyPath), new LuaMethod("NearValidPoint", NearValidPoint), new LuaMethod("NoHinder", NoHinder), new LuaMethod("New", _CreatePathFindManager), new LuaMethod("GetClassType", GetClassType)};
        // Both accessors work on the static PathFindManager.PathPointSize, so a write through any
        // instance changes the value seen by all.
        LuaField[] fields = new LuaField[]{new LuaField("PathPointSize", get_PathPointSize, set_PathPointSize)};
        LuaScriptMgr.RegisterLib(L, "PathFindManager", typeof(PathFindManager), methods, fields, typeof(object));
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int _CreatePathFindManager(System.IntPtr L) {
        int count = LuaInterface.LuaDLL.lua_gettop(L);
        // Only a call with no arguments constructs an object; any other count, such as New(5),
        // falls through to luaL_error.
        if (count == 0) {
            PathFindManager obj = new PathFindManager();
            LuaScriptMgr.PushObject(L, obj);
            // Returning 1 tells Lua that one value, the new object, was pushed.
            return 1;
        }
        // In the standard Lua C API luaL_error raises a Lua error instead of returning, so the
        // following return 0 is reached only if this binding's version returns.
        LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: PathFindManager.New");
        return 0;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int GetClassType(System.IntPtr L) {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_PathPointSize(System.IntPtr L) {
        LuaScriptMgr.Push(L, PathFindManager.PathPointSize);
        return 1;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int set_PathPointSize(System.IntPtr L) {
        // The value is taken from slot 3 rather than 1, which fits Lua's assignment metamethod
        // order of target, key, value; nothing is pushed, hence return 0.
        PathFindManager.PathPointSize = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetSearchLimit(System.IntPtr L) {
        // The expected count includes the instance in slot 1, so obj:SetSearchLimit(n), with one
        // visible argument, puts 2 values on the stack.
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Slot 1 must hold the PathFindManager instance; the string is the type name passed to the
        // lookup.
        PathFindManager obj = (PathFindManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "PathFindManager");
        int limit = (int)LuaScriptMgr.GetNumber(L, 2);
        obj.SetSearchLimit(limit);
        return 0;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetPathPointSize(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PathFindManager obj = (PathFindManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "PathFindManager");
        int size = (int)LuaScriptMgr.GetNumber(L, 2);
        obj.SetPathPointSize(size);
        return 0;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetCorrectMaxSize(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PathFindManager obj = (PathFindManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "PathFindManager");
        int size = (int)LuaScriptMgr.GetNumber(L, 2);
        obj.SetCorrectMaxSize(size);
        return 0;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetCorrectSize(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PathFindManager obj = (PathFindManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "PathFindManager");
        int size = (int)LuaScriptMgr.GetNumber(L, 2);
        obj.SetCorrectSize(size);
        return 0;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int ClearPointAndLine(System.IntPtr L) {
        // Only the instance is expected, so a call that passes any extra argument does not match
        // the count of 1.
        LuaScriptMgr.CheckArgsCount(L, 1);
        PathFindManager obj = (PathFindManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "PathFindManager");
        obj.ClearPointAndLine();
        return 0;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int AddPathPoint(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 4);
        PathFindManager obj = (PathFindManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "PathFindManager");
        int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
        int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
        int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
        obj.AddPathPoint(arg1, arg2, arg3);
        return 0;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int LuaAddPathPoint(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Slot 1 holds a plain number, not an instance; it is cast through long because C# has no
        // direct conversion from double to IntPtr, and the resulting handle goes to the static
        // LuaAddPathPoint, whose int result is returned to Lua.
        System.IntPtr luaState = (System.IntPtr)(long)LuaScriptMgr.GetNumber(L, 1);
        int result = PathFindManager.LuaAddPathPoint(luaState);
        LuaScriptMgr.Push(L, result);
        return 1;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int AddPathLine(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 4);
        PathFindManager obj = (PathFindManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "PathFindManager");
        int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
        int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
        // The fourth slot is read as a boolean rather than a number.
        bool flag = LuaScriptMgr.GetBoolean(L, 4);
        obj.AddPathLine(arg1, arg2, flag);
        return 0;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int LuaAddPathLine(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Same pattern as LuaAddPathPoint: a number in slot 1 becomes an IntPtr handed to the
        // static method.
        System.IntPtr luaState = (System.IntPtr)(long)LuaScriptMgr.GetNumber(L, 1);
        int result = PathFindManager.LuaAddPathLine(luaState);
        LuaScriptMgr.Push(L, result);
        return 1;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetGrid(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 5);
        PathFindManager obj = (PathFindManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "PathFindManager");
        // Slot 2 is read as a byte array from the Lua value, followed by three integer arguments.
        byte[] grid = LuaScriptMgr.GetArrayNumber<byte>(L, 2);
        int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
        int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
        int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
        obj.SetGrid(grid, arg1, arg2, arg3);
        return 0;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int FindPath(System.IntPtr L) {
        // FindPath is chosen by argument count: one argument selects the static form taking a
        // state handle, and five select the instance form with start and end coordinates; counts
        // such as 2 or 4 reach the error below.
        int count = LuaInterface.LuaDLL.lua_gettop(L);
        if (count == 1) {
            System.IntPtr luaState = (System.IntPtr)(long)LuaScriptMgr.GetNumber(L, 1);
            int result = PathFindManager.FindPath(luaState);
            LuaScriptMgr.Push(L, result);
            return 1;
        }
        if (count == 5) {
            PathFindManager obj = (PathFindManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "PathFindManager");
            int startX = (int)LuaScriptMgr.GetNumber(L, 2);
            int startY = (int)LuaScriptMgr.GetNumber(L, 3);
            int endX = (int)LuaScriptMgr.GetNumber(L, 4);
            int endY = (int)LuaScriptMgr.GetNumber(L, 5);
            int[] path = obj.FindPath(startX, startY, endX, endY);
            // The int array result is pushed as a single value, so the call returns 1.
            LuaScriptMgr.PushArray(L, path);
            return 1;
        }
        LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: PathFindManager.FindPath");
        return 0;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int Offset(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 3);
        PathFindManager obj = (PathFindManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "PathFindManager");
        int[] arr = LuaScriptMgr.GetArrayNumber<int>(L, 2);
        int offset = (int)LuaScriptMgr.GetNumber(L, 3);
        // Nothing is pushed back, so the Lua caller receives no return value from Offset.
        obj.Offset(arr, offset);
        return 0;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int ReverseArr(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PathFindManager obj = (PathFindManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "PathFindManager");
        int[] arr = LuaScriptMgr.GetArrayNumber<int>(L, 2);
        // The array returned by ReverseArr is what gets pushed, not the one read from slot 2.
        int[] result = obj.ReverseArr(arr);
        LuaScriptMgr.PushArray(L, result);
        return 1;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int GetPath(System.IntPtr L) {
        // Unlike FindPath, GetPath has a single form and needs exactly the instance plus four
        // coordinates.
        LuaScriptMgr.CheckArgsCount(L, 5);
        PathFindManager obj = (PathFindManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "PathFindManager");
        int startX = (int)LuaScriptMgr.GetNumber(L, 2);
        int startY = (int)LuaScriptMgr.GetNumber(L, 3);
        int endX = (int)LuaScriptMgr.GetNumber(L, 4);
        int endY = (int)LuaScriptMgr.GetNumber(L, 5);
        int[] path = obj.GetPath(startX, startY, endX, endY);
        LuaScriptMgr.PushArray(L, path);
        return 1;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SimplifyPath(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PathFindManager obj = (PathFindManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "PathFindManager");
        int[] path = LuaScriptMgr.GetArrayNumber<int>(L, 2);
        // The array returned by the manager is pushed as the single result.
        int[] result = obj.SimplifyPath(path);
        LuaScriptMgr.PushArray(L, result);
        return 1;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int NearValidPoint(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 3);
        PathFindManager obj = (PathFindManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "PathFindManager");
        int x = (int)LuaScriptMgr.GetNumber(L, 2);
        int y = (int)LuaScriptMgr.GetNumber(L, 3);
        Point point = obj.NearValidPoint(x, y);
        // The Point is pushed with PushObject rather than as separate numbers, so Lua receives one
        // object value.
        LuaScriptMgr.PushObject(L, point);
        return 1;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int NoHinder(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 5);
        PathFindManager obj = (PathFindManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "PathFindManager");
        int startX = (int)LuaScriptMgr.GetNumber(L, 2);
        int startY = (int)LuaScriptMgr.GetNumber(L, 3);
        int endX = (int)LuaScriptMgr.GetNumber(L, 4);
        int endY = (int)LuaScriptMgr.GetNumber(L, 5);
        bool result = obj.NoHinder(startX, startY, endX, endY);
        // The bool result from NoHinder is pushed as one Lua value.
        LuaScriptMgr.Push(L, result);
        return 1;
    }
}
