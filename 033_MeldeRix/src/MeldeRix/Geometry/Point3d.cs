namespace MeldeRix
{
    /// <summary>
    /// Point with three coordinates of the numeric type T (float or double).
    /// </summary>
    public class Point3d<T>
    {
        public T X { get; set; }

        public T Y { get; set; }

        public T Z { get; set; }

        public Point3d()
        {
        }

        public Point3d(T x, T y, T z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public override string ToString()
        {
            return "(" + X + ", " + Y + ", " + Z + ")";
        }
    }
}
