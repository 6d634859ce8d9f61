using System;
using System.Xml.Serialization;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Package.Model
{
    /// <summary>
    /// Machine coordinates of a tool or the reference of a position, with a comment. Every setter
    /// reports the old and new value through NotifyPropertyChanged, so each edit can be undone.
    /// </summary>
    public partial class MachineGeometry : TrackableBase, ICloneable
    {
        #region Class members
        private string _comment;
        private double _x;
        private double _y;
        private double _z;
        #endregion

        #region Class constructors
        public MachineGeometry() : base()
        {
            _comment = "";
        }
        #endregion

        #region ICloneable interface implementation
        public object Clone()
        {
            MachineGeometry _cloned = new MachineGeometry();
            _cloned.Comment = Comment;
            _cloned.XGeometry = XGeometry;
            _cloned.YGeometry = YGeometry;
            _cloned.ZGeometry = ZGeometry;
            return _cloned;
        }
        #endregion

        #region Public properties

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
        #endregion
    }
}
