namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineTree
{
    /// <summary>
    /// Workpiece node; Diameter and Length both default to 0 until they are set.
    /// </summary>
    public class WorkPiece : BaseNode
    {
        #region Fields, Properties

        /// <summary>
        /// Gets or sets the 'Diameter' work piece
        /// </summary>
        public double Diameter { get; set; }

        /// <summary>
        /// Gets or sets the 'Length' work piece
        /// </summary>
        public double Length { get; set; }

        #endregion
    }
}
