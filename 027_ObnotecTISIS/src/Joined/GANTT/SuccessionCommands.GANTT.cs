using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MindFusion.Diagramming.Wpf;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Controls.SuccessionEditor.ViewModel;
using ProgramSuccessionLink = Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink;

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    // The graph's names for its undoable commands: a link change is the succession link command,
    // a program deletion the program node command (new program null), and a layout or succession
    // update replays the diagram's own step.

    /// <summary>A link change on the graph (<see cref="Commands.SuccessionLinkCommand"/>).</summary>
    public class ChangeSuccessionLinkCommand : Commands.SuccessionLinkCommand
    {
        public ChangeSuccessionLinkCommand(ProgramSuccessionLink _OldLink, ProgramSuccessionLink _NewLink, Diagram _Diagram, ObservableCollection<SuccessionEventLink> _SuccessionEventLinks, bool _NeedGraphicalUndo)
            : base(_OldLink, _NewLink, _Diagram, _SuccessionEventLinks, _NeedGraphicalUndo)
        {
        }
    }

    /// <summary>A link change recorded in the graph's undo history (<see cref="Commands.SuccessionLinkCommand"/>).</summary>
    public class ChangeSuccessionLinkAction : Commands.SuccessionLinkCommand
    {
        public ChangeSuccessionLinkAction(ProgramSuccessionLink _OldLink, ProgramSuccessionLink _NewLink, Diagram _Diagram, ObservableCollection<SuccessionEventLink> _SuccessionEventLinks, bool _NeedGraphicalUndo)
            : base(_OldLink, _NewLink, _Diagram, _SuccessionEventLinks, _NeedGraphicalUndo)
        {
        }
    }

    /// <summary>A program's deletion from the graph (<see cref="Commands.ProgramNodeCommand"/> with the new program null).</summary>
    public class DeleteProgramCommand : Commands.ProgramNodeCommand
    {
        public DeleteProgramCommand(Program _OldProgram, Program _NewProgram, Diagram _Diagram, ObservableCollection<ProgramNodeView> _ProgramNodeViews, bool _NeedGraphicalUndo)
            : base(_OldProgram, _NewProgram, _Diagram, _ProgramNodeViews, _NeedGraphicalUndo)
        {
        }
    }

    /// <summary>The graph's layout change: the step the diagram of the nodes recorded.</summary>
    public class LayoutCommand : Commands.GraphicalCommand
    {
        public LayoutCommand(IEnumerable<DiagramNode> _Nodes)
            : base(_Nodes?.Select(_Node => _Node.Parent).FirstOrDefault(_Diagram => _Diagram != null)?.UndoManager)
        {
        }
    }

    /// <summary>The graph's succession update: the step the diagram of the items recorded.</summary>
    public class UpdateSuccessionCommand : Commands.GraphicalCommand
    {
        public UpdateSuccessionCommand(IEnumerable<DiagramItem> _Items)
            : base(_Items?.Select(_Item => _Item.Parent).FirstOrDefault(_Diagram => _Diagram != null)?.UndoManager)
        {
        }
    }
}
