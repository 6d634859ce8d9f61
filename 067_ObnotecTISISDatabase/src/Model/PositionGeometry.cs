/*
 * Stores three double coordinates, X, Y and Z, as plain get/set properties with no validation and
 * no change notification. A new instance reads 0.0 for all three until the setters are called.
 */
using Obnotec.TISIS.Database.Model;
using System.Xml.Serialization;

namespace Obnotec.TISIS.Database.Model
{
    public partial class PositionGeometry
    {
        #region Datenfelder
        /// <summary>
        /// Any double is accepted, including NaN and infinities, since the setters assign the value
        /// without checks.
        /// </summary>
        private double _XGeometry;
        private double _YGeometry;
        private double _ZGeometry;
        #endregion

        #region Eigenschaften

        /// <summary>
        /// Eigenschaft XGeometry
        /// </summary>
        public double XGeometry
        {
            get
            {
                return _XGeometry;
            }
            set
            {
                _XGeometry = value;
            }
        }

        /// <summary>
        /// Eigenschaft YGeometry
        /// </summary>
        public double YGeometry
        {
            get
            {
                return _YGeometry;
            }
            set
            {
                _YGeometry = value;
            }
        }

        /// <summary>
        /// Eigenschaft ZGeometry
        /// </summary>
        public double ZGeometry
        {
            get
            {
                return _ZGeometry;
            }
            set
            {
                _ZGeometry = value;
            }
        }

        #endregion
    }
}
