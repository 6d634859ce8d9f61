/*
 * Holds a loop index, a boolean flag and a position index as public fields.
 */
namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry
{
    public class LoopBoundary
    {
        public int LoopIndex;
        public bool First;
        public int PositionIndex;
    }
}
