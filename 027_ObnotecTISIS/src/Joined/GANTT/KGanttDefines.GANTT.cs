// The gantt's layout constants read by its converters. Their values are not given in the
// program's sources, so each reader throws until the values are supplied.
using System;

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    internal static class KGanttDefines
    {
        /// <summary>The horizontal padding of an operation bar, in pixels.</summary>
        internal static double PiecesWidth
        {
            get { throw new NotSupportedException("KGanttDefines.PiecesWidth: value not available."); }
        }

        /// <summary>The share of the step spacing added to a synchronization step's width.</summary>
        internal static double SynchroStepSpacingRatio
        {
            get { throw new NotSupportedException("KGanttDefines.SynchroStepSpacingRatio: value not available."); }
        }
    }
}
