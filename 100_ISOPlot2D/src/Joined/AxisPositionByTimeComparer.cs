using System.Collections.Generic;
using TISIS.Generator.Data;

namespace TISIS.Generator.Comparers
{
    /// <summary>
    /// Orders axis positions by their time (<see cref="PositionBase.Time"/>), so a list sorted by
    /// time can be searched with BinarySearch for the position at a given time.
    /// </summary>
    internal class AxisPositionByTimeComparer : IComparer<AxisPosition>
    {
        public int Compare(AxisPosition _X, AxisPosition _Y)
        {
            if (ReferenceEquals(_X, _Y))
            {
                return 0;
            }
            if (_X == null)
            {
                return -1;
            }
            if (_Y == null)
            {
                return 1;
            }
            return _X.Time.CompareTo(_Y.Time);
        }
    }
}
