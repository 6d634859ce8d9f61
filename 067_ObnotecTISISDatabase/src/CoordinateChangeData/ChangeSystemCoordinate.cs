/*
 * Pairs a list of axis names with a WPF 3D transformation matrix to describe a coordinate-system
 * change.
 */
using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace Obnotec.TISIS.Database.CoordinateChangeData
{
    public class ChangeSystemCoordinate
    {
        private List<string> _axisNames;
        private Matrix3D _matrix;

        public ChangeSystemCoordinate()
        {
            _axisNames = new List<string>();
            // A default Matrix3D is the identity, so a new instance applies no transformation
            // until Matrix is set.
            _matrix = new Matrix3D();
        }

        public List<string> AxisNames
        {
            get { return _axisNames; }
            set { _axisNames = value; }
        }

        public Matrix3D Matrix
        {
            // Matrix3D is a struct, so callers get a copy and must assign edits back through the
            // setter.
            get { return _matrix; }
            set { _matrix = value; }
        }
    }
}
