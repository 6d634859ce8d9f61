using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ProgramingError
{
    /// <summary>
    /// Name under which the succession errors read an axis value: the programmed coordinate.
    /// </summary>
    internal static class AxisCoordinateValueNames
    {
        extension(IAxisCoordinateValue _Value)
        {
            /// <summary>The programmed coordinate (<see cref="IAxisCoordinateValue.ProgramCoordinate"/>).</summary>
            internal double Value => _Value.ProgramCoordinate;
        }
    }
}
