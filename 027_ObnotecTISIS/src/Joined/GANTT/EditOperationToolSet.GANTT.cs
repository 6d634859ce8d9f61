// The edit dialog's tool set: the tool catalogs of the edited document's part.
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    public sealed partial class EditProject
    {
        /// <summary>The part of the current program document (null: no program document).</summary>
        public PartFile Part => (m_MainViewModel.GetCurrentDocumentTisisOrDefault() as Obnotec.TISIS.Document.ProgramDocumentBase)?.Part;
    }

    public partial class EditOperationDialog
    {
        /// <summary>The tool catalogs of the edited part, which the tool tips look tools up in.</summary>
        public ObservableTrackableCollection<ToolCatalog> ToolSet { get; private set; }
    }

    internal static class EditOperationToolSetNames
    {
        extension(PartFile _Part)
        {
            /// <summary>The part's tool set: its tool catalogs (<see cref="PartFile.ToolCatalogs"/>).</summary>
            public ObservableTrackableCollection<ToolCatalog> ToolSet => _Part.ToolCatalogs;
        }
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    // The edit dialog's name for the editor's second error list: the editor keeps the validation's
    // errors (ValidationErrors) and its warnings, which the tool tips show after them.
    internal static class EditOperationWarningNames
    {
        extension(ISOTextEditor.ProgramEditor _Editor)
        {
            /// <summary>The warnings of the program editor's validation (<see cref="ISOTextEditor.ProgramEditor.Warnings"/>).</summary>
            public System.Collections.ObjectModel.ObservableCollection<ISOTextEditor.Errors.ErrorBase> ChangeValidationErrors => _Editor.Warnings;
        }
    }
}
