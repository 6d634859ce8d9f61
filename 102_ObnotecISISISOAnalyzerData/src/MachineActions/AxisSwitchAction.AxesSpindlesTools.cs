namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions
{
    /// <summary>Names under which the analyzer's G920/G921 functions set the axis switch.</summary>
    public partial class AxisSwitchAction
    {
        /// <summary>Kind of switch (<see cref="SwitchAction"/>).</summary>
        public EnumSwitchAction Mode
        {
            get { return this.SwitchAction; }
            set { this.SwitchAction = value; }
        }

        /// <summary>Kind of switch (<see cref="SwitchAction"/>).</summary>
        public EnumSwitchAction TypeOfSwitch
        {
            get { return this.SwitchAction; }
            set { this.SwitchAction = value; }
        }

        /// <summary>Code of the function the switch starts at.</summary>
        public string PositionStart { get; set; }

        /// <summary>Sets the synchronisation type of the switch (<see cref="ActionFunctionSynchronizationType"/>).</summary>
        public void SetSynchType(double _Type)
        {
            this.ActionFunctionSynchronizationType = (int)_Type;
        }
    }
}
