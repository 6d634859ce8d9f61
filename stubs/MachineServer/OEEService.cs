// Stand-in for the SolroTro machine's OEE service (IOEEService at /ObnotecOEERemoteInterface,
// not in the repository): the operations the export program (078) and the OEE client's
// synchronisation (071) call, answered from the machine's OEE database file through 013's
// UnitOfWork (SQLite).
using System;

using SolroTro.OEE.DataModel;
using SolroTro.OEE.Database.Context;
using SolroTro.OEE.Database.UnitOfWork;
using SolroTro.OEE.ServiceInterface.DataModel;

namespace MachineServer
{
    public class OEEService
    {
        private readonly DbContextFactory m_DbContextFactory;

        public OEEService(string _DbPath)
        {
            m_DbContextFactory = new DbContextFactory(_DbPath, true, false);
            // The first unit of work creates or migrates the file.
            new UnitOfWork(m_DbContextFactory).Dispose();
        }

        /// <summary>
        /// States that lie within the range, alarm states with their alarms, in start order.
        /// </summary>
        public MachineStateList GetMachineStatesInDateTimeRange(DateTime _StartTime, DateTime _EndTime)
        {
            using (var unitOfWork = new UnitOfWork(m_DbContextFactory))
            {
                return new MachineStateList(unitOfWork.MachineStates.GetMachineStatesInDateTimeRange(_StartTime, _EndTime));
            }
        }

        /// <summary>
        /// States whose ids lie between the two bounds, both included, alarm states with their
        /// alarms, in start order.
        /// </summary>
        public MachineStateList GetMachineStatesInIdRange(int _MinId, int _MaxId)
        {
            using (var unitOfWork = new UnitOfWork(m_DbContextFactory))
            {
                return new MachineStateList(unitOfWork.MachineStates.GetMachineStatesInIdRange(_MinId, _MaxId));
            }
        }

        /// <summary>
        /// Stop codes whose ids lie between the two bounds, both included.
        /// </summary>
        public StopCodeList GetStopCodesInIdRange(int _MinId, int _MaxId)
        {
            using (var unitOfWork = new UnitOfWork(m_DbContextFactory))
            {
                return new StopCodeList(unitOfWork.StopCodes.GetStopCodesInIdRange(_MinId, _MaxId));
            }
        }

        /// <summary>
        /// The stored machine info, null when there is none.
        /// </summary>
        public MachineInfo GetMachineInfo()
        {
            using (var unitOfWork = new UnitOfWork(m_DbContextFactory))
            {
                return unitOfWork.MachineInfo.GetMachineInfo();
            }
        }

        /// <summary>
        /// The stored downtime configuration, or the repository's default when none is stored
        /// (not written: the stand-in only reads its database).
        /// </summary>
        public DowntimeConfiguration GetDowntimeConfiguration()
        {
            using (var unitOfWork = new UnitOfWork(m_DbContextFactory))
            {
                return unitOfWork.DowntimeConfiguration.GetDowntimeConfiguration();
            }
        }

        /// <summary>
        /// Time slot specification modifications with an id greater than _FromId, in id order.
        /// </summary>
        public TimeSlotSpecificationModificationList GetTimeSlotSpecificationModificationFromId(int _FromId)
        {
            using (var unitOfWork = new UnitOfWork(m_DbContextFactory))
            {
                return new TimeSlotSpecificationModificationList(unitOfWork.TimeSlotSpecificationModifications.GetTimeSlotModificationsFromId(_FromId));
            }
        }

        /// <summary>
        /// The time slot specification with its exclusions, null for an unknown id.
        /// </summary>
        public TimeSlotSpecification GetTimeSlotSpecificationById(int _Id)
        {
            using (var unitOfWork = new UnitOfWork(m_DbContextFactory))
            {
                return unitOfWork.TimeSlotSpecifications.GetById(_Id);
            }
        }
    }
}
