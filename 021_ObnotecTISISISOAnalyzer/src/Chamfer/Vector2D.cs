/*
 * Holds a 2D vector together with an origin point, and reports a direction in radians through
 * Math.Atan2. The direction is taken either from the vector itself or from the origin to the
 * vector's end. Both values are structs read and written through plain properties.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Chamfer
{
    public partial class Vector2D
    {
        private System.Windows.Vector vector;

        private System.Windows.Point origin;

        public Vector2D()
        {
            this.Vector = new System.Windows.Vector();
            this.Origin = new System.Windows.Point();
        }

        public Vector2D(Vector2D _Vector2D)
        {
            // Builds new structs from the source's X and Y, so reassigning the source's properties
            // later leaves this copy unchanged.
            this.Vector = new System.Windows.Vector(_Vector2D.Vector.X, _Vector2D.Vector.Y);
            this.Origin = new System.Windows.Point(_Vector2D.Origin.X, _Vector2D.Origin.Y);
        }

        public double GetVectorAngle()
        {
            // A zero vector has no direction, so it reports 0.
            if (this.Vector.X == 0.0 && this.Vector.Y == 0.0)
            {
                return 0.0;
            }
            // Result lies in (-π, π]; for example (0, 1) gives π/2.
            return global::System.Math.Atan2(this.Vector.Y, this.Vector.X);
        }

        public double GetVectorAngleFromOrigin()
        {
            if (this.Vector.X - this.Origin.X == 0.0 && this.Vector.Y - this.Origin.Y == 0.0)
            {
                return 0.0;
            }
            // Treats Vector as a point; for example Vector (3, 4) and Origin (3, 0) give Atan2(4,
            // 0) = π/2.
            return global::System.Math.Atan2(this.Vector.Y - this.Origin.Y, this.Vector.X - this.Origin.X);
        }

        public System.Windows.Vector Vector
        {
            get
            {
                return this.vector;
            }
            set
            {
                this.vector = value;
            }
        }

        public System.Windows.Point Origin
        {
            get
            {
                return this.origin;
            }
            set
            {
                this.origin = value;
            }
        }
    }
}
