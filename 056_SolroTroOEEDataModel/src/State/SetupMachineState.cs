/*
 * Represents a period in the Setup machine state, holding only the interval, Id and WorkOrderId
 * from MachineStateBase. The + operator and Add merge two setup periods, Clone copies one, and
 * ToString prints it for inspection.
 */
using SolroTro.Common.Extensions;
using System;
using System.Runtime.Serialization;
using ServiceInterfaceMachineState = SolroTro.OEE.DataModel.EnumMachineState;

namespace SolroTro.OEE.DataModel.State
{
    /// <summary>
    /// Represent the <see cref="MachineStateBase"/> when the <see cref="SolroTro.ServiceInterface.DataModel.MachineState.EnumMachineState"/> IsSetup() == TRUE
    /// </summary>
    [DataContract]
    public class SetupMachineState : MachineStateBase
    {
        #region Constructor
        public SetupMachineState() : this(System.DateTime.Now, System.DateTime.Now) {}

        public SetupMachineState(System.DateTime _StartDateTime, System.DateTime _EndDateTime) : base(_StartDateTime, _EndDateTime) {}
        #endregion // Constructor

        #region Operator
        public static SetupMachineState operator +(SetupMachineState _Obj1, SetupMachineState _Obj2)
        {
            return (SetupMachineState)_Obj1.Add(_Obj2);
        }
        #endregion // Operator

        /// <summary>
        /// A null or non-Setup argument gives null, which the + operator passes on through its
        /// cast. Otherwise the result covers both intervals and any gap between them, and takes Id
        /// and WorkOrderId from this side only.
        /// </summary>
        public override MachineStateBase Add(MachineStateBase _OtherMachineState)
        {
            var setupMachineState = _OtherMachineState as SetupMachineState;
            if (setupMachineState == null) return null;

            System.DateTime dtMin = StartDateTime.Min(setupMachineState.StartDateTime);
            System.DateTime dtMax = EndDateTime.Max(setupMachineState.EndDateTime);

            return new SetupMachineState(dtMin, dtMax){Id = Id, WorkOrderId = WorkOrderId};
        }
        public override object Clone()
        {
            // Builds a new instance with the same interval, Id and WorkOrderId, so assigning to
            // the copy's properties leaves this one unchanged.
            return new SetupMachineState(StartDateTime, EndDateTime){Id = Id, WorkOrderId = WorkOrderId};
        }

        public override string ToString()
        {
            return Id.ToString() + " " + StartDateTime.ToString() + " " + EndDateTime.ToString() + " " + MachineState.ToString();
        }

        #region Property
            /// <summary>
        /// Describe the MachineState with a <see cref="ServiceInterfaceMachineState"/>
        /// </summary>
        public override EnumMachineState MachineState { get { return ServiceInterfaceMachineState.Setup; }}
        #endregion // Property
    }
}
