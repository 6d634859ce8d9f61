using System;

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>
    /// Constant surface speed (G96) settings that a channel keeps from one block to the next.
    /// </summary>
    public partial class ConstantSurfaceSpeedParameter : FunctionData
    {
        /// <summary>
        /// Constant surface speed is on (G96) rather than a fixed spindle speed (G97).
        /// </summary>
        public bool ConstantSurfaceSpeedMode { get; set; }

        /// <summary>
        /// Surface speed to keep, in program length units per minute.
        /// </summary>
        public double SurfaceSpeed { get; set; }

        /// <summary>
        /// Highest spindle speed allowed while the mode is on (G50/G92 S); 0 when not set.
        /// </summary>
        public double MaximumSpeed { get; set; }

        /// <summary>
        /// Spindle speed (rev/min) that keeps <see cref="SurfaceSpeed"/> at the given X position,
        /// which these lathes program as a diameter: S = V / (π · D), limited to
        /// <see cref="MaximumSpeed"/> when one is set. At the spindle axis (D = 0) the speed is the
        /// maximum.
        /// </summary>
        public double CalculateSpindleSpeed(double _RadialPosition)
        {
            double l_Diameter = Math.Abs(_RadialPosition);
            if (l_Diameter == 0.0)
            {
                return this.MaximumSpeed;
            }

            double l_Speed = this.SurfaceSpeed / (Math.PI * l_Diameter);
            if (this.MaximumSpeed > 0.0 && l_Speed > this.MaximumSpeed)
            {
                l_Speed = this.MaximumSpeed;
            }
            return l_Speed;
        }

        public override object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
