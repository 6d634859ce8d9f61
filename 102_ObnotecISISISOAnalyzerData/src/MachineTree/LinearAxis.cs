namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineTree
{
    /// <summary>
    /// Axis that moves along a direction vector; the vector starts at all zeros until it is set.
    /// </summary>
    public class LinearAxis : Axis
    {
        #region Fields, Properties

        /// <summary>
        /// Gets or sets the 'Direction' axis
        /// </summary>
        public Vector Direction { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public LinearAxis()
        {
            // The direction starts at all zeros, so it must be set before it is used.
            Direction = new Vector();
        }


        #endregion
    }
}
