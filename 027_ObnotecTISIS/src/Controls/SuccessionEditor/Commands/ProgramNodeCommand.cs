/*
 * Records a program change on a succession diagram as an undoable command: an add when the old
 * program is null, a remove when the new program is null, otherwise a replacement. Redo and Undo
 * first optionally replay one step of the diagram's own UndoManager. They then bring the
 * ProgramNodeView collection in line with the result. The node lookups run after that replay,
 * against the diagram as the replay leaves it. Diagram nodes are matched by program Number, while
 * entries already in the collection are matched by program Name.
 */
using System.Collections.ObjectModel;
using System.Linq;
using MindFusion.Diagramming.Wpf;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Controls.SuccessionEditor.ViewModel;

namespace Obnotec.TISIS.Controls.SuccessionEditor.Commands
{
    public class ProgramNodeCommand : CommandBase
    {
        private Program mOldProgram;
        private Program mNewProgram;
        private Diagram mDiagram;
        private ObservableCollection<ProgramNodeView> mProgramNodeViews;
        /// <summary>
        /// When false, Redo and Undo leave the diagram's UndoManager alone and only adjust
        /// mProgramNodeViews; it defaults to true.
        /// </summary>
        private bool mNeedGraphicalUndo;

        public ProgramNodeCommand(Program _OldProgram, Program _NewProgram, Diagram _Diagram, ObservableCollection<ProgramNodeView> _ProgramNodeViews, bool _NeedGraphicalUndo = true)
        {
            this.mOldProgram = _OldProgram;
            this.mNewProgram = _NewProgram;
            this.mDiagram = _Diagram;
            this.mProgramNodeViews = _ProgramNodeViews;
            this.mNeedGraphicalUndo = _NeedGraphicalUndo;
        }

        public override bool IsUndoable
        {
            get { return true; }
        }

        public override void Redo()
        {
            if (this.mNeedGraphicalUndo)
                this.mDiagram.UndoManager.Redo();
            if (this.mOldProgram == null)
            {
                // Every diagram node is cast to ProgramNodeView, so the lookup expects only such
                // nodes in the diagram; if no node has the new program's Number, the collection is
                // left unchanged.
                DiagramNode diagramNode = mDiagram.Nodes.FirstOrDefault(item => ((ProgramNodeView)item).Node.ToProgram().Number == this.mNewProgram.Number);
                if (diagramNode != null)
                    this.mProgramNodeViews.Add((ProgramNodeView)diagramNode);
            }
            else if (this.mNewProgram == null)
            {
                // Removes the first view whose Program.Name equals the old program's Name; with no
                // match nothing happens.
                var viewModel = this.mProgramNodeViews.FirstOrDefault(item => item.Program.Name == mOldProgram.Name);
                if (viewModel != null)
                    this.mProgramNodeViews.Remove(viewModel);
            }
            else
            {
                var viewModel = this.mProgramNodeViews.FirstOrDefault( item => item.Program.Name == mOldProgram.Name );
                var node = mDiagram.Nodes.FirstOrDefault( item => ( (ProgramNodeView) item ).Node.ToProgram().Number == mNewProgram.Number );
                    // The swap happens only when both the view and the node are found; otherwise
                    // the collection is left as it was. The node's Program is set before the node
                    // is added to the collection.
                    if ( viewModel != null && node != null)
                {
                    ( (ProgramNodeView) node ).Program = this.mNewProgram;
                    bool removed = this.mProgramNodeViews.Remove( viewModel );
                    this.mProgramNodeViews.Add( (ProgramNodeView) node );
                }
            }
        }

        /// <summary>
        /// Mirrors Redo: an add is undone by removing the view named after the new program, a
        /// remove by re-adding the node numbered as the old program.
        /// </summary>
        public override void Undo()
        {
            if (this.mNeedGraphicalUndo)
                this.mDiagram.UndoManager.Undo();
            if (this.mOldProgram == null)
            {
                var viewModel = this.mProgramNodeViews.FirstOrDefault(item => item.Program.Name == mNewProgram.Name);
                if (viewModel != null)
                    this.mProgramNodeViews.Remove(viewModel);
            }
            else if (this.mNewProgram == null)
            {
                var diagramNode = mDiagram.Nodes.FirstOrDefault(item => ((ProgramNodeView)item).Node.ToProgram().Number == this.mOldProgram.Number);
                if (diagramNode != null)
                    this.mProgramNodeViews.Add((ProgramNodeView)diagramNode);
            }
            else
            {
                // Example: replacing A by B, Redo found the view named A and the node with B's
                // Number and set its Program to B; here the view named B and the node with A's
                // Number are found, and that node's Program goes back to A.
                var viewModel = this.mProgramNodeViews.FirstOrDefault( item => item.Program.Name == mNewProgram.Name );
                var node = mDiagram.Nodes.FirstOrDefault( item =>( (ProgramNodeView) item ).Node.ToProgram().Number == mOldProgram.Number );
                if ( viewModel != null && node != null)
                {
                    ( (ProgramNodeView) node ).Program = this.mOldProgram;
                    bool removed = this.mProgramNodeViews.Remove( viewModel );
                    this.mProgramNodeViews.Add( (ProgramNodeView) node );
                }
            }
        }
    }
}
