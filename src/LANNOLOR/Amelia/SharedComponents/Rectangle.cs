namespace LANNOLOR.Amelia.SharedComponents
{
    /// <summary>
    /// An axis-parallel box given by its lower-left and upper-right corners, e.g. a map extent.
    /// </summary>
    public class Rectangle
    {
        public Rectangle(Point2D lowerLeftPoint, Point2D upperRightPoint)
        {
            LowerLeftPoint = lowerLeftPoint;
            UpperRightPoint = upperRightPoint;
        }

        public Point2D LowerLeftPoint { get; }

        public Point2D UpperRightPoint { get; }
    }
}
