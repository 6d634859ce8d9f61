namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineTree
{
    /// <summary>
    /// Base for machine axes; holds the motion limits shared by linear and rotating axes.
    /// </summary>
    public abstract class Axis : BaseNode
    {
        #region Fields, Properties

        /// <summary>
        /// Gets or sets the 'Acceleration' axis
        /// </summary>
        public double Acceleration { get; set; }

        /// <summary>
        /// Gets or sets the 'Deceleration' axis
        /// </summary>
        public double Deceleration { get; set; }

        #endregion
    }
}
