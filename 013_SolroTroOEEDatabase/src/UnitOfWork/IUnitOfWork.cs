/*
 * Groups eleven get-only repository properties and a Complete method behind one IDisposable
 * object, so a caller reaches every store through a single unit of work.
 */
using System;
using SolroTro.OEE.Database.Repository;
using SolroTro.ServiceInterface.Error;

namespace SolroTro.OEE.Database.UnitOfWork
{
    public interface IUnitOfWork : IDisposable
    {
        IStopCodeRepository StopCodes { get; }

        IStopCodeSummaryRepository StopCodeSummaries { get; }

        IMachineStateRepository MachineStates { get; }

        IMachineStateSummaryRepository MachineStateSummaries { get; }

        ITimeSlotSpecificationRepository TimeSlotSpecifications { get; }

        ITimeSlotSpecificationModificationRepository TimeSlotSpecificationModifications { get; }

        ITimeSlotSpecificationExclusionRepository TimeSlotSpecificationExclusions { get; }

        IIndicatorRepository Indicators { get; }

        IDowntimeConfigurationRepository DowntimeConfiguration { get; }

        IMachineInfoRepository MachineInfo { get; }

        IAlarmRepository Alarms { get; }

        /// <summary>
        /// Returns an int whose meaning this interface does not fix; because the type is
        /// IDisposable, dispose the unit of work once its work is done.
        /// </summary>
        int Complete();
    }
}
