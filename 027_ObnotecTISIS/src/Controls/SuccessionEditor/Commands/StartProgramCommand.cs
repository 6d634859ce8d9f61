/*
 * Moves the start-program flag from one program to another as an undoable command. Redo first
 * replays one step of the supplied diagram UndoManager, then clears IsStart on the old program and
 * sets it on the new one. Undo reverses both flags. Each flag change is wrapped in BeginUpdate and
 * EndUpdate on the program's node. Both directions end by invoking the error-check callback.
 */
using MindFusion.Diagramming.Wpf;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Controls.SuccessionEditor.Commands
{
    public partial class StartProgramCommand : CommandBase
    {
        private Program mOldStartProgram;
        private Program mNewStartProgram;
        private UndoManager mUndoManager;
        /// <summary>
        /// Invoked last in both Redo and Undo, after both flags have changed.
        /// </summary>
        private CheckErrorCallback mCheckError;

        public StartProgramCommand(Program _OldStartProgram, Program _NewStartProgram, UndoManager _UndoManager, CheckErrorCallback _CheckError)
        {
            this.mOldStartProgram = _OldStartProgram;
            this.mNewStartProgram = _NewStartProgram;
            this.mUndoManager = _UndoManager;
            this.mCheckError = _CheckError;
        }

        public override bool IsUndoable
        {
            get { return true; }
        }

        public override void Redo()
        {
            this.mUndoManager.Redo();
            // A null program skips its side, so either program may be absent.
            if (this.mOldStartProgram != null)
            {
                this.mOldStartProgram.ToNode().BeginUpdate();
                this.mOldStartProgram.IsStart = false;
                this.mOldStartProgram.ToNode().EndUpdate();
            }
            if (this.mNewStartProgram != null)
            {
                this.mNewStartProgram.ToNode().BeginUpdate();
                this.mNewStartProgram.IsStart = true;
                this.mNewStartProgram.ToNode().EndUpdate();
            }
            this.mCheckError.Invoke();
        }

        public override void Undo()
        {
            // The old program is restored before the new one is cleared, so if both fields hold
            // the same Program, Undo leaves IsStart false and Redo leaves it true.
            this.mUndoManager.Undo();
            if (this.mOldStartProgram != null)
            {
                this.mOldStartProgram.ToNode().BeginUpdate();
                this.mOldStartProgram.IsStart = true;
                this.mOldStartProgram.ToNode().EndUpdate();
            }
            if (this.mNewStartProgram != null)
            {
                this.mNewStartProgram.ToNode().BeginUpdate();
                this.mNewStartProgram.IsStart = false;
                this.mNewStartProgram.ToNode().EndUpdate();
            }
            this.mCheckError.Invoke();
        }
        /// <summary>
        /// Takes no arguments and returns nothing; the caller supplies the check to run.
        /// </summary>
        public delegate void CheckErrorCallback();
    }
}
