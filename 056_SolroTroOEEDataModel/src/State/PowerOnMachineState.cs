/*
 * Represents a period in the PowerOn machine state. It adds no fields to MachineStateBase and only
 * supplies the state value plus the merge, copy and text operations for the inherited interval, Id
 * and WorkOrderId.
 */
using SolroTro.Common.Extensions;
using System;
using System.Runtime.Serialization;
using ServiceInterfaceMachineState = SolroTro.OEE.DataModel.EnumMachineState;

namespace SolroTro.OEE.DataModel.State
{
    /// <summary>
    /// Represent the <see cref="MachineStateBase"/> when the <see cref="SolroTro.ServiceInterface.DataModel.MachineState.EnumMachineState"/> IsPowerOn() == TRUE
    /// </summary>
    [DataContract]
    public class PowerOnMachineState : MachineStateBase
    {
        #region Constructor
        /// <summary>
        /// Start and end come from two separate DateTime.Now calls, so they may differ by a few
        /// ticks.
        /// </summary>
        public PowerOnMachineState() : this(System.DateTime.Now, System.DateTime.Now) { }

        public PowerOnMachineState(System.DateTime _StartDateTime, System.DateTime _EndDateTime) : base(_StartDateTime, _EndDateTime) { }
        #endregion // Constructor

        #region Operator
        public static PowerOnMachineState operator +(PowerOnMachineState _Obj1, PowerOnMachineState _Obj2)
        {
            return (PowerOnMachineState)_Obj1.Add(_Obj2);
        }
        #endregion // Operator

        /// <summary>
        /// Merges only with another PowerOnMachineState and returns null otherwise. For example,
        /// 08:00–09:00 plus 09:30–10:00 gives 08:00–10:00, with the half-hour gap included. The
        /// left operand's Id and WorkOrderId are kept.
        /// </summary>
        public override MachineStateBase Add(MachineStateBase _OtherMachineState)
        {
            var s = _OtherMachineState as PowerOnMachineState;
            if (s == null) return null;

            System.DateTime dtMin = StartDateTime.Min(s.StartDateTime);
            System.DateTime dtMax = EndDateTime.Max(s.EndDateTime);

            return new PowerOnMachineState(dtMin, dtMax){Id = Id, WorkOrderId = WorkOrderId};
        }
        /// <summary>
        /// Copies the interval, Id and WorkOrderId into a new, independent instance.
        /// </summary>
        public override object Clone()
        {
            return new PowerOnMachineState(StartDateTime, EndDateTime){Id = Id, WorkOrderId = WorkOrderId};
        }

        public override string ToString()
        {
            return Id.ToString() + " " + StartDateTime.ToString() + " " + EndDateTime.ToString() + " " + MachineState.ToString();
        }

        #region Property
        /// <summary>
        /// Describe the MachineState with a <see cref="ServiceInterfaceMachineState"/>
        /// </summary>
        public override EnumMachineState MachineState { get { return ServiceInterfaceMachineState.PowerOn; }}
        #endregion // Property
    }
}
