/*
 * Graph node holding a position, its outgoing lines, and the last search's G, H, F and parent
 * line.
 */
using System.Collections.Generic;
using UnityEngine;

public class PathPoint {
    public int id;
    public int x;
    public int y;
    public PathLine parent;
    public int F;
    public int G;
    public int H;

    public List<PathLine> PathLineList = new List<PathLine>();

    public PathPoint(int id, int x, int y) {
        this.id = id;
        this.x = x;
        this.y = y;
    }
}
