/*
 * Holds the drawing scale. Size is the snap step in screen units and ScaleFactor is the number of
 * real units per step. ScaleFactor is derived when RealMeasure is set, from the known real length
 * between two picked screen points. Only Size and ScaleFactor are serialized, and equality
 * compares just those two within a tolerance.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace ISOTracer.Data.System
{
    [Serializable]
    [DataContract(Name = "Scaling")]
    public class Scaling : ICloneable, IEquatable<Scaling>, INotifyPropertyChanged
    {
        #region Members

        private double m_RealMeasure;
        private Point m_SecondPoint;
        private Point m_FirstPoint;
        /// <summary>
        /// Default instance with ScaleFactor at double.MinValue; comparing against it with == tells
        /// whether a scale factor was ever computed.
        /// </summary>
        public static Scaling NotInitialized = new Scaling();

        #endregion

        #region Properties

        [IgnoreDataMember]
        public Point FirstPoint
        {
            get => m_FirstPoint;
            set
            {
                m_FirstPoint = value;
                OnPropertyChanged();
            }
        }
        [IgnoreDataMember]
        public Point SecondPoint
        {
            get => m_SecondPoint;
            set
            {
                m_SecondPoint = value;
                OnPropertyChanged();
            }
        }
        [DataMember(Name = "Size")]
        public double Size { get; set; }
        [IgnoreDataMember]
        public double RealMeasure
        {
            get => m_RealMeasure;
            set
            {
                m_RealMeasure = value;
                // FirstPoint and SecondPoint must be set first, or this throws
                // NullReferenceException. The factor is the measure divided by the screen
                // distance, times Size: points (0,0) and (30,40) are 50 apart, so a measure of 100
                // with Size 1 gives 2. Identical points divide by zero and give infinity, or NaN
                // for a measure of 0. Changing Size later does not recompute the factor.
                ScaleFactor = (value / Math.Sqrt(Math.Pow(FirstPoint.X - SecondPoint.X, 2) + Math.Pow(FirstPoint.Y - SecondPoint.Y, 2))) * Size;
                OnPropertyChanged();
            }
        }
        [DataMember(Name = "ScaleFactor")]
        public double ScaleFactor { get; set; }
        #endregion

        #region Constructor &Destructor

        public Scaling()
        {
            Size = 1.0;
            // With Size 1, CoordinateSystem snaps screen values to whole numbers.
            ScaleFactor = double.MinValue;
        }
        #endregion

        #region Methods

        public static bool operator ==(Scaling _Left, Scaling _Right)
        {
            if ((object)_Left == null && (object)_Right == null)
                return true;
            if ((object)_Left == null || (object)_Right == null)
                return false;
            // Only ScaleFactor and Size are compared, each within 0.00001; the points and
            // RealMeasure play no part.
            return Math.Abs(_Left.ScaleFactor - _Right.ScaleFactor) < 0.00001 && Math.Abs(_Left.Size - _Right.Size) < 0.00001;
        }
        public static bool operator !=(Scaling _Left, Scaling _Right)
        {
            if (_Right == null && _Left == null)
                return false;
            if (_Left == null)
                return true;
            if (_Right == null)
                return true;
            return Math.Abs(_Left.ScaleFactor - _Right.ScaleFactor) > 0.00001 || Math.Abs(_Left.Size - _Right.Size) > 0.00001;
        }
        public bool Equals(Scaling _Other)
        {
            return _Other == this;
        }
        public override bool Equals(object _Obj)
        {
            var scaling = _Obj as Scaling;
            return scaling == null ? false : Equals(scaling);
        }
        public override int GetHashCode()
        {
            unchecked
            {
                // Mixes all five values, using each point's own hash or 0 when a point is missing.
                var hashCode = RealMeasure.GetHashCode();
                hashCode = (hashCode * 397) ^ (FirstPoint != null ? FirstPoint.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (SecondPoint != null ? SecondPoint.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ Size.GetHashCode();
                return (hashCode * 397) ^ ScaleFactor.GetHashCode();
            }
        }
        public object Clone()
        {
            // MemberwiseClone copies Size, ScaleFactor, RealMeasure and the PropertyChanged
            // subscribers; the point setters below then notify those same subscribers on the
            // clone.
            var clone = (Scaling)MemberwiseClone();
            // Points that are not set stay null in the clone.
            clone.FirstPoint = (Point)FirstPoint?.Clone();
            clone.SecondPoint = (Point)SecondPoint?.Clone();
            return clone;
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
