/*
 * Stores one measurement between two points, with its distance, a text label and a visibility
 * flag. Only Distance and Visible raise PropertyChanged, so bound views refresh for those two but
 * not when a point or the label is replaced. Point and Size are this namespace's own mutable
 * classes, not framework types.
 */
using System;
using System.ComponentModel;

namespace LanbeNor.Client.SubCam
{
    public partial class MeasurementObject : INotifyPropertyChanged
    {
        /// <summary>
        /// Every new measurement starts with two separate points at (0,0) of size 0x0, distance 0,
        /// an empty label and hidden, so the getters return no null until a caller assigns one.
        /// </summary>
        public MeasurementObject() {

            pFirstPoint = new MeasurePoint();
            pSecondPoint = new MeasurePoint();
            pDistance = 0;
            pIndex = String.Empty;
            pVisible = false;
        }

        public SubCam.MeasurePoint FirstPoint
        {
            get { return pFirstPoint; }
            // Nothing is raised here, and MeasurePoint has no notification of its own, so moving a
            // point goes unannounced.
            set { pFirstPoint = value; }
        }

        public SubCam.MeasurePoint SecondPoint
        {
            get { return pSecondPoint; }
            set { pSecondPoint = value; }
        }

        public string Index
        {
            get { return pIndex; }
            set { pIndex = value; }
        }

        public double Distance
        {
            get { return pDistance; }
            // The event fires on every assignment, even with an unchanged value. Distance is not
            // derived from the points here, so the caller must keep the two consistent.
            set { pDistance = value;
            OnPropertyChanged("Distance");}
        }

        public Boolean Visible
        {
            get { return pVisible; }
            set { pVisible = value;
            OnPropertyChanged("Visible"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }

        private double pDistance;

        private Boolean pVisible;

        private MeasurePoint pFirstPoint;

        private MeasurePoint pSecondPoint;

        private string pIndex;
    }

    /// <summary>
    /// Each position and size is held by reference, so a point assigned to two measurements is
    /// shared by both.
    /// </summary>
    public class MeasurePoint
    {
        public MeasurePoint() {
            pPosition = new Point();
            pPositionSize = new Size();
        }

        private Point pPosition;

        public Point Position
        {
            get { return pPosition; }
            set { pPosition = value; }
        }

        private Size pPositionSize;

        public Size PositionSize
        {
            get { return pPositionSize; }
            set { pPositionSize = value; }
        }
    }

    public class Point
    {
        public Point() { }

        public Point(double _X, double _Y)
        {
            pX = _X;
            pY = _Y;
        }

        private double pX;

        public double X
        {
            get { return pX; }
            set { pX = value; }
        }

        private double pY;

        public double Y
        {
            get { return pY; }
            set { pY = value; }
        }
    }
    public class Size
    {
        public Size() { }

        /// <summary>
        /// Width comes first; both stay integers while Point uses doubles.
        /// </summary>
        public Size(int _Width, int _Height)
        {
            pWidth = _Width;
            pHeight = _Height;
        }

        private int pHeight;

        public int Height
        {
            get { return pHeight; }
            set { pHeight = value; }
        }
        private int pWidth;

        public int Width
        {
            get { return pWidth; }
            set { pWidth = value; }
        }
    }


}
