using System.Collections.Generic;
using System.Linq;

using MindFusion.Diagramming.Wpf;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls.SuccessionEditor.Commands
{
    // The other shapes the succession graph builds the command in.
    public partial class StartProgramCommand
    {
        /// <summary>
        /// Moves the start flag, replaying the diagram step of the diagram the given items belong
        /// to (its undo manager).
        /// </summary>
        public StartProgramCommand(Program _OldStartProgram, Program _NewStartProgram, IEnumerable<DiagramItem> _DiagramItems, CheckErrorCallback _CheckError)
            : this(_OldStartProgram, _NewStartProgram, _DiagramItems?.Select(_Item => _Item.Parent).FirstOrDefault(_Diagram => _Diagram != null)?.UndoManager, _CheckError)
        {
        }

        /// <summary>Replays only the diagram step (no start program changes, nothing to check).</summary>
        public StartProgramCommand(UndoManager _UndoManager)
            : this(null, null, _UndoManager, NoCheck)
        {
        }

        private static void NoCheck()
        {
        }
    }
}
