namespace Obnotec.TISIS.ISOAnalyzer.Chamfer
{
    public partial class Vector2D
    {
        /// <summary>
        /// Starting point of the vector; the chamfer computation and the interpreter use this name
        /// for <see cref="Origin"/>.
        /// </summary>
        public System.Windows.Point Point
        {
            get
            {
                return this.Origin;
            }
            set
            {
                this.Origin = value;
            }
        }

        /// <summary>
        /// Direction of the vector in degrees (the angle of <see cref="GetVectorAngle"/>).
        /// </summary>
        public double Angle
        {
            get
            {
                return this.GetVectorAngle() * 180.0 / global::System.Math.PI;
            }
        }
    }
}
