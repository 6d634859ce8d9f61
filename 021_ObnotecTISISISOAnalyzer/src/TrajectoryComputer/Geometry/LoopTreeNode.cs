/*
 * Pairs a loop index with its parent's index; GetLoopParent searches lists of these.
 */
namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry
{
    public class LoopTreeNode
    {
        public int Parent;
        public int LoopIndex;
    }
}
