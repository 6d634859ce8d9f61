using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements
{
    /// <summary>
    /// Description of RegisterData
    /// </summary>
    public partial class RegisterData
    {
        #region Properties

        #region Shifting
        /// <summary>
        /// Gets or sets the shifting.
        /// </summary>
        /// <value>
        /// The shifting.
        /// </value>
        public double Shifting { get; set; }

        #endregion

        #region Geometry
        /// <summary>
        /// Gets or sets the geometry.
        /// </summary>
        /// <value>
        /// The geometry.
        /// </value>
        public double Geometry { get; set; }

        #endregion

        #region Axis
        /// <summary>
        /// Gets or sets the axis.
        /// </summary>
        /// <value>
        /// The axis.
        /// </value>
        public Axis Axis { get; set; }

        #endregion
        #endregion
    }
}
