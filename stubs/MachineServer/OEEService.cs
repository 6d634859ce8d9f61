// Stand-in for the SolroTro machine's OEE service (IOEEService at /ObnotecOEERemoteInterface,
// not in the repository): the operations the export program calls, answered from the machine's
// OEE database file through 013's UnitOfWork (SQLite).
using System;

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
    }
}
