/*
 * Compares summary records only through their Alarm, delegating both equality and hash to
 * AlarmEqualityComparer, so summaries for the same AlarmId and Path collapse into one key. Each
 * Alarm must be non-null, or the inner comparer throws.
 */
using SolroTro.OEE.DataModel.State;

namespace SolroTro.OEE.Database.Utilities
{
    public class AlarmMachineStateSummaryEqualityComparer : System.Collections.Generic.EqualityComparer<AlarmMachineStateSummary>
    {
        private readonly AlarmEqualityComparer alarmEqualityComparer;

        public AlarmMachineStateSummaryEqualityComparer()
        {
            alarmEqualityComparer = new AlarmEqualityComparer();
        }

        public override bool Equals(AlarmMachineStateSummary _X, AlarmMachineStateSummary _Y)
        {
            return alarmEqualityComparer.Equals(_X.Alarm, _Y.Alarm);
        }

        public override int GetHashCode(AlarmMachineStateSummary _Object)
        {
            return alarmEqualityComparer.GetHashCode(_Object.Alarm);
        }
    }
}
