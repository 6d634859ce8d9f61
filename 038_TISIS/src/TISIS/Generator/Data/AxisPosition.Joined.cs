namespace TISIS.Generator.Data
{
    /// <summary>
    /// Members the generator reads on an axis position under other names, written from their
    /// callers in SimulationGenerator.
    /// </summary>
    public partial class AxisPosition
    {
        private bool mvcIsMaster;

        /// <summary>
        /// Value of the axis written in the tables (the declared MachinePosition).
        /// </summary>
        public double Value
        {
            get { return MachinePosition; }
            set { MachinePosition = value; }
        }

        /// <summary>
        /// The position belongs to the master axis of its time, whose row carries the interval
        /// instead of a wait.
        /// </summary>
        public bool IsMaster
        {
            get { return mvcIsMaster; }
            set { mvcIsMaster = value; }
        }
    }
}
