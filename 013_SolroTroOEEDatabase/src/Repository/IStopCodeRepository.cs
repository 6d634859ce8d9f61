/*
 * Stop-code repository contract: queries by time range, by id range and for the latest stop code,
 * plus creation methods. Besides a general CreateStopCode that takes a stop code the caller has
 * built, it declares one create-or-update method per concrete stop-code type. Each takes start and
 * end time and a work order id and returns that exact type. The typed methods match the subclasses
 * StopCodeContext registers one to one, so a new stop-code type needs an entry in both to be
 * stored and created alike.
 */
using System;
using System.Collections.Generic;
using SolroTro.OEE.DataModel.StopCode;

namespace SolroTro.OEE.Database.Repository
{
    public interface IStopCodeRepository : IRepository<StopCodeBase>
    {
        #region Query

        StopCodeBase GetLastStopCode();

        IList<StopCodeBase> GetStopCodesInDateTimeRange(DateTime _StartDateTime, DateTime _EndDateTime);

        /// <summary>
        /// The contract tells this apart from the in-range query by name only; check the
        /// implementation's boundary rule before relying on either for stop codes that partly
        /// overlap the range.
        /// </summary>
        IList<StopCodeBase> GetStopCodesIntersectingWithDateTimeRange(DateTime _StartDateTime, DateTime _EndDateTime);

        /// <summary>
        /// The id bounds are plain ints, and the contract does not say whether they are inclusive.
        /// </summary>
        IList<StopCodeBase> GetStopCodesInIdRange(int _MinId, int _MaxId);

        #endregion

        #region Operations

        /// <summary>
        /// Unlike the typed methods below, this takes a stop code of any subclass that the caller
        /// has already built, passed together with the times and work order id.
        /// </summary>
        StopCodeBase CreateStopCode(StopCodeBase _StopCode, DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        /// <summary>
        /// From here on there is one create-or-update method per concrete stop code, each returning
        /// its own subclass so callers need no cast.
        /// </summary>
        DefaultStopCode CreateOrUpdateDefaultStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        MaintenancePlannedStopCode CreateOrUpdateMaintenancePlannedStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        MaintenanceUnplannedStopCode CreateOrUpdateMaintenanceUnplannedStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        WaitingNoJobStopCode CreateOrUpdateWaitingNoJobStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        WaitingNoOperatorStopCode CreateOrUpdateWaitingNoOperatorStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        WaitingBarstockStopCode CreateOrUpdateWaitingBarstockStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        WaitingToolsStopCode CreateOrUpdateWaitingToolsStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        WaitingOtherStopCode CreateOrUpdateWaitingOtherStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        MalfunctionBarloaderStopCode CreateOrUpdateMalfunctionBarloaderStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        MalfunctionChipConveyorStopCode CreateOrUpdateMalfunctionChipConveyorStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        MalfunctionOtherStopCode CreateOrUpdateMalfunctionOtherStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        OtherWarmupStopCode CreateOrUpdateOtherWarmupStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        OtherMeetingStopCode CreateOrUpdateOtherMeetingStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        HolidayStopCode CreateOrUpdateHolidayStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        OtherCleaningStopCode CreateOrUpdateOtherCleaningStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        OtherDevelopmentStopCode CreateOrUpdateOtherDevelopmentStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        OtherTrainingStopCode CreateOrUpdateOtherTrainingStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        OtherProgrammingStopCode CreateOrUpdateOtherProgrammingStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        OtherPartialShiftStopCode CreateOrUpdateOtherPartialShiftStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        SetupActiveStopCode CreateOrUpdateSetupActiveStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        SetupWaitingStopCode CreateOrUpdateSetupWaitingStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        SetupFirstPieceStopCode CreateOrUpdateSetupFirstPieceStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        /// <summary>
        /// Ten numbered custom stop codes, each its own subclass and mapped type; an eleventh would
        /// need a new class, a declaration in StopCodeContext and a method here.
        /// </summary>
        Custom1StopCode CreateOrUpdateCustom1StopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        Custom2StopCode CreateOrUpdateCustom2StopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        Custom3StopCode CreateOrUpdateCustom3StopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        Custom4StopCode CreateOrUpdateCustom4StopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        Custom5StopCode CreateOrUpdateCustom5StopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        Custom6StopCode CreateOrUpdateCustom6StopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        Custom7StopCode CreateOrUpdateCustom7StopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        Custom8StopCode CreateOrUpdateCustom8StopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        Custom9StopCode CreateOrUpdateCustom9StopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        Custom10StopCode CreateOrUpdateCustom10StopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        /// <summary>
        /// Last of the thirty-three typed methods; their count and order match the declarations in
        /// StopCodeContext.OnModelCreating.
        /// </summary>
        NotDefinedStopCode CreateOrUpdateNotDefinedStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId);

        #endregion
    }
}
