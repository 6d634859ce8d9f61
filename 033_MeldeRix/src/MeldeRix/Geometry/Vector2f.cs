using System;

namespace MeldeRix
{
    /// <summary>
    /// Two-dimensional vector of single precision values (screen and gesture coordinates).
    /// <c>~a</c> is the length.
    /// </summary>
    public class Vector2f
    {
        public float X { get; set; }

        public float Y { get; set; }

        public Vector2f()
        {
        }

        public Vector2f(float x, float y)
        {
            X = x;
            Y = y;
        }

        public Vector2f(Vector2f other)
            : this(other.X, other.Y)
        {
        }

        public float Length
        {
            get { return (float)Math.Sqrt(X * X + Y * Y); }
        }

        public float LengthSq
        {
            get { return X * X + Y * Y; }
        }

        public static Vector2f operator +(Vector2f a, Vector2f b)
        {
            return new Vector2f(a.X + b.X, a.Y + b.Y);
        }

        public static Vector2f operator -(Vector2f a, Vector2f b)
        {
            return new Vector2f(a.X - b.X, a.Y - b.Y);
        }

        public static Vector2f operator -(Vector2f a)
        {
            return new Vector2f(-a.X, -a.Y);
        }

        public static Vector2f operator *(Vector2f a, float factor)
        {
            return new Vector2f(a.X * factor, a.Y * factor);
        }

        public static Vector2f operator *(float factor, Vector2f a)
        {
            return a * factor;
        }

        /// <summary>The point with this vector's coordinates.</summary>
        public static implicit operator Point2d<float>(Vector2f a)
        {
            return new Point2d<float>(a.X, a.Y);
        }

        /// <summary>Length.</summary>
        public static float operator ~(Vector2f a)
        {
            return a.Length;
        }

        public override string ToString()
        {
            return "(" + X + ", " + Y + ")";
        }
    }
}
