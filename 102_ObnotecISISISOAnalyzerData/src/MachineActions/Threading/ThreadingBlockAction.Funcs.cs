using System.Collections.Generic;

namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.Threading
{
    /// <summary>
    /// Values the analyzer's threading function keeps on a threading block that it does not declare, and the names under which it
    /// sets the declared ones.
    /// </summary>
    public partial class ThreadingBlockAction
    {
        /// <summary>Speed type (mode) of the spindle when threading started, as the interpreter states it.</summary>
        public object SpeedType { get; set; }

        /// <summary>Channel of the threading (<see cref="ChannelNumber"/>).</summary>
        public int ChannelIndex
        {
            get { return this.ChannelNumber; }
            set { this.ChannelNumber = value; }
        }

        /// <summary>Machine actions of the threading block (<see cref="MachineActions"/>).</summary>
        public List<MachineAction> PrivateMachineActions
        {
            get { return this.MachineActions; }
        }

        /// <summary>Lock elements of the axes the threading moves.</summary>
        public List<LockElement> LockElements { get; } = new List<LockElement>();

        /// <summary>Adds a machine action to the threading block.</summary>
        public void AddPrivateMachineAction(MachineAction _Action)
        {
            this.MachineActions.Add(_Action);
        }

        /// <summary>Adds a lock element of an axis the threading moves (the last one is also <see cref="LockElement"/>).</summary>
        public void AddPrivateActionToLock(LockElement _LockElement)
        {
            this.LockElements.Add(_LockElement);
            this.LockElement = _LockElement;
        }
    }

    /// <summary>
    /// Value the analyzer's threading function keeps on the threading start action that it does not declare.
    /// </summary>
    public partial class EnableThreadingBlockAction
    {
        /// <summary>Description value of the threading start.</summary>
        public double Description { get; set; }
    }
}
