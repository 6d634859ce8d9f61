/*
 * Read-only axis position, given in both program and machine coordinates.
 */
namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    public interface IAxisCoordinateValue
    {
        double ProgramCoordinate { get; }
        double MachineCoordinate { get; }
    }
}
