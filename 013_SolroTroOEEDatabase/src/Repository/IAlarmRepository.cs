/*
 * Alarm repository contract adding get-or-create lookups, one for a single service-interface alarm
 * and one for a list of alarm links.
 */
using SolroTro.OEE.DataModel.State;
using System.Collections.Generic;

namespace SolroTro.OEE.Database.Repository
{
    public interface IAlarmRepository : IRepository<Alarm>
    {
        #region Operations

        Alarm GetOrCreateAlarm(ServiceInterface.DataModel.Alarm _Alarm);

        IList<Alarm> GetOrCreateAlarms(IList<AlarmMachineStateAlarm> _AlarmMachineStateAlarms);

        #endregion
    }
}
