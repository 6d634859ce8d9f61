/*
 * A machine tree node that starts with a fixed default name and holds a continuous move tolerance.
 */
namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineTree
{
    public class Machine : BaseNode
    {
        #region Fields, Properties

        public double ContinuousMoveTolerance { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public Machine()
        {
            // The base constructor runs first and sets an empty name, which this replaces.
            Name = "Machine";
        }

        #endregion
    }
}
