using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS
{
    /// <summary>
    /// The gantt and resource graph read an axis's kind as AxisType (the declared Type). Kept in the
    /// main program: the ISO analyzer reads AxisType on an axis as its direction.
    /// </summary>
    internal static class AxisTypeExtensions
    {
        extension(Axis _Axis)
        {
            internal EnumAxisType AxisType
            {
                get { return _Axis.Type; }
            }
        }
    }
}
