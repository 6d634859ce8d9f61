namespace MeldeRix
{
    /// <summary>
    /// Axis-aligned box given by its lower left (minimum) and upper right (maximum) corners.
    /// </summary>
    public class BoundingBoxf
    {
        public Vectorf LowerLeft { get; set; }

        public Vectorf UpperRight { get; set; }

        public BoundingBoxf(Vectorf lowerLeft, Vectorf upperRight)
        {
            LowerLeft = lowerLeft;
            UpperRight = upperRight;
        }

        public BoundingBoxf(BoundingBoxf other)
            : this(new Vectorf(other.LowerLeft), new Vectorf(other.UpperRight))
        {
        }

        /// <summary>Vector from the lower left to the upper right corner.</summary>
        public Vectorf DiagonalVector
        {
            get { return UpperRight - LowerLeft; }
        }

        /// <summary>Length of the diagonal.</summary>
        public float Diagonal
        {
            get { return DiagonalVector.Length; }
        }

        public Vectorf Center
        {
            get { return 0.5f * (LowerLeft + UpperRight); }
        }

        /// <summary>Length of the longest side.</summary>
        public float MaxExtent
        {
            get
            {
                Vectorf size = DiagonalVector;
                return System.Math.Max(size.X, System.Math.Max(size.Y, size.Z));
            }
        }

        /// <summary>Widens this box so that it holds the given point as well.</summary>
        public void Union(Vectorf point)
        {
            LowerLeft = new Vectorf(System.Math.Min(LowerLeft.X, point.X), System.Math.Min(LowerLeft.Y, point.Y), System.Math.Min(LowerLeft.Z, point.Z));
            UpperRight = new Vectorf(System.Math.Max(UpperRight.X, point.X), System.Math.Max(UpperRight.Y, point.Y), System.Math.Max(UpperRight.Z, point.Z));
        }

        public override string ToString()
        {
            return LowerLeft + " - " + UpperRight;
        }
    }
}
