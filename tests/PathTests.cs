/*
 * Tests PathFindManager on a 10 x 10 grid of 10-unit cells, where entry y*10+x+1 is 1 for a wall.
 * Routes combine grid search with waypoints joined by lines. Results come through the global Cs
 * functions as Lua tables and through manager methods as 0-based arrays, and both must agree.
 * Other tests cover a blocked start moved to an open cell, an unreachable goal, wrapping across
 * the horizontal seam, the search limit and small array helpers.
 */
using Xunit;

public class PathTests
{
    // A 10 x 10 grid of 10-unit cells with a wall down column 5, open only at row 8, and waypoints
    // 1 (25,85), 2 (55,85) in the gap and 3 (85,85) joined 1-2-3.
    const string Map = @"
        local function grid(walls, gapRow, loop)
            local g = {}
            for y = 0, 9 do for x = 0, 9 do
                local wall = false
                for _, w in ipairs(walls) do if x == w and y ~= gapRow[w] then wall = true end end
                g[y * 10 + x + 1] = wall and 1 or 0
            end end
            manager = PathFindManager.New()
            manager:SetPathPointSize(10)
            manager:SetGrid(g, 10, 10, loop)
            return manager
        end
        local function route(r) if r == nil then return 'nil' end local t = {} for i = 1, #r do t[#t + 1] = r[i] end return table.concat(t, ',') end
        local function array(a) if a == nil then return 'nil' end local t = {} for i = 0, a.Length - 1 do t[#t + 1] = a[i] end return table.concat(t, ',') end
        local m = grid({5}, {[5] = 8}, 0)
        CsAddPathPoint(1, 25, 85) CsAddPathPoint(2, 55, 85) CsAddPathPoint(3, 85, 85)
        CsAddPathLine(1, 2, false) CsAddPathLine(2, 3, false)
    ";

    [Fact]
    public void RouteGoesThroughTheGapWithWalkableLegs()
    {
        // Steps through the route two coordinates at a time, so each NoHinder call checks one leg
        // from (x,y) to the next (x,y).
        string output = Run.Script(Map + @"
            local r = CsFindPath(15, 15, 85, 15)
            CsPrint('route ' .. route(r))
            local ok = true
            for i = 1, #r - 3, 2 do ok = ok and m:NoHinder(r[i], r[i + 1], r[i + 2], r[i + 3]) end
            CsPrint('legs ' .. tostring(ok) .. ' same ' .. tostring(array(m:FindPath(15, 15, 85, 15)) == route(r)))");
        // (55,85) is absent because it lies on the straight line from waypoint 1 to 3, like the
        // point SimplifyPath drops below.
        Assert.Contains("route 15,15,25,85,85,85,85,15", output);
        Assert.Contains("legs true same true", output);
    }

    [Fact]
    public void BlockedStartIsMovedAndUnreachableEndGivesNil()
    {
        // (55,15) falls in wall column 5 (x 50-59) and is moved to (45,15), the centre of the open
        // cell beside it.
        string output = Run.Script(Map + @"
            CsPrint('moved ' .. route(CsFindPath(55, 15, 85, 15)))
            local boxed = grid({5, 7, 9}, {[5] = 8, [7] = -1, [9] = -1}, 0)
            CsPrint('unreachable ' .. route(CsFindPath(15, 15, 85, 45)))");
        Assert.Contains("moved 45,15,", output);
        Assert.Contains("unreachable nil", output);
    }

    [Fact]
    public void RouteAcrossTheSeamRunsPastTheEdge()
    {
        // Loop flag 1 wraps the grid horizontally. Column 0 is walled except row 8 and column 5 is
        // solid, so the only way east runs through waypoint 2 at (5,85) and across the seam.
        string output = Run.Script(@"
            local g = {}
            for y = 0, 9 do for x = 0, 9 do g[y * 10 + x + 1] = ((x == 5) or (x == 0 and y ~= 8)) and 1 or 0 end end
            local m = PathFindManager.New()
            m:SetPathPointSize(10)
            m:SetGrid(g, 10, 10, 1)
            m:AddPathPoint(1, 25, 85) m:AddPathPoint(2, 5, 85) m:AddPathPoint(3, 75, 85)
            m:AddPathLine(1, 2, false) m:AddPathLine(2, 3, true)
            m:AddPathPoint(4, 85, 85)
            m:AddPathLine(1, 4, false) m:AddPathLine(2, 4, true)
            for _, ex in ipairs({75, 85}) do
                local r = m:FindPath(25, 15, ex, 15)
                local t = {} for i = 0, r.Length - 1 do t[#t + 1] = r[i] end
                CsPrint('seam ' .. table.concat(t, ','))
            end");
        // Coordinates past the seam are not wrapped back: goal 75 appears as 75 - 100 = -25.
        Assert.Contains("seam 25,15,25,85,-25,85,-25,15", output);
        // The direct line 1-4 (60) is longer than the way across the seam through 2 (20 + 20).
        Assert.Contains("seam 25,15,25,85,-15,85,-15,15", output);
    }

    [Fact]
    public void GridSearchGivesUpAtTheSearchLimit()
    {
        // A limit of 3 is too small to reach the goal, so nil comes back; setting it to 0 lets the
        // search finish.
        string output = Run.Script(Map + @"
            m:SetSearchLimit(3)
            CsPrint('limited ' .. array(m:GetPath(15, 15, 85, 15)))
            m:SetSearchLimit(0)
            local r = m:GetPath(15, 15, 85, 15)
            CsPrint('unlimited ' .. r[0] .. ',' .. r[1] .. ' .. ' .. r[r.Length - 2] .. ',' .. r[r.Length - 1])");
        Assert.Contains("limited nil", output);
        Assert.Contains("unlimited 15,15 .. 85,15", output);
    }

    [Fact]
    public void ArrayHelpersAndPointRules()
    {
        // SimplifyPath drops (65,85), which lies between (45,85) and (85,85). ReverseArr reverses
        // the pairs but keeps x before y. Offset adds 10 to each element in place.
        string output = Run.Script(Map + @"
            CsPrint('simplified ' .. array(m:SimplifyPath({15, 15, 45, 85, 65, 85, 85, 85})))
            local a = m:ReverseArr({1, 2, 3, 4, 5, 6})
            CsPrint('reversed ' .. array(a))
            m:Offset(a, 10)
            CsPrint('offset ' .. array(a))
            CsPrint('hinder ' .. tostring(m:NoHinder(15, 15, 85, 15)) .. ' ' .. tostring(m:NoHinder(15, 85, 85, 85)))");
        Assert.Contains("simplified 15,15,45,85,85,85", output);
        Assert.Contains("reversed 5,6,3,4,1,2", output);
        Assert.Contains("offset 15,16,13,14,11,12", output);
        // Row 1 crosses the solid wall; row 8 passes through the gap.
        Assert.Contains("hinder false true", output);
        PathFindManager manager = null;
        // Grabs the global manager from the Lua state on frame 2, then calls NearValidPoint from
        // C# after the run.
        Run.Script(Map, 3, between: i => { if (i == 2) manager = (PathFindManager)LuaManager.mLua["manager"]; });
        Point moved = manager.NearValidPoint(55, 15);
        Assert.Equal((45, 15), (moved.X, moved.Y));
        // An open point is returned unchanged.
        Assert.Equal((12, 13), (manager.NearValidPoint(12, 13).X, manager.NearValidPoint(12, 13).Y));
        manager.SetCorrectMaxSize(0);
        // With a correction size of 0, a blocked point has no valid replacement and null comes
        // back.
        Assert.Null(manager.NearValidPoint(55, 15));
    }
}
