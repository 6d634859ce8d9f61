/*
 * Treats two link records as equal exactly when their Alarm values match by AlarmId and Path, and
 * reuses AlarmEqualityComparer for the hash too, so Distinct keeps one record per alarm. A null
 * Alarm makes the inner comparer throw.
 */
using SolroTro.OEE.DataModel.State;

namespace SolroTro.OEE.Database.Utilities
{
    public class AlarmMachineStateAlarmEqualityComparer : System.Collections.Generic.EqualityComparer<AlarmMachineStateAlarm>
    {
        private readonly AlarmEqualityComparer alarmEqualityComparer;

        public AlarmMachineStateAlarmEqualityComparer()
        {
            alarmEqualityComparer = new AlarmEqualityComparer();
        }

        public override bool Equals(AlarmMachineStateAlarm _X, AlarmMachineStateAlarm _Y)
        {
            return alarmEqualityComparer.Equals(_X.Alarm, _Y.Alarm);
        }

        public override int GetHashCode(AlarmMachineStateAlarm _Object)
        {
            return alarmEqualityComparer.GetHashCode(_Object.Alarm);
        }
    }
}
