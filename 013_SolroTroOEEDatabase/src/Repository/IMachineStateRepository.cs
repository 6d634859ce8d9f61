/*
 * Machine-state repository contract: time-range, intersection and id-range queries, the latest
 * state, and one create-or-update method for each of the seven state subclasses
 * MachineStateContext registers. Each method takes start and end times and a work order id. Only
 * the alarm variant also takes alarms, and only the production variant takes part count, minimal
 * part time and feed and spindle overrides.
 */
using SolroTro.OEE.DataModel.State;
using System;
using System.Collections.Generic;

namespace SolroTro.OEE.Database.Repository
{
    public interface IMachineStateRepository : IRepository<MachineStateBase>
    {
        #region Query

        IList<MachineStateBase> GetMachineStatesInDateTimeRange(DateTime _StartDateTime, DateTime _EndDateTime);

        /// <summary>
        /// In this contract it differs from the in-range query only by name; the boundary rule for
        /// states that partly overlap the range is set by the implementation.
        /// </summary>
        IList<MachineStateBase> GetMachineStatesIntersectingWithDateTimeRange(DateTime _StartDateTime, DateTime _EndDateTime);

        IList<MachineStateBase> GetMachineStatesInIdRange(int _MinId, int _MaxId);

        MachineStateBase GetLastMachineState();

        #endregion

        #region Operations

        AlarmMachineState CreateOrUpdateAlarmState(DateTime _StartDateTime, DateTime _EndDateTime, IList<Alarm> _Alarms, string _WorkOrderId);

        OffMachineState CreateOrUpdateOffState(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        PowerOnMachineState CreateOrUpdatePowerOnState(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        ProductionMachineState CreateOrUpdateProductionState(DateTime _StartDateTime, DateTime _EndDateTime, int _PartCount, int _MinimalPartTime, int _FeedOverride, int _SpindleOverride, string _WorkOrderId);

        SetupMachineState CreateOrUpdateSetupState(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        UnknownMachineState CreateOrUpdateUnknownState(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        WarmUpMachineState CreateOrUpdateWarmUpState(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        #endregion
    }
}
