namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    /// <summary>
    /// State a machine takes on while one analysis runs; a new one is given at the start of every
    /// analysis.
    /// </summary>
    public class MachineRuntimeState
    {
    }

    /// <summary>
    /// Holds the runtime state of a machine definition.
    /// </summary>
    public class MachineRuntimeData
    {
        /// <summary>
        /// Runtime state of the current analysis.
        /// </summary>
        public MachineRuntimeState State { get; private set; }

        /// <summary>
        /// Replaces the runtime state, so nothing of an earlier analysis is kept.
        /// </summary>
        public void Initialize(MachineRuntimeState _State)
        {
            this.State = _State;
        }
    }
}
