/// <summary>
/// Directed link from startPoint to endPoint; reverse marks a link crossing the horizontal seam.
/// </summary>
public class PathLine {
    public bool reverse;
    public PathPoint startPoint;
    public PathPoint endPoint;

    public PathLine(bool reverse, PathPoint startPoint, PathPoint endPoint) {
        this.reverse = reverse;
        this.startPoint = startPoint;
        this.endPoint = endPoint;
    }
}
