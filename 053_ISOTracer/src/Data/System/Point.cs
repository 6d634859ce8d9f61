/*
 * A point with screen coordinates X and Y and their real-world counterparts RealX and RealY, each
 * raising PropertyChanged when set. Equality compares only X and Y within a tolerance, while the
 * hash code mixes all four values. The parameterless constructor gives a point the NotInitialized
 * sentinel's coordinates.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Windows;

namespace ISOTracer.Data.System
{
    [Serializable]
    [DataContract(Name = "Point")]
    public class Point : INotifyPropertyChanged, ICloneable, IEquatable<Point>
    {
        #region Members
        /// <summary>
        /// Sentinel with both screen coordinates at Double.MinValue; its real coordinates stay at
        /// 0.
        /// </summary>
        public static Point NotInitialized = new Point(Double.MinValue, Double.MinValue);

        private double m_X;
        private double m_Y;
        private double m_RealX;
        private double m_RealY;

        #endregion

        #region Properties

        [DataMember(Name = "X")]
        public double X
        {
            get => m_X;
            set
            {
                m_X = value;
                OnPropertyChanged();
            }
        }
        [DataMember(Name = "Y")]
        public double Y
        {
            get => m_Y;
            set
            {
                m_Y = value;
                OnPropertyChanged();
            }
        }
        [DataMember(Name = "RealX")]
        public double RealX
        {
            get => m_RealX;
            set
            {
                m_RealX = value;
                OnPropertyChanged();
            }
        }
        [DataMember(Name = "RealY")]
        public double RealY
        {
            get => m_RealY;
            set
            {
                m_RealY = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Constructors

        public Point()
        {
            // Copies the sentinel's values, so a new point compares equal to NotInitialized until
            // it is moved.
            X = NotInitialized.X;
            Y = NotInitialized.Y;
        }
        public Point(double _X, double _Y)
        {
            X = _X;
            Y = _Y;
        }
        #endregion

        #region Methods 

        public Vector ToVector(bool _RealValue = false)
        {
            if (_RealValue)
                return new Vector(RealX, RealY);
            return new Vector(X, Y);
        }

        /// <summary>
        /// The object casts keep the null checks from recursing into this operator. Two points are
        /// equal when X and Y each differ by less than 0.00001. RealX and RealY are not compared,
        /// so (1, 2) with real (5, 5) equals (1.000001, 2) with real (0, 0).
        /// </summary>
        public static bool operator ==(Point _Left, Point _Right)
        {
            if ((object)_Left == null && (object)_Right == null)
                return true;
            if ((object)_Left == null || (object)_Right == null)
                return false;
            return Math.Abs(_Left.X - _Right.X) < 0.00001 && Math.Abs(_Left.Y - _Right.Y) < 0.00001;
        }
        public static bool operator !=(Point _Left, Point _Right)
        {
            // These null comparisons call the overloaded == operator, which handles null operands.
            if (_Right == null && _Left == null)
                return false;
            if (_Left == null)
                return true;
            if (_Right == null)
                return true;
            return Math.Abs(_Left.X - _Right.X) > 0.00001 || Math.Abs(_Left.Y - _Right.Y) > 0.00001;
        }

        public override bool Equals(object _Obj)
        {
            var point = _Obj as Point;
            // A null argument, or any argument that is not a Point, gives false through the as
            // cast.
            return point == null ? false : Equals(point);
        }
        public bool Equals(Point _Other)
        {
            // Delegates to the == operator, so this uses the same tolerance.
            return _Other == this;
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply-by-397 combination wrap on overflow instead of throwing.
            unchecked
            {
                var hashCode = X.GetHashCode();
                hashCode = (hashCode * 397) ^ Y.GetHashCode();
                hashCode = (hashCode * 397) ^ RealX.GetHashCode();
                return (hashCode * 397) ^ RealY.GetHashCode();
            }
        }

        public object Clone()
        {
            // The parameterless constructor first sets the sentinel values, and the initializer
            // then overwrites them; event subscribers are not carried over.
            return new Point()
            {
                X = X,
                Y = Y,
                RealX = RealX,
                RealY = RealY
            };
        }
        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
