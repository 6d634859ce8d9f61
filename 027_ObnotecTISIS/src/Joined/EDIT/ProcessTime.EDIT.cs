// After an undo or redo of a program's text, the document's total time is taken
// again from the program's computed times.
using Obnotec.TISIS.Document.ViewModel;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>Sets the document's total time to the program's computed total time (nothing without computed times).</summary>
        public void UpdateProcessTimeFromProgramViewModel(ProgramViewModel _ProgramViewModel)
        {
            if (_ProgramViewModel?.ProgramTimes != null)
                TotalTime = _ProgramViewModel.ProgramTimes.TotalTime;
        }
    }
}
