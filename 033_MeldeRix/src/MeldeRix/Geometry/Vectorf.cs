using System;

namespace MeldeRix
{
    /// <summary>
    /// Three-dimensional vector of single precision values. Instances are mutable: the *This
    /// methods, Normalize and the compound operators change or replace the vector, the binary
    /// operators return new vectors. <c>a * b</c> is the dot product, <c>a % b</c> the cross
    /// product and <c>~a</c> the length.
    /// </summary>
    public class Vectorf
    {
        public float X { get; set; }

        public float Y { get; set; }

        public float Z { get; set; }

        /// <summary>X under its lower case name.</summary>
        public float x
        {
            get { return X; }
            set { X = value; }
        }

        /// <summary>Y under its lower case name.</summary>
        public float y
        {
            get { return Y; }
            set { Y = value; }
        }

        public Vectorf()
        {
        }

        public Vectorf(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Vectorf(Vectorf other)
            : this(other.X, other.Y, other.Z)
        {
        }

        public float Length
        {
            get { return (float)Math.Sqrt(X * X + Y * Y + Z * Z); }
        }

        public float LengthSq
        {
            get { return X * X + Y * Y + Z * Z; }
        }

        /// <summary>Scales this vector to unit length (a zero vector stays zero) and returns it.</summary>
        public Vectorf Normalize()
        {
            float length = Length;
            if (length == 0f)
                return this;
            X /= length;
            Y /= length;
            Z /= length;
            return this;
        }

        /// <summary>Returns a unit length copy; this vector is not changed.</summary>
        public Vectorf Normalized()
        {
            Vectorf result = new Vectorf(this);
            result.Normalize();
            return result;
        }

        public void MultiplyThis(float factor)
        {
            X *= factor;
            Y *= factor;
            Z *= factor;
        }

        public void AddThis(Vectorf other)
        {
            X += other.X;
            Y += other.Y;
            Z += other.Z;
        }

        public static Vectorf CrossProduct(Vectorf a, Vectorf b)
        {
            return new Vectorf(
                a.Y * b.Z - a.Z * b.Y,
                a.Z * b.X - a.X * b.Z,
                a.X * b.Y - a.Y * b.X);
        }

        public static float DotProduct(Vectorf a, Vectorf b)
        {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        }

        public static Vectorf operator +(Vectorf a, Vectorf b)
        {
            return new Vectorf(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        public static Vectorf operator -(Vectorf a, Vectorf b)
        {
            return new Vectorf(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        public static Vectorf operator -(Vectorf a)
        {
            return new Vectorf(-a.X, -a.Y, -a.Z);
        }

        public static Vectorf operator *(Vectorf a, float factor)
        {
            return new Vectorf(a.X * factor, a.Y * factor, a.Z * factor);
        }

        public static Vectorf operator *(float factor, Vectorf a)
        {
            return a * factor;
        }

        /// <summary>Dot product.</summary>
        public static float operator *(Vectorf a, Vectorf b)
        {
            return DotProduct(a, b);
        }

        public static Vectorf operator /(Vectorf a, float divisor)
        {
            return new Vectorf(a.X / divisor, a.Y / divisor, a.Z / divisor);
        }

        /// <summary>Cross product.</summary>
        public static Vectorf operator %(Vectorf a, Vectorf b)
        {
            return CrossProduct(a, b);
        }

        /// <summary>Length.</summary>
        public static float operator ~(Vectorf a)
        {
            return a.Length;
        }

        public override string ToString()
        {
            return "(" + X + ", " + Y + ", " + Z + ")";
        }
    }
}
