/*
 * Represents a period in the Off machine state, with no data beyond the interval, Id and
 * WorkOrderId inherited from MachineStateBase. Add merges two Off periods into one that covers
 * both, Clone copies the same fields, and MachineState always reports Off.
 */
using SolroTro.Common.Extensions;
using System;
using System.Runtime.Serialization;
using ServiceInterfaceMachineState = SolroTro.OEE.DataModel.EnumMachineState;

namespace SolroTro.OEE.DataModel.State
{
    /// <summary>
    /// Represent the <see cref="MachineStateBase"/> when the <see cref="SolroTro.ServiceInterface.DataModel.MachineState.EnumMachineState"/> IsOff() == TRUE
    /// </summary>
    [DataContract]
    public class OffMachineState : MachineStateBase
    {
        #region Constructor
        public OffMachineState() : this(System.DateTime.Now, System.DateTime.Now) { }

        public OffMachineState(System.DateTime _StartDateTime, System.DateTime _EndDateTime) : base(_StartDateTime, _EndDateTime) { }
        #endregion // Constructor

        #region Operator
        public static OffMachineState operator +(OffMachineState _Obj1, OffMachineState _Obj2)
        {
            return (OffMachineState)_Obj1.Add(_Obj2);
        }

        /// <summary>
        /// Returns null for a null or non-Off argument. Otherwise the result spans from the Min of
        /// both starts to the Max of both ends, so a gap between disjoint periods is absorbed, and
        /// it keeps this instance's Id and WorkOrderId.
        /// </summary>
        public override MachineStateBase Add(MachineStateBase _OtherMachineState)
        {
            var s = _OtherMachineState as OffMachineState;
            if (s == null) return null;

            System.DateTime dtMin = StartDateTime.Min(s.StartDateTime);
            System.DateTime dtMax = EndDateTime.Max(s.EndDateTime);

            return new OffMachineState(dtMin, dtMax){Id = Id, WorkOrderId = WorkOrderId};
        }

        public override object Clone()
        {
            return new OffMachineState(StartDateTime, EndDateTime){Id = Id, WorkOrderId = WorkOrderId};
        }

        public override string ToString()
        {
            // Produces Id, start, end and state separated by single spaces, with dates in the
            // current culture's format.
            return Id.ToString() + " " + StartDateTime.ToString() + " " + EndDateTime.ToString() + " " + MachineState.ToString();
        }
        #endregion // Operator

        #region Property
        /// <summary>
        /// Describe the MachineState with a <see cref="ServiceInterface.DataModel.MachineState.EnumMachineState"/>
        /// </summary>
        public override EnumMachineState MachineState { get { return ServiceInterfaceMachineState.Off; }}
        #endregion // Property
    }
}
