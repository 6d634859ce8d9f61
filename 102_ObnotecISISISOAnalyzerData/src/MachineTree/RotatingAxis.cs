namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineTree
{
    /// <summary>
    /// Axis that turns around a normal direction through a centre point; both start at zero.
    /// </summary>
    public class RotatingAxis : Axis
    {
        #region Fields, Properties

        /// <summary>
        /// Gets or sets the 'NormalDirection' axis
        /// </summary>
        public Vector NormalDirection { get; set; }

        /// <summary>
        /// Gets or sets the 'RotationCenterCoordinate' axis
        /// </summary>
        public Vector RotationCenterCoordinate { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public RotatingAxis()
        {
            // Both vectors start at all zeros until they are loaded, so they are never null.
            NormalDirection = new Vector();
            RotationCenterCoordinate = new Vector();
        }


        #endregion
    }
}
