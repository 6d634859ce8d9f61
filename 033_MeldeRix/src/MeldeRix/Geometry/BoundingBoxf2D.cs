namespace MeldeRix
{
    /// <summary>
    /// Axis-aligned rectangle given by its minimum and maximum corners. The corners are copies of
    /// the points it is made from, so widening the box leaves those points unchanged.
    /// </summary>
    public class BoundingBoxf2D
    {
        public Point2d<float> MinPoint { get; set; }

        public Point2d<float> MaxPoint { get; set; }

        public BoundingBoxf2D(Point2d<float> minPoint, Point2d<float> maxPoint)
        {
            MinPoint = new Point2d<float>(minPoint);
            MaxPoint = new Point2d<float>(maxPoint);
        }
    }
}
