/*
 * Finds synchronization loops as strongly connected components with Tarjan's algorithm, where a
 * node's edges are its NextSynchronizationInChannel and every entry in LinkedSynchronizations.
 * Each component, including a single node, becomes one list. Nodes need GraphNodeNumber at -1
 * beforehand and are never reset, so a repeated call finds them already numbered.
 */
using System.Collections.Generic;
using System.Linq;

namespace ISOTextEditor.Synchronizer.MultiChannel
{
    /// <summary>
    /// Class for finding synchronization loops
    /// </summary>
    public static class SynchronizationLoopFinder
    {
        #region Methods

        /// <summary>
        /// Tarjan
        /// </summary>
        /// <param name="_Synchronization"></param>
        /// <returns></returns>
        public static List<List<SynchronizationBase>> Tarjan(SynchronizationBase _Synchronization)
        {
            // The next visit number is passed by ref through all recursive calls, so numbers are
            // unique across the whole search.
            int num = 0;
            var p = new System.Collections.Generic.Stack<SynchronizationBase>();
            var partition = new List<List<SynchronizationBase>>();
            // The start node itself is not numbered; it only appears in a component if one of its
            // successors reaches it.
            if (_Synchronization.NextSynchronizationInChannel != null)
            {
                if (_Synchronization.NextSynchronizationInChannel.GraphNodeNumber == -1)
                    Parcours(_Synchronization.NextSynchronizationInChannel, ref num, p, partition);
            }
            foreach (SynchronizationBase v in _Synchronization.LinkedSynchronizations)
            {
                if (v.GraphNodeNumber == -1)
                    Parcours(v, ref num, p, partition);
            }
            return partition;
        }
        /// <summary>
        /// Courses the graph
        /// </summary>
        /// <param name="v"></param>
        /// <param name="num"></param>
        /// <param name="P"></param>
        /// <param name="partition"></param>
        static void Parcours(
            SynchronizationBase v, ref int num
            , System.Collections.Generic.Stack<SynchronizationBase> P
            , List<List<SynchronizationBase>> partition)
        {
            // The visit number and the lowest reachable number both start at the visit order, and
            // IsInGraphTreatment marks that v is on stack P.
            v.GraphNodeNumber = num;
            v.GraphNodeAccessible = num;
            ++num;
            P.Push(v);
            v.IsInGraphTreatment = true;

            if (v.NextSynchronizationInChannel != null)
            {
                if (v.NextSynchronizationInChannel.GraphNodeNumber == -1)
                {
                    Parcours(v.NextSynchronizationInChannel, ref num, P, partition);
                    // After the child's search, v takes the lowest number that the child can
                    // reach.
                    v.GraphNodeAccessible = System.Math.Min(v.GraphNodeAccessible,
                      v.NextSynchronizationInChannel.GraphNodeAccessible);
                }
                else if (v.NextSynchronizationInChannel.IsInGraphTreatment)
                {
                    // A successor still on the stack is part of the open component, so its visit
                    // number can lower v's.
                    v.GraphNodeAccessible = System.Math.Min(v.GraphNodeAccessible,
                      v.NextSynchronizationInChannel.GraphNodeNumber);
                }
            }

            foreach (SynchronizationBase w in v.LinkedSynchronizations)
            {
                if (w.GraphNodeNumber == -1)
                {
                    Parcours(w, ref num, P, partition);
                    v.GraphNodeAccessible = System.Math.Min(v.GraphNodeAccessible, w.GraphNodeAccessible);
                }
                else if (w.IsInGraphTreatment)
                {
                    v.GraphNodeAccessible = System.Math.Min(v.GraphNodeAccessible, w.GraphNodeNumber);
                }
            }
            // When v reaches nothing lower than itself, it roots a component and the stack is
            // popped down to v. For example, with A→B→C→A numbered 0, 1 and 2, C sees A on the
            // stack and gets 0, B then gets 0, and A pops C, B and A.
            if (v.GraphNodeAccessible == v.GraphNodeNumber)
            {
                var partitionPart = new List<SynchronizationBase>();
                SynchronizationBase t = null;
                while (t != v)
                {
                    t = P.Pop();
                    // Clearing the flag keeps later edges into this finished component from
                    // lowering other nodes' values.
                    t.IsInGraphTreatment = false;
                    partitionPart.Add(t);
                }
                partition.Add(partitionPart);
            }
        }
        #endregion
    }
}
