// Values the gantt's elements read that nothing in the sources gives: whether
// the program shows a part's operations (library drops onto operations are then off), the sub
// turning unit of an editor, and the machine kind "lathe" (the axis-count kinds of MachineType hold
// no lathe). Throwing stand-ins.
using System;

namespace Obnotec.TISIS.Classes
{
    internal static class CommonFunctions
    {
        /// <summary>Whether the program shows the operations of a part (not available in the sources).</summary>
        public static bool IsPartOperations()
        {
            throw new NotSupportedException("The part-operations mode is not available.");
        }
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt.Components
{
    internal static class GanttHiddenValues
    {
        extension(ISOTextEditor.ProgramEditor _Editor)
        {
            /// <summary>The sub turning unit of the editor's channel (not available in the sources).</summary>
            public int TurningUnitNoSub
            {
                get { throw new NotSupportedException("The sub turning unit of a channel is not available."); }
            }
        }

        extension(Obnotec.TISIS.MachineType)
        {
            /// <summary>The kind of a lathe machine (no axis-count kind stands for it; not available in the sources).</summary>
            public static Obnotec.TISIS.MachineType Lathe
            {
                get { throw new NotSupportedException("The lathe machine kind is not available."); }
            }
        }
    }
}
