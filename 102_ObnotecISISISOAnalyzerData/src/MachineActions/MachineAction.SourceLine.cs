namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions
{
    // The main program's critical path (027 DocumentAnalyzer.ComputeCriticalPath) gives each
    // operation the actions whose source block lies between the operation's first and last block.
    public partial class MachineAction
    {
        /// <summary>Line of the block the action was interpreted from (0 when it has no source block).</summary>
        public double ResultIdentifier => Function == null || Function.Block == null ? 0.0 : Function.Block.Line;
    }
}
