/*
 * Holds one position as six double coordinates, X, Y, Z, A, B and C, each readable and writable
 * through a property. Two instances count as equal when every coordinate differs by less than
 * 0.001, and the != operator and Equals both route through that same == test.
 */
using System;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry
{
    public class AxisVector
    {
        private double _CoordinateX;
        private double _CoordinateY;
        private double _CoordinateZ;
        private double _CoordinateA;
        private double _CoordinateB;
        private double _CoordinateC;

        public AxisVector()
        {
            _CoordinateX = 0.0;
            _CoordinateY = 0.0;
            _CoordinateZ = 0.0;
            _CoordinateA = 0.0;
            _CoordinateB = 0.0;
            _CoordinateC = 0.0;
        }
        /// <summary>
        /// Takes C as the fourth value and sets A and B to zero.
        /// </summary>
        public AxisVector(double _CoordinateX, double _CoordinateY, double _CoordinateZ,double _CoordinateC)
        {
            this._CoordinateX = _CoordinateX;
            this._CoordinateY = _CoordinateY;
            this._CoordinateZ = _CoordinateZ;
            this._CoordinateC = _CoordinateC;
            this._CoordinateA = 0.0;
            this._CoordinateB = 0.0;

        }
        /// <summary>
        /// The parameter order is X, Y, Z, C, then A, B, so a caller passing A, B, C in that order
        /// would put the values on the wrong axes.
        /// </summary>
        public AxisVector(double _CoordinateX, double _CoordinateY, double _CoordinateZ, double _CoordinateC, double _CoordinateA, double _CoordinateB)
        {
            this._CoordinateX = _CoordinateX;
            this._CoordinateY = _CoordinateY;
            this._CoordinateZ = _CoordinateZ;
            this._CoordinateA = _CoordinateA;
            this._CoordinateB = _CoordinateB;

            this._CoordinateC = _CoordinateC;
        }
        public double CoordinateX
        {
            get { return _CoordinateX; }
            set { _CoordinateX = value; }
        }
        public double CoordinateY
        {
            get { return _CoordinateY; }
            set { _CoordinateY = value; }
        }
        public double CoordinateZ
        {
            get { return _CoordinateZ; }
            set { _CoordinateZ = value; }
        }
        public double CoordinateA
        {
            get { return _CoordinateA; }
            set { _CoordinateA = value; }
        }
        public double CoordinateB
        {
            get { return _CoordinateB; }
            set { _CoordinateB = value; }
        }
        public double CoordinateC
        {
            get { return _CoordinateC; }
            set { _CoordinateC = value; }
        }

        public static bool operator ==(AxisVector _FirstVector, AxisVector _SecondVector) 
        {
            // This also returns true when both operands are null.
            if (ReferenceEquals(_FirstVector, _SecondVector))
            {
                return true;
            }
            // Exactly one null operand is never equal to a vector.
            if (ReferenceEquals(_FirstVector, null) || ReferenceEquals(_SecondVector, null))
            {
                return false;
            }
            // Each axis must differ by strictly less than 0.001, and the first axis that fails
            // ends the check. For example, X values 1.0 and 1.0009 pass, while 1.0 and 1.001 fail.
            if (Math.Abs(_FirstVector.CoordinateX - _SecondVector.CoordinateX) < 0.001)
            {
                if (Math.Abs(_FirstVector.CoordinateY - _SecondVector.CoordinateY) < 0.001)
                {
                    if (Math.Abs(_FirstVector.CoordinateZ - _SecondVector.CoordinateZ) < 0.001)
                    {
                        if (Math.Abs(_FirstVector.CoordinateA - _SecondVector.CoordinateA) < 0.001)
                        {
                            if (Math.Abs(_FirstVector.CoordinateB - _SecondVector.CoordinateB) < 0.001)
                            {
                                return (Math.Abs(_FirstVector.CoordinateC - _SecondVector.CoordinateC) < 0.001);
                            }
                        }
                    }
                }
            }
            return false;   
        }               
        public static bool operator !=(AxisVector _FirstVector, AxisVector _SecondVector)
        { 
            // Defined through == so the tolerance rule stays in one place.
            return (_FirstVector == _SecondVector) == false;
        }

        public override bool Equals(object _Object)
        {
            try
            {
                // A null argument casts to null and yields false through ==. Any other
                // non-AxisVector argument throws InvalidCastException, which the catch turns into
                // false.
                return (this == (AxisVector)_Object); 
            }
            catch
            {
                return false; 
            }
        }
        public override int GetHashCode()
        {
            // Sums all six coordinates and truncates the sum toward zero. For example, X=1.6 and
            // Y=2.6 with the rest at zero give 4.2, which becomes 4.
            return (int)(_CoordinateX + _CoordinateY + _CoordinateZ + _CoordinateA + _CoordinateB + _CoordinateC);
        }
    }
}
