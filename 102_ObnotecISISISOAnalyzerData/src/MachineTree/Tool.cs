namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineTree
{
    /// <summary>
    /// Tool node; Quadrant and Radius default to 0, and the vectors start at zero instead of null.
    /// </summary>
    public class Tool : BaseNode
    {
        #region Fields, Properties

        /// <summary>
        /// Gets or sets the 'Geometry' tool
        /// </summary>
        public Vector Geometry { get; set; }

        /// <summary>
        /// Gets or sets the 'Quadrant' tool
        /// </summary>
        public int Quadrant { get; set; }

        /// <summary>
        /// Gets or sets the 'Radius' tool
        /// </summary>
        public double Radius { get; set; }

        /// <summary>
        /// Gets or sets the 'RotaryAxesOrigin' tool
        /// </summary>
        public Vector RotaryAxesOrigin { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public Tool()
        {
            // The vectors are created here so callers can set their components without a null
            // check.
            Geometry = new Vector();
            RotaryAxesOrigin = new Vector();
        }


        #endregion
    }
}
