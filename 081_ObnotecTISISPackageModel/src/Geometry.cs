/*
 * Holds one geometry entry: a number, a free-text comment, X, Y, Z and fourth-axis values, a
 * radius and a quadrant. Each value is written to XML as its own element. Every setter stores the
 * new value and then passes the property name, the previous value and the new value to
 * NotifyPropertyChanged from TrackableBase. Any change therefore goes through that one
 * notification path, including assignments made by Clone or by XmlSerializer filling the public
 * properties.
 */
using System;
using System.Xml.Serialization;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Package.Model
{
    /// <summary>
    /// ICloneable is implemented by hand, so any field added to this class must also be copied in
    /// Clone or the copy will keep the constructor default.
    /// </summary>
    public class Geometry : TrackableBase, ICloneable
    {
        #region Class members
        private int _geometryNumber;
        private string _comment;
        private double _x;
        private double _y;
        private double _z;
        private double _fourthGeometry;
        private double _radius;
        private int _quadrant;
        #endregion

        #region Class constructors
        /// <summary>
        /// Numeric fields start from the PackageResources defaults, while the comment starts empty
        /// rather than null. XmlSerializer needs this public parameterless constructor to build
        /// instances.
        /// </summary>
        public Geometry() : base()
        {
            _comment = "";
            _geometryNumber = PackageResources.GEOMETRYNUMBER;
            _x = PackageResources.GEOMETRYX;
            _y = PackageResources.GEOMETRYY;
            _z = PackageResources.GEOMETRYZ;
            _fourthGeometry = PackageResources.GEOMETRYAXISFOUR;
            _radius = PackageResources.GEOMETRYRADIUS;
            _quadrant = PackageResources.GEOMETRYQUADRANT;
        }
        #endregion

        #region ICloneable interface implementation
        public object Clone()
        {
            // The copy is built through the constructor and then filled through the public
            // setters, so each assignment raises its own notification on the new object. All
            // copied values are ints, doubles or a string, so the copy shares no mutable state
            // with the source.
            Geometry _cloned = new Geometry();
            _cloned.Comment = Comment;
            _cloned.GeometryNumber = GeometryNumber;
            _cloned.XGeometry = XGeometry;
            _cloned.YGeometry = YGeometry;
            _cloned.ZGeometry = ZGeometry;
            _cloned.FourthGeometry = FourthGeometry;
            _cloned.Radius = Radius;
            _cloned.Quadrant = Quadrant;
            return _cloned;
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the geometry number
        /// </summary>
        [XmlElement]
        public int GeometryNumber
        {
            get { return _geometryNumber; }
            set
            {
                // None of the setters compare old and new values, so assigning the same value
                // still notifies, with both values equal.
                int _old = _geometryNumber;
                _geometryNumber = value;
                NotifyPropertyChanged(nameof(GeometryNumber), _old, value);
            }
        }

        /// <summary>
        /// Gets or sets the comment of the geometryNbr
        /// </summary>
        [XmlElement]
        public string Comment
        {
            get { return _comment; }
            set
            {
                string _old = _comment;
                _comment = value;
                NotifyPropertyChanged(nameof(Comment), _old, value);
            }
        }

        /// <summary>
        /// Gets or sets the first axis coordinate value
        /// </summary>
        [XmlElement]
        public double XGeometry
        {
            get { return _x; }
            set
            {
                double _old = _x;
                _x = value;
                NotifyPropertyChanged(nameof(XGeometry), _old, value);
            }
        }

        /// <summary>
        /// Gets or sets the second axis coordinate value
        /// </summary>
        [XmlElement]
        public double YGeometry
        {
            get { return _y; }
            set
            {
                double _old = _y;
                _y = value;
                NotifyPropertyChanged(nameof(YGeometry), _old, value);
            }
        }

        /// <summary>
        /// Gets or sets the third axis coordinate value
        /// </summary>
        [XmlElement]
        public double ZGeometry
        {
            get { return _z; }
            set
            {
                double _old = _z;
                _z = value;
                NotifyPropertyChanged(nameof(ZGeometry), _old, value);
            }
        }

        /// <summary>
        /// Gets or sets the fourth axis coordinate value
        /// </summary>
        [XmlElement]
        public double FourthGeometry
        {
            get { return _fourthGeometry; }
            set
            {
                double _old = _fourthGeometry;
                _fourthGeometry = value;
                NotifyPropertyChanged(nameof(FourthGeometry), _old, value);
            }
        }

        /// <summary>
        /// Gets or sets the radius value
        /// </summary>
        [XmlElement]
        public double Radius
        {
            get { return _radius; }
            set
            {
                // Any double is accepted, including zero or a negative value; no range is enforced
                // here.
                double _old = _radius;
                _radius = value;
                NotifyPropertyChanged(nameof(Radius), _old, value);
            }
        }

        /// <summary>
        /// Gets or sets the quadrant of the geometry
        /// </summary>
        [XmlElement]
        public int Quadrant
        {
            get { return _quadrant; }
            set
            {
                // Any int is accepted; the setter does not limit the quadrant to a range.
                int _old = _quadrant;
                _quadrant = value;
                NotifyPropertyChanged(nameof(Quadrant), _old, value);
            }
        }
        #endregion
    }
}
