/*
 * Stores a graph of points keyed by id with two-way links, and works on a map that wraps
 * horizontally at mWidth. It finds the five points nearest a position, and runs an A*-style search
 * between two points. Links marked reverse cross the horizontal seam, so their costs and the
 * returned x coordinates are shifted by mWidth. Search state (G, H, F, parent) is kept on the
 * PathPoint objects, so each search overwrites the last one's values. SetSize must come first:
 * with mWidth zero, the modulo in NearPathPoint throws.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path {
    public int mWidth;
    public int mHeight;

    /// <summary>
    /// Points keyed by id; AddPoint with an existing id replaces the point, and the new point
    /// starts with no lines.
    /// </summary>
    public Dictionary<int, PathPoint> path = new Dictionary<int, PathPoint>();

    public void SetSize(int width, int height) {
        mWidth = width;
        mHeight = height;
    }

    public void ClearPointAndLine() {
        path.Clear();
    }

    public void AddPoint(int id, int x, int y) {
        this.path[id] = new PathPoint(id, x, y);
    }

    /// <summary>
    /// Does nothing unless both ids exist, then adds one directed PathLine in each direction, so
    /// each point's list holds lines starting at it; repeating a call adds duplicate lines.
    /// </summary>
    public void AddLine(int start, int end, bool reverse) {
        if(!this.path.ContainsKey(start) || !this.path.ContainsKey(end)) {
            return;
        }
        PathLine pathLine = new PathLine(reverse, this.path[start], this.path[end]);
        this.path[start].PathLineList.Add(pathLine);

        pathLine = new PathLine(reverse, this.path[end], this.path[start]);
        this.path[end].PathLineList.Add(pathLine);
    }

    public PathPoint[] NearPathPoint(int x, int y) {
        // Folds x into the map for x of at least -mWidth, e.g. width 100 and x -10 give 90.
        x = (x + mWidth) % mWidth;
        // Results stay sorted by squared distance held in PathDis; slots stay null when fewer than
        // five points exist.
        PathPoint[] nearPointList = new PathPoint[5] { null, null, null, null, null };
        int[] PathDis = { int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue };

        foreach (KeyValuePair<int, PathPoint> item in this.path) {
            int a, b, c;
            a = 0;
            b = y - item.Value.y;
            // Horizontal gap is the smaller of the direct gap and the gap across the seam, e.g.
            // width 100, x 95, point x 5: min(90, 10) = 10.
            if(x > item.Value.x) {
                a = System.Math.Min(System.Math.Abs(x - item.Value.x), System.Math.Abs(x - item.Value.x - this.mWidth));
            }
            else {
                a = System.Math.Min(System.Math.Abs(item.Value.x - x), System.Math.Abs(item.Value.x - x - this.mWidth));
            }
            
            c = a * a + b * b;
            int insertIndex = GetInsertIndex(PathDis, c);
            if(insertIndex < 5) {
                Insert(nearPointList, PathDis, insertIndex, item.Value, c);
            }
        }
        return nearPointList;
    }

    /// <summary>
    /// Returns the first slot whose distance is greater than dis, or 5 when dis is not below the
    /// fifth, so ties go after earlier points; e.g. {1,4,9,MAX,MAX} with dis 4 gives 2.
    /// </summary>
    public int GetInsertIndex(int[] pathDis, int dis) {
        if(dis >= pathDis[4]) {
            return 5;
        }
        else if(dis < pathDis[0]) {
            return 0;
        }
        else if(dis < pathDis[1]) {
            return 1;
        }
        else if(dis < pathDis[2]) {
            return 2;
        }
        else if(dis < pathDis[3]) {
            return 3;
        }
        return 4;
    }

    /// <summary>
    /// Shifts entries from index one place right, dropping the fifth.
    /// </summary>
    public void Insert(PathPoint[] nearPointList, int[] PathDis, int index, PathPoint pathPoint, int dis) {
        while(index < 5) {
            PathPoint _pathPoint = nearPointList[index];
            int _dis = PathDis[index];
            nearPointList[index] = pathPoint;
            PathDis[index] = dis;
            pathPoint = _pathPoint;
            dis = _dis;
            index += 1;
        }
    }

    /// <summary>
    /// Binary search narrows the range until one element is left, then inserts before or after it,
    /// keeping openWay ascending by F with equal F placed after; a point whose cost improves is
    /// inserted again, not moved.
    /// </summary>
    public void OpenInsert(List<PathPoint> openWay, PathPoint value) {
        if(openWay.Count == 0) {
            openWay.Add(value);
            return;
        }
        int left = 0, right = openWay.Count;
        while(true) {
            int mid = (right - left) / 2 + left;
            if(openWay[mid].F > value.F) {
                if(mid == left) {
                    openWay.Insert(left, value);
                    break;
                }
                else {
                    right = mid;
                }
            } else {
                if(mid == left) {
                    openWay.Insert(left + 1, value);
                    break;
                }
                else {
                    left = mid;
                }
            }
        }
    }

    public int[] FindPathPointWay(PathPoint start, PathPoint end) {
        if(start == end) {
            return null;
        }
        List<int> wayList = new List<int>();
        List<PathPoint> openWay = new List<PathPoint>();
        // Marks each point given a cost in this search; G left on unmarked points from earlier
        // searches is ignored.
        Dictionary<int, bool> usedWay = new Dictionary<int, bool>();
        bool find = false;
        openWay.Add(start);
        start.G = 0;
        start.H = 0;
        start.F = 0;
        start.parent = null;
        usedWay[start.id] = true;

        while(openWay.Count > 0 && !find) {
            PathPoint currentPathPoint = openWay[0];
            openWay.RemoveAt(0);
            // The end is found when it leaves the open list, so a shorter way to it that is
            // seen later still replaces a longer one.
            if(currentPathPoint == end) {
                find = true;
                break;
            }
            
            foreach (PathLine item in currentPathPoint.PathLineList) {
                PathPoint targetPoint = item.endPoint;
                int a, b, d, g, h;
                a = currentPathPoint.x - targetPoint.x;
                b = currentPathPoint.y - targetPoint.y;
                // Reverse lines measure x across the seam, e.g. width 100, current x 95, target x
                // 5 give a = 10.
                if(item.reverse) {
                    if(currentPathPoint.x > targetPoint.x) {
                        a = targetPoint.x - currentPathPoint.x + this.mWidth;
                    }
                    else {
                        a = currentPathPoint.x - targetPoint.x + this.mWidth;
                    }
                }
                // Step cost is the Euclidean length truncated to int.
                d = (int)System.Math.Sqrt(a * a + b * b);

                // A point already costed is updated only when the new way is strictly cheaper.
                if(usedWay.ContainsKey(targetPoint.id)) {
                    if(currentPathPoint.G + d >= targetPoint.G) {
                        continue;
                    }
                }

                g = currentPathPoint.G + d;
                // Estimate is Manhattan distance with x taken directly or across the seam,
                // whichever is less, e.g. width 100, x 10 to 90 gives min(80, 20) = 20.
                if(targetPoint.x < end.x) {
                    int direct = Mathf.Abs(targetPoint.x - end.x) + Mathf.Abs(targetPoint.y - end.y);
                    int acrossSeam = Mathf.Abs(targetPoint.x - end.x + this.mWidth) + Mathf.Abs(targetPoint.y - end.y);
                    h = System.Math.Min(direct, acrossSeam);
                }
                else {
                    int direct = Mathf.Abs(targetPoint.x - end.x) + Mathf.Abs(targetPoint.y - end.y);
                    int acrossSeam = Mathf.Abs(targetPoint.x - end.x - this.mWidth) + Mathf.Abs(targetPoint.y - end.y);
                    h = System.Math.Min(direct, acrossSeam);
                }
                targetPoint.G = g;
                targetPoint.H = h;
                targetPoint.F = g + h;
                // The line used to reach the point, followed backwards once the end is found.
                targetPoint.parent = item;
                usedWay[targetPoint.id] = true;
                this.OpenInsert(openWay, targetPoint);
            }
        }
        if(find) {
            PathPoint currentPathPoint = end;
            // Builds flat x,y pairs from end to start; xoff adds ±mWidth for each reverse line
            // crossed, so x values run on without jumping at the seam.
            int xoff = 0;
            do {
                PathLine parent = currentPathPoint.parent;
                PathPoint tempPoint = parent.startPoint;
                wayList.Add(currentPathPoint.x + xoff);
                wayList.Add(currentPathPoint.y);
                if(parent.reverse) {
                    if(currentPathPoint.x > tempPoint.x) {
                        xoff += this.mWidth;
                    }
                    else {
                        xoff -= this.mWidth;
                    }
                }
                currentPathPoint = tempPoint;
            }
            while(currentPathPoint.parent != null || currentPathPoint != start);
            wayList.Add(start.x + xoff);
            wayList.Add(start.y);
            return wayList.ToArray();
        }
        return null;
    }
}
