using Obnotec.TISIS.CAM.Project;
using Obnotec.TISIS.CommandManager;



namespace Obnotec.TISIS.CAM.Commands
{
    /// <summary>
    /// Class to support undo and redo functionality for CAMproject commands
    /// </summary>
    public class CAMProjectCommand : CommandBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CAMProjectCommand(CAMProject _Project, string _OldSypFilename, string _NewSypFilename)
        {
            // The command holds the project by reference, so it acts on the live project and not
            // on a copy.
            CurrentProject = _Project;
            OldSypFilename = _OldSypFilename;
            NewSypFilename = _NewSypFilename;
        }

        /// <summary>
        /// Executes the undo command
        /// </summary>
        public override void Undo()
        {
            // Undo and Redo only call SetSypFile with the stored name; they keep no other project
            // state, so anything else the switch changed stays as it is.
            CurrentProject.SetSypFile(OldSypFilename);
        }

        /// <summary>
        /// Executes the redo command
        /// </summary>
        public override void Redo()
        {
            CurrentProject.SetSypFile(NewSypFilename);
        }

        /// <summary>
        /// Returns true if the command can be undone
        /// </summary>
        public override bool IsUndoable
        {
            // Always undoable, whatever file names were passed in.
            get { return true; }
        }

        private CAMProject CurrentProject;
        private string OldSypFilename;
        private string NewSypFilename;
    }
}
