/*
 * Finds or adds alarm entities keyed by the pair of alarm id and path, so alarms coming from the
 * service interface or from machine-state alarm links resolve to one row per pair. Lookups run
 * against the context cast to MachineStateContext, and new alarms only go through the inherited
 * Add; nothing here saves.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using SolroTro.OEE.DataModel.State;
using SolroTro.OEE.Database.Context;

namespace SolroTro.OEE.Database.Repository
{
    public class AlarmRepository : Repository<Alarm>, IAlarmRepository
    {
        public AlarmRepository(DbContext _DbContext)
            :base(_DbContext)
        {
        }

        public Alarm GetOrCreateAlarm(ServiceInterface.DataModel.Alarm _Alarm)
        {
            Alarm alarm = null;
            // The AsNoTracking check loads nothing, and the second query then fetches the matching
            // row as a tracked entity.
            if (MachineStateContext.Alarms.AsNoTracking().Any(a => a.AlarmId == _Alarm.AlarmID && a.Path == _Alarm.Path))
            {
                alarm = MachineStateContext.Alarms.FirstOrDefault(a => a.AlarmId == _Alarm.AlarmID && a.Path == _Alarm.Path);
            }
            else
            {
                // An unsaved new alarm is not seen by these database queries, so two calls for the
                // same pair before a save add two alarms.
                alarm = new Alarm(_Alarm);
                this.Add(alarm);
            }

            return alarm;
        }

        /// <summary>
        /// The result keeps input order and length, and an empty input gives an empty list.
        /// </summary>
        public IList<Alarm> GetOrCreateAlarms(IList<AlarmMachineStateAlarm> _AlarmMachineStateAlarms)
        {
            IList<Alarm> alarms = new List<Alarm>();

            foreach (AlarmMachineStateAlarm alarmMachineStateAlarm in _AlarmMachineStateAlarms)
            {
                ServiceInterface.DataModel.Alarm alarm = new ServiceInterface.DataModel.Alarm();
                alarm.AlarmID = alarmMachineStateAlarm.Alarm.AlarmId;
                alarm.Message = alarmMachineStateAlarm.Alarm.Message;
                alarm.Path = alarmMachineStateAlarm.Alarm.Path;
                alarm.Type = alarmMachineStateAlarm.Alarm.Type;

                Alarm dbAlarm = GetOrCreateAlarm(alarm);

                alarms.Add(dbAlarm);
            }

            return alarms;
        }

        /// <summary>
        /// Null when the context is not a MachineStateContext, because the cast uses as.
        /// </summary>
        public MachineStateContext MachineStateContext
        {
            get { return m_DbContext as MachineStateContext; }
        }
    }
}
