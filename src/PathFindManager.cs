using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Finds walking routes on a map. Coordinates are map units; the walk grid has cells PathPointSize
/// units wide, walkable where their byte is 0, and a looping map wraps horizontally. A route is a
/// straight line where nothing is in the way, else it goes through the waypoint graph (Path), else
/// through a grid search. Routes are x,y pairs whose x runs on past the seam of a looping map.
/// </summary>
public class PathFindManager
{
    public static int PathPointSize = 1;

    /// <summary>The manager the Cs* globals work on: the one created last.</summary>
    private static PathFindManager current;

    private Path path = new Path();
    private byte[] grid = new byte[0];
    private int width, height;
    private bool loop;
    private int searchLimit = 0;
    private int correctSize = 1;
    private int correctMaxSize = 10;

    public PathFindManager()
    {
        current = this;
    }

    public void SetSearchLimit(int limit) { searchLimit = limit; }
    public void SetPathPointSize(int size) { PathPointSize = size; }
    public void SetCorrectMaxSize(int size) { correctMaxSize = size; }
    public void SetCorrectSize(int size) { correctSize = size; }
    public void ClearPointAndLine() { path.ClearPointAndLine(); }
    public void AddPathPoint(int id, int x, int y) { path.AddPoint(id, x, y); }
    public void AddPathLine(int start, int end, bool reverse) { path.AddLine(start, end, reverse); }

    public void SetGrid(byte[] grid, int width, int height, int loop)
    {
        this.grid = grid;
        this.width = width;
        this.height = height;
        this.loop = loop != 0;
        path.SetSize(width * PathPointSize, height * PathPointSize);
    }

    private int MapWidth { get { return width * PathPointSize; } }

    private static int Cell(double v) { return (int)Math.Floor(v / PathPointSize); }

    private bool Walkable(int cx, int cy)
    {
        if (loop) cx = ((cx % width) + width) % width;
        return cx >= 0 && cx < width && cy >= 0 && cy < height && grid[cy * width + cx] == 0;
    }

    /// <summary>On a looping map, ex moved by whole map widths to the side nearer sx.</summary>
    private int Near(int sx, int ex)
    {
        if (!loop || width == 0) return ex;
        while (ex - sx > MapWidth / 2) ex -= MapWidth;
        while (sx - ex > MapWidth / 2) ex += MapWidth;
        return ex;
    }

    /// <summary>True when every cell on the straight line between the points is walkable.</summary>
    public bool NoHinder(int sx, int sy, int ex, int ey)
    {
        ex = Near(sx, ex);
        int steps = (int)Math.Ceiling(Math.Max(Math.Abs(ex - sx), Math.Abs(ey - sy)) * 4.0 / PathPointSize);
        for (int i = 0; i <= steps; i++)
        {
            double t = steps == 0 ? 0 : (double)i / steps;
            if (!Walkable(Cell(sx + (ex - sx) * t), Cell(sy + (ey - sy) * t))) return false;
        }
        return true;
    }

    /// <summary>The point when its cell is walkable, else the centre of the nearest walkable cell
    /// found outward in steps of the correct size up to the correct max size, else null.</summary>
    public Point NearValidPoint(int x, int y)
    {
        int cx = Cell(x), cy = Cell(y);
        if (Walkable(cx, cy)) return new Point(x, y);
        for (int r = Math.Max(1, correctSize); r <= correctMaxSize; r += Math.Max(1, correctSize))
        {
            Point best = null;
            double bestDistance = double.MaxValue;
            for (int dy = -r; dy <= r; dy++)
            {
                for (int dx = -r; dx <= r; dx++)
                {
                    if (Math.Max(Math.Abs(dx), Math.Abs(dy)) != r || !Walkable(cx + dx, cy + dy)) continue;
                    int px = (cx + dx) * PathPointSize + PathPointSize / 2, py = (cy + dy) * PathPointSize + PathPointSize / 2;
                    double d = (double)(px - x) * (px - x) + (double)(py - y) * (py - y);
                    if (d < bestDistance)
                    {
                        bestDistance = d;
                        best = new Point(px, py);
                    }
                }
            }
            if (best != null) return best;
        }
        return null;
    }

    /// <summary>A* from cell to cell (8 directions, no cutting corners), giving up after the search
    /// limit of expanded cells; the pairs from the start to the end, or null.</summary>
    public int[] GetPath(int sx, int sy, int ex, int ey)
    {
        int scx = Cell(sx), scy = Cell(sy);
        int ecx = Cell(Near(sx, ex)), ecy = Cell(ey);
        if (!Walkable(scx, scy) || !Walkable(ecx, ecy)) return null;
        var cost = new Dictionary<(int, int), int>();
        var parent = new Dictionary<(int, int), (int, int)>();
        var open = new PriorityQueue<(int, int), int>();
        cost[(scx, scy)] = 0;
        open.Enqueue((scx, scy), 0);
        int expanded = 0;
        bool found = false;
        while (open.Count > 0)
        {
            var node = open.Dequeue();
            if (node == (ecx, ecy))
            {
                found = true;
                break;
            }
            if (searchLimit > 0 && ++expanded > searchLimit) return null;
            for (int dx = -1; dx <= 1; dx++)
            {
                for (int dy = -1; dy <= 1; dy++)
                {
                    var next = (node.Item1 + dx, node.Item2 + dy);
                    if ((dx == 0 && dy == 0) || !Walkable(next.Item1, next.Item2)) continue;
                    if (dx != 0 && dy != 0 && (!Walkable(node.Item1 + dx, node.Item2) || !Walkable(node.Item1, node.Item2 + dy))) continue;
                    int g = cost[node] + (dx != 0 && dy != 0 ? 14 : 10);
                    int known;
                    if (cost.TryGetValue(next, out known) && known <= g) continue;
                    cost[next] = g;
                    parent[next] = node;
                    open.Enqueue(next, g + 10 * Math.Max(Math.Abs(ecx - next.Item1), Math.Abs(ecy - next.Item2)));
                }
            }
        }
        if (!found) return null;
        var cells = new List<(int, int)>();
        for (var c = (ecx, ecy); c != (scx, scy); c = parent[c]) cells.Add(c);
        cells.Reverse();
        var result = new List<int> { sx, sy };
        for (int i = 0; i < cells.Count - 1; i++)
        {
            result.Add(cells[i].Item1 * PathPointSize + PathPointSize / 2);
            result.Add(cells[i].Item2 * PathPointSize + PathPointSize / 2);
        }
        result.Add(Near(sx, ex));
        result.Add(ey);
        return result.ToArray();
    }

