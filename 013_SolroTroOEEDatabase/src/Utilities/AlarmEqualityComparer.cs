/*
 * Treats two alarms as equal when both AlarmId and Path match; the hash puts Path above AlarmId,
 * so Path 2 with AlarmId 15 gives 200000015.
 */
using SolroTro.OEE.DataModel.State;

namespace SolroTro.OEE.Database.Utilities
{
    public class AlarmEqualityComparer : System.Collections.Generic.EqualityComparer<Alarm>
    {
        public override bool Equals(Alarm _X, Alarm _Y)
        {
            return (_X.AlarmId == _Y.AlarmId && _X.Path == _Y.Path);
        }

        public override int GetHashCode(Alarm _Obj)
        {
            return (_Obj.Path * 100000000) + _Obj.AlarmId;
        }
    }
}
