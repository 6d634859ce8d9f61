namespace SolroTro.ServiceInterface.DataModel
{
    /// <summary>The production counters under the names the machine list's progress reads them by.</summary>
    public partial class PartProductionInfos
    {
        /// <summary>The parts done (<see cref="PartDone"/>).</summary>
        public int CurrentPartPerformed
        {
            get { return PartDone; }
        }

        /// <summary>The parts to do (<see cref="PartToDo"/>).</summary>
        public int EstimatedProductionValue
        {
            get { return PartToDo; }
        }
    }
}
