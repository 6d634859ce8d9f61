/*
 * Wraps a diagram UndoManager as an always-undoable command, so Undo and Redo each step that
 * manager's own history back or forward once.
 */
using MindFusion.Diagramming.Wpf;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Controls.SuccessionEditor.Commands
{
    public class GraphicalCommand : CommandBase
    {
        private UndoManager mUndoManager;

        public GraphicalCommand(UndoManager _UndoManager)
        {
            this.mUndoManager = _UndoManager;
        }

        public override bool IsUndoable
        {
            get { return true; }
        }

        public override void Redo()
        {
            this.mUndoManager.Redo();
        }

        /// <summary>
        /// The command stores no diagram state of its own.
        /// </summary>
        public override void Undo()
        {
            this.mUndoManager.Undo();
        }
    }
}
