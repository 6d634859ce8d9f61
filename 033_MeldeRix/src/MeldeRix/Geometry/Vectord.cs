using System;

namespace MeldeRix
{
    /// <summary>
    /// Three-dimensional vector of double precision values. Instances are mutable: the *This
    /// methods, Normalize and the compound operators change or replace the vector, the binary
    /// operators return new vectors. <c>a * b</c> is the dot product, <c>a % b</c> the cross
    /// product and <c>~a</c> the length.
    /// </summary>
    public class Vectord
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        public Vectord()
        {
        }

        public Vectord(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Vectord(Vectord other)
            : this(other.X, other.Y, other.Z)
        {
        }

        public Vectord(Point3d<double> point)
            : this(point.X, point.Y, point.Z)
        {
        }

        public double Length
        {
            get { return Math.Sqrt(X * X + Y * Y + Z * Z); }
        }

        public double LengthSq
        {
            get { return X * X + Y * Y + Z * Z; }
        }

        /// <summary>Scales this vector to unit length; a zero vector stays zero.</summary>
        public void Normalize()
        {
            double length = Length;
            if (length == 0.0)
                return;
            X /= length;
            Y /= length;
            Z /= length;
        }

        /// <summary>Returns a unit length copy; this vector is not changed.</summary>
        public Vectord Normalized()
        {
            Vectord result = new Vectord(this);
            result.Normalize();
            return result;
        }

        public void MultiplyThis(double factor)
        {
            X *= factor;
            Y *= factor;
            Z *= factor;
        }

        public void AddThis(Vectord other)
        {
            X += other.X;
            Y += other.Y;
            Z += other.Z;
        }

        public static Vectord CrossProduct(Vectord a, Vectord b)
        {
            return new Vectord(
                a.Y * b.Z - a.Z * b.Y,
                a.Z * b.X - a.X * b.Z,
                a.X * b.Y - a.Y * b.X);
        }

        public static double DotProduct(Vectord a, Vectord b)
        {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        }

        public static Vectord operator +(Vectord a, Vectord b)
        {
            return new Vectord(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        public static Vectord operator -(Vectord a, Vectord b)
        {
            return new Vectord(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        public static Vectord operator -(Vectord a)
        {
            return new Vectord(-a.X, -a.Y, -a.Z);
        }

        public static Vectord operator *(Vectord a, double factor)
        {
            return new Vectord(a.X * factor, a.Y * factor, a.Z * factor);
        }

        public static Vectord operator *(double factor, Vectord a)
        {
            return a * factor;
        }

        /// <summary>Dot product.</summary>
        public static double operator *(Vectord a, Vectord b)
        {
            return DotProduct(a, b);
        }

        public static Vectord operator /(Vectord a, double divisor)
        {
            return new Vectord(a.X / divisor, a.Y / divisor, a.Z / divisor);
        }

        /// <summary>Cross product.</summary>
        public static Vectord operator %(Vectord a, Vectord b)
        {
            return CrossProduct(a, b);
        }

        /// <summary>Length.</summary>
        public static double operator ~(Vectord a)
        {
            return a.Length;
        }

        public override string ToString()
        {
            return "(" + X + ", " + Y + ", " + Z + ")";
        }
    }
}
