/*
 * Trims the corner between two consecutive 2D path segments and inserts a chamfer segment between
 * them, either as a straight cut or as a rounded one. A caller sets FirstTrajectory (ending at the
 * corner), SecondTrajectory (starting there), ChamferDimension and ChamferType, then calls
 * ComputeChamferType, which dispatches to the linear or circular routine. Both routines measure a
 * distance back along the first segment and forward along the second. When that distance fits
 * within both segments, they shorten the segments in place and write the bridging
 * ChamferTrajectory, and the circular routine also sets ChamferCircularDirection.
 */
using System;
using System.Windows;

using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAnalyzer.Chamfer
{
    public class ComputeChamfer
    {
        #region Private Constants

        /// <summary>
        /// Shared tolerance for the zero-dimension test, the degenerate-angle tests and the check
        /// that the cut fits inside both segments.
        /// </summary>
        private const double DOUBLE_COMPARISON_TOLERANCE = 0.00001;

        #endregion

        public ComputeChamfer()
        {
            // ChamferTrajectory keeps this empty value whenever no chamfer gets computed.
            _FirstTrajectory = new Vector2D();
            _SecondTrajectory = new Vector2D();
            _ChamferTrajectory = new Vector2D();
        }

        #region Public Properties

        public Vector2D FirstTrajectory { get { return _FirstTrajectory; } set { _FirstTrajectory = value; } }

        public Vector2D SecondTrajectory { get { return _SecondTrajectory; } set { _SecondTrajectory = value; } }

        public double ChamferDimension { get { return _ChamferDimension; } set { _ChamferDimension = value; } }

        public EnumChamferType ChamferType { get { return _ChamferType; } set { _ChamferType = value; } }

        public double ChamferFeed { get { return _ChamferFeed; } set { _ChamferFeed = value; } }

        public Vector2D ChamferTrajectory { get { return _ChamferTrajectory; } set { _ChamferTrajectory = value; } }

        public EnumCircularDirection ChamferCircularDirection { get { return _ChamferCircularDirection; } set { _ChamferCircularDirection = value; } }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the same segment traversed backwards: it starts at the old end point and points
        /// to the old start, so for the first segment it starts at the shared corner.
        /// </summary>
        private Vector2D invertVector(Vector2D inputVector)
        {
            Vector2D retValue = new Vector2D();
            retValue.Point = inputVector.Point + inputVector.Vector;
            retValue.Vector = new Vector(-inputVector.Vector.X, -inputVector.Vector.Y);
            return retValue;
        }

        private Vector2D computeUnitVector(Vector2D inputVector)
        {
            Vector2D retValue = new Vector2D();
            retValue.Point = inputVector.Point;
            retValue.Vector = inputVector.Vector / inputVector.Vector.Length;
            return retValue;
        }

        /// <summary>
        /// Returns the Angle of the second segment minus that of the reversed first, adding one
        /// full turn when the result would be negative. The 360 and 180 comparisons treat Angle as
        /// degrees, and exactly equal vectors short-circuit to zero.
        /// </summary>
        private double computeAlfaAngle(Vector2D firstVector, Vector2D secondVector)
        {
            if (firstVector.Vector.Equals(secondVector.Vector))
            {
                return 0.0;
            }

            double firstAngle = invertVector(firstVector).Angle;
            double secondAngle = secondVector.Angle;
            if (secondAngle < firstAngle)
            {
                secondAngle += 360.0;
            }
            return secondAngle - firstAngle;
        }

        /// <summary>
        /// Unsigned angle in radians from the dot product divided by the product of lengths, so it
        /// lies in 0..π and the turning side is lost.
        /// </summary>
        private double computeAngleBetweenVectorsInXYPlane(Vector2D first, Vector2D second)
        {
            double retValue = 0.0;

            double cosA = (first.Vector * second.Vector) / (first.Vector.Length * second.Vector.Length);

            retValue = System.Math.Acos(cosA);

            return retValue;
        }

        private void computeChamferType45Deg()
        {
            Vector2D invVector = invertVector(FirstTrajectory);
            double alfaAngle = computeAngleBetweenVectorsInXYPlane(invVector, SecondTrajectory);
            // Acos never returns a negative value, so these tests stop only when the reversed
            // first segment and the second point the same way, meaning the path doubles back.
            if (alfaAngle <= DOUBLE_COMPARISON_TOLERANCE)
            {
                if (alfaAngle >= -DOUBLE_COMPARISON_TOLERANCE)
                {
                    return;
                }
            }
            Vector2D firstUnitVector = computeUnitVector(invVector);
            Vector2D secondUnitVector = computeUnitVector(SecondTrajectory);
            // Both copies start at the corner, and scaling makes them reach ChamferDimension along
            // each segment; a dimension of 2 puts the cut ends 2 units from the corner on each
            // side.
            Vector2D P0 = new Vector2D(firstUnitVector);
            Vector2D P1 = new Vector2D(secondUnitVector);
            P0.Vector = P0.Vector * ChamferDimension;
            P1.Vector = P1.Vector * ChamferDimension;
            // The chamfer is applied only when the cut length fits in both segments within the
            // tolerance; otherwise no property changes.
            if (ChamferDimension < FirstTrajectory.Vector.Length + DOUBLE_COMPARISON_TOLERANCE)
            {
                if (ChamferDimension < SecondTrajectory.Vector.Length + DOUBLE_COMPARISON_TOLERANCE)
                {
                    ChamferTrajectory.Point = P0.Point + P0.Vector;
                    ChamferTrajectory.Vector = P1.Vector - P0.Vector;
                    // P0.Vector points back along the first segment, so adding it shortens that
                    // segment to end where the chamfer starts. These assignments change the
                    // Vector2D objects the caller passed in.
                    FirstTrajectory.Vector = FirstTrajectory.Vector + P0.Vector;
                    SecondTrajectory.Point = ChamferTrajectory.Point + ChamferTrajectory.Vector;
                    SecondTrajectory.Vector = SecondTrajectory.Vector - P1.Vector;
                }
            }
        }

        private void computeChamferTypeRad()
        {
            Vector2D invVector = invertVector(FirstTrajectory);
            double betweenAngle = computeAngleBetweenVectorsInXYPlane(invVector, SecondTrajectory);
            // Skips near-straight continuations (angle close to π, no real corner) and fold-backs
            // (angle near 0, where the tangent below would be zero).
            if (betweenAngle + DOUBLE_COMPARISON_TOLERANCE > System.Math.PI
                || betweenAngle - DOUBLE_COMPARISON_TOLERANCE <= 0.0)
            {
                return;
            }

            double alfaAngle = computeAlfaAngle(FirstTrajectory, SecondTrajectory);
            Vector2D firstUnitVector = computeUnitVector(invVector);
            Vector2D secondUnitVector = computeUnitVector(SecondTrajectory);
            Vector2D P0 = new Vector2D(firstUnitVector);
            Vector2D P1 = new Vector2D(secondUnitVector);
            // Tangent distance of an arc with radius ChamferDimension fitted into the corner: at
            // 90° tan(45°) is 1, so the distance equals the radius; at 60° it is about 1.732 times
            // the radius.
            double chamferDistance = ChamferDimension / System.Math.Tan(betweenAngle / 2.0);
            P0.Vector = P0.Vector * chamferDistance;
            P1.Vector = P1.Vector * chamferDistance;
            if (chamferDistance < FirstTrajectory.Vector.Length + DOUBLE_COMPARISON_TOLERANCE)
            {
                if (chamferDistance < SecondTrajectory.Vector.Length + DOUBLE_COMPARISON_TOLERANCE)
                {
                    ChamferTrajectory.Point = P0.Point + P0.Vector;
                    ChamferTrajectory.Vector = P1.Vector - P0.Vector;
                    FirstTrajectory.Vector = FirstTrajectory.Vector + P0.Vector;
                    SecondTrajectory.Point = ChamferTrajectory.Point + ChamferTrajectory.Vector;
                    SecondTrajectory.Vector = SecondTrajectory.Vector - P1.Vector;
                    // An alfa angle above 180 selects counterclockwise, and any other value
                    // selects clockwise.
                    ChamferCircularDirection = alfaAngle > 180.0 ? EnumCircularDirection.CounterClockwise : EnumCircularDirection.Clockwise;
                }
            }
        }

        public void ComputeChamferType()
        {
            // A dimension at or below the tolerance leaves everything untouched.
            if (ChamferDimension <= DOUBLE_COMPARISON_TOLERANCE) { return; }
            EnumChamferType enumChamferType = ChamferType;
            switch (enumChamferType)
            {
                case EnumChamferType.LINEAR:
                    computeChamferType45Deg();
                    break;

                case EnumChamferType.CIRCULAR:
                    computeChamferTypeRad();
                    break;

                default:
                    // Any enum value other than LINEAR or CIRCULAR is rejected.
                    throw new Exception("Unknown Chamfer Type");
            }
        }

        #endregion

        #region Private Members

        private Vector2D _FirstTrajectory;
        private Vector2D _SecondTrajectory;
        /// <summary>
        /// Cut length from the corner along each segment for LINEAR, and arc radius for CIRCULAR.
        /// </summary>
        private double _ChamferDimension;
        private EnumChamferType _ChamferType;
        private double _ChamferFeed;
        private Vector2D _ChamferTrajectory;
        private EnumCircularDirection _ChamferCircularDirection;

        #endregion

    }
}
