/*
 * Lists the advanced Gantt's display modes and what an edition view exposes: main view model,
 * document, ISO editor, operation library and selected group, a settable library-open flag and an
 * error-view call.
 */
using ISOTextEditor;
using Obnotec.TISIS.Controls.Library;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Library.Data;

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    public enum EnumGanttDisplayMode
    {
        Gantt = 0,
        OperationPlan = 1,
        /// <summary>
        /// Implicit values continue from OperationPlan: Minute is 2, and so on up to Preview at 9.
        /// </summary>
        Minute,
        Second,
        Simple,
        Synchro,
        Synchronization,
        Text,
        WorkInProgress,
        Preview,
    }

    public partial interface IEditionView
    {
        MainViewModel MainViewModel { get; }

        ProgramDocumentBase Document { get; }

        ISOProgramEditor ISOProgramEditor { get; }

        Obnotec.TISIS.Library.Library<LibraryOperation> Library { get; }

        LibraryItemGroup<LibraryOperation> SelectedLibraryGroup { get; }

        bool IsLibraryOpen { get; set; }

        void ShowErrorView();
    }
}
