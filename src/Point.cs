/// <summary>
/// Plain mutable pair of integer X and Y coordinates.
/// </summary>
public class Point {
    public int X;
    public int Y;
    public Point(int X, int Y) {
        this.X = X;
        this.Y = Y;
    }
}