    /// <summary>Keeps the first and last pairs and each pair that a straight walkable line from the
    /// last kept pair cannot skip.</summary>
    public int[] SimplifyPath(int[] path)
    {
        if (path == null || path.Length <= 4) return path;
        var result = new List<int> { path[0], path[1] };
        int lastX = path[0], lastY = path[1];
        for (int i = 2; i < path.Length - 2; i += 2)
        {
            if (NoHinder(lastX, lastY, path[i + 2], path[i + 3])) continue;
            lastX = path[i];
            lastY = path[i + 1];
            result.Add(lastX);
            result.Add(lastY);
        }
        result.Add(path[path.Length - 2]);
        result.Add(path[path.Length - 1]);
        return result.ToArray();
    }

    public void Offset(int[] arr, int n)
    {
        for (int i = 0; i < arr.Length; i++)
        {
            arr[i] += n;
        }
    }

    /// <summary>The pairs in reverse order, each kept as x,y.</summary>
    public int[] ReverseArr(int[] arr)
    {
        int[] result = new int[arr.Length];
        for (int i = 0; i + 1 < arr.Length; i += 2)
        {
            result[arr.Length - 2 - i] = arr[i];
            result[arr.Length - 1 - i] = arr[i + 1];
        }
        return result;
    }

    /// <summary>The nearest of the waypoints near (x, y) that a straight line from it reaches.</summary>
    private PathPoint Reachable(int x, int y)
    {
        foreach (PathPoint p in path.NearPathPoint(x, y))
        {
            if (p != null && NoHinder(x, y, p.x, p.y)) return p;
        }
        return null;
    }

    public int[] FindPath(int sx, int sy, int ex, int ey)
    {
        Point start = NearValidPoint(sx, sy), end = NearValidPoint(ex, ey);
        if (start == null || end == null) return null;
        sx = start.X;
        sy = start.Y;
        ex = end.X;
        ey = end.Y;
        if (NoHinder(sx, sy, ex, ey)) return new int[] { sx, sy, Near(sx, ex), ey };
        PathPoint from = Reachable(sx, sy), to = Reachable(ex, ey);
        if (from != null && to != null)
        {
            int[] way = from == to ? new int[] { from.x, from.y } : path.FindPathPointWay(from, to);
            if (way != null)
            {
                way = ReverseArr(way);
                int shift = Near(sx, way[0]) - way[0];
                var route = new List<int> { sx, sy };
                for (int i = 0; i < way.Length; i += 2)
                {
                    route.Add(way[i] + shift);
                    route.Add(way[i + 1]);
                }
                route.Add(Near(route[route.Count - 2], ex));
                route.Add(ey);
                return SimplifyPath(route.ToArray());
            }
        }
        return GetPath(sx, sy, ex, ey);
    }

    /// <summary>CsFindPath(sx, sy, ex, ey): the route as a table {x1, y1, x2, y2, ...}, or nil.</summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int FindPath(IntPtr luaState)
    {
        int sx = (int)LuaDLL.lua_tonumber(luaState, 1);
        int sy = (int)LuaDLL.lua_tonumber(luaState, 2);
        int ex = (int)LuaDLL.lua_tonumber(luaState, 3);
        int ey = (int)LuaDLL.lua_tonumber(luaState, 4);
        LuaDLL.lua_pop(luaState, 4);
        int[] route = current.FindPath(sx, sy, ex, ey);
        if (route == null)
        {
            LuaState.pushnetobject(luaState, null);
            return 1;
        }
        LuaDLL.lua_newtable(luaState);
        for (int i = 0; i < route.Length; i++)
        {
            LuaDLL.lua_pushnumber(luaState, i + 1);
            LuaDLL.lua_pushnumber(luaState, route[i]);
            LuaDLL.lua_settable(luaState, -3);
        }
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaAddPathPoint(IntPtr luaState)
    {
        int id = (int)LuaDLL.lua_tonumber(luaState, 1);
        int x = (int)LuaDLL.lua_tonumber(luaState, 2);
        int y = (int)LuaDLL.lua_tonumber(luaState, 3);
        LuaDLL.lua_pop(luaState, 3);
        current.AddPathPoint(id, x, y);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaAddPathLine(IntPtr luaState)
    {
        int start = (int)LuaDLL.lua_tonumber(luaState, 1);
        int end = (int)LuaDLL.lua_tonumber(luaState, 2);
        bool reverse = LuaDLL.lua_toboolean(luaState, 3);
        LuaDLL.lua_pop(luaState, 3);
        current.AddPathLine(start, end, reverse);
        return 0;
    }
}
