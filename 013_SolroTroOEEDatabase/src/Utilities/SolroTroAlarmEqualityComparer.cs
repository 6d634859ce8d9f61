/*
 * Applies the same rule to the service-interface Alarm: equal on AlarmID and Path, with a hash of
 * Path times 100000000 plus AlarmID as int, e.g. Path 1 with AlarmID 7 gives 100000007.
 */
using SolroTro.ServiceInterface.DataModel;

namespace SolroTro.OEE.Database.Utilities
{
    public class SolroTroAlarmEqualityComparer : System.Collections.Generic.EqualityComparer<Alarm>
    {
        public override bool Equals(Alarm _X, Alarm _Y)
        {
            return _X.AlarmID == _Y.AlarmID && _X.Path == _Y.Path;
        }

        public override int GetHashCode(Alarm _Obj)
        {
            return _Obj.Path * 100000000 + (int)_Obj.AlarmID;
        }
    }
}
