namespace MeldeRix
{
    /// <summary>
    /// Point with two coordinates of the numeric type T (float or double). The coordinates are
    /// also reachable under the lower case names x and y.
    /// </summary>
    public class Point2d<T>
    {
        public T X { get; set; }

        public T Y { get; set; }

        public T x
        {
            get { return X; }
            set { X = value; }
        }

        public T y
        {
            get { return Y; }
            set { Y = value; }
        }

        public Point2d()
        {
        }

        public Point2d(T x, T y)
        {
            X = x;
            Y = y;
        }

        public Point2d(Point2d<T> other)
            : this(other.X, other.Y)
        {
        }

        public override string ToString()
        {
            return "(" + X + ", " + Y + ")";
        }
    }
}
