using System;

namespace MeldeRix
{
    /// <summary>
    /// Two-dimensional vector of double precision values.
    /// </summary>
    public class Vector2d
    {
        public double X { get; set; }

        public double Y { get; set; }

        public Vector2d(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double Length
        {
            get { return Math.Sqrt(X * X + Y * Y); }
        }

        public static Vector2d operator -(Vector2d a, Vector2d b)
        {
            return new Vector2d(a.X - b.X, a.Y - b.Y);
        }
    }
}
