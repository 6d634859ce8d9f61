/*
 * Converts between screen positions and real-world coordinates. An Origin gives the screen
 * position of zero and the sign of each axis, and a Scaling gives the snap step (Size) and the
 * real units per step (ScaleFactor). Every result is rounded to DecimalPoint decimals.
 */
using System;
using System.Runtime.Serialization;
using System.Windows;

namespace ISOTracer.Data.System
{
    [Serializable]
    [DataContract(Name = "CoordinateSystem")]
    public class CoordinateSystem
    {
        #region Properties

        [DataMember(Name = "Origin")]
        public Origin Origin { get; set; }
        [DataMember(Name = "Scale")]
        public Scaling Scale { get; set; }
        [DataMember(Name = "DecimalPoint")]
        public byte DecimalPoint { get; set; }

        #endregion

        #region Constructors

        public CoordinateSystem(byte _DecimalPoint = 3)
        {
            Origin = new Origin();
            Scale = new Scaling();
            DecimalPoint = _DecimalPoint;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Screen X and Y are snapped to the grid, but RealX and RealY are computed from the
        /// unsnapped inputs and then multiplied by the axis direction.
        /// </summary>
        public Point CreatePoint(double _X, double _Y)
        {
            return new Point(GetPoint(_X), GetPoint(_Y)) { RealX = GetRealPointX(_X) * Origin.AbscissaAxisDirection,
                                                            RealY = GetRealPointY(_Y) * Origin.OrdinateAxisDirection };
        }

        public void UpdatePoint(Point _Point)
        {
            // Unlike CreatePoint, X and Y are not snapped.
            _Point.RealX = GetRealPointX(_Point.X) * Origin.AbscissaAxisDirection;
            _Point.RealY = GetRealPointY(_Point.Y) * Origin.OrdinateAxisDirection;
        }

        private double GetPoint(double _Value)
        {
            // Snaps by truncating toward zero to a multiple of Scale.Size: with Size 5, the value
            // 13.7 gives (int)2.74 = 2 and so 10, while -3 gives (int)-0.6 = 0.
            return Math.Round((int)(_Value / Scale.Size) * Scale.Size, DecimalPoint);
        }
        public double GetPointX(double _RealX)
        {

            // Inverse of GetRealPointX, followed by snapping: with origin X 100, Size 5 and
            // ScaleFactor 2, real 20 gives 20 * 2.5 + 100 = 150.
            return Math.Round(GetPoint((_RealX * (Scale.Size / Scale.ScaleFactor) + Origin.Point.X)), DecimalPoint);
        }
        public double GetPointY(double _RealY)
        {
            return Math.Round(GetPoint(Origin.Point.Y - _RealY * (Scale.Size / Scale.ScaleFactor)), DecimalPoint);
        }
        public double GetRealPointX(double _X)
        {
            // Screen to real: with origin X 100, Size 5 and ScaleFactor 2, screen X 150 gives (150
            // - 100) / 5 * 2 = 20.
            return Math.Round(-(Origin.Point.X - _X) / Scale.Size * Scale.ScaleFactor, DecimalPoint);
        }
        public double GetRealPointY(double _Y)
        {
            // Screen Y grows downward, so the value is subtracted from the origin to make
            // positions above the origin positive.
            return Math.Round((Origin.Point.Y - _Y) / Scale.Size * Scale.ScaleFactor, DecimalPoint);
        }

        #endregion
    }
}
