/*
 * Describes one trajectory loop by the position and parameter where it starts and ends, plus an
 * internal point and an intersection flag. Its static helpers work on lists: GetLoopParent finds a
 * loop's parent in tree nodes. IsOffspring climbs those parent links. FoundPointInLoops finds the
 * loop whose span contains a position and parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry
{
    public class TrajectoryLoop
    {
        public int PositionEntryFromMainLoop;

        /// <summary>
        /// This is an offset from PositionEntryFromMainLoop, not an absolute position:
        /// FoundPointInLoops takes the loop end as their sum.
        /// </summary>
        public int PositionExitToMainLoopEnd;

        public double EntryParameter;

        public double ExitParameter;

        public AxisVector InternalPoint;

        public bool Intersect;

        /// <summary>
        /// Linear search in which the first node with a matching LoopIndex wins; if none matches,
        /// an embedded fallback value is returned.
        /// </summary>
        public static int GetLoopParent(int _LoopIndex, List<LoopTreeNode> _LoopTreeNodes)
        {
            List<LoopTreeNode>.Enumerator enumerator = _LoopTreeNodes.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    LoopTreeNode current = enumerator.Current;
                    if (current.LoopIndex == _LoopIndex)
                    {
                        return current.Parent;
                    }
                }
            }
            finally
            {
                enumerator.Dispose();
            }

            return Singletons.EmbeddedDataReader.ReadInt32(12908);
        }

        public static bool IsOffspring(int _FirstLoop, int _SecondLoop, List<LoopTreeNode> _LoopTreeNodes)
        {
            int currentLoop = _FirstLoop;
            bool result = Singletons.EmbeddedDataReader.ReadInt32(12912) != 0;
            // Walks up parent links from the first loop until the embedded stop value appears;
            // equal first and second loops match on the first step.
            while (currentLoop != Singletons.EmbeddedDataReader.ReadInt32(12920))
            {
                if (currentLoop == _SecondLoop)
                {
                    result = Singletons.EmbeddedDataReader.ReadInt32(12916) != 0;
                    break;
                }

                int parentLoop = GetLoopParent(currentLoop, _LoopTreeNodes);
                currentLoop = parentLoop;
            }

            return result;
        }

        public static int FoundPointInLoops(int _Position, double _Parameter, List<TrajectoryLoop> _TrajectoryLoops)
        {
            int foundLoopIndex = Singletons.EmbeddedDataReader.ReadInt32(12924);
            int loopIndex = Singletons.EmbeddedDataReader.ReadInt32(12928);
            while (loopIndex < System.Linq.Enumerable.Count<TrajectoryLoop>(_TrajectoryLoops))
            {
                // The loop is skipped unless entry < position < end, or position equals entry with
                // parameter ≥ EntryParameter, or position equals end with parameter ≤
                // ExitParameter. For example, with entry 5 and offset 3 the end is 8, so position
                // 6 always matches.
                if ((_Position <= _TrajectoryLoops[loopIndex].PositionEntryFromMainLoop || _Position >= _TrajectoryLoops[loopIndex].PositionEntryFromMainLoop + _TrajectoryLoops[loopIndex].PositionExitToMainLoopEnd) && (_Position != _TrajectoryLoops[loopIndex].PositionEntryFromMainLoop || !(_Parameter >= _TrajectoryLoops[loopIndex].EntryParameter)) && (_Position == _TrajectoryLoops[loopIndex].PositionEntryFromMainLoop || _Position != _TrajectoryLoops[loopIndex].PositionEntryFromMainLoop + _TrajectoryLoops[loopIndex].PositionExitToMainLoopEnd || !(_Parameter <= _TrajectoryLoops[loopIndex].ExitParameter)))
                {
                    loopIndex += Singletons.EmbeddedDataReader.ReadInt32(12932);
                    continue;
                }

                foundLoopIndex = loopIndex;
                break;
            }

            return foundLoopIndex;
        }
    }
}
