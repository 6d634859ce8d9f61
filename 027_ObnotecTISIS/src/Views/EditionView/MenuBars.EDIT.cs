// The edition views hand their menu bars the view, document and main view model
// under these names.
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Views.EditionView
{
    public partial class EditionMenuBar
    {
        /// <summary>The edition view the menu bar acts on (<see cref="EditionMainView"/>).</summary>
        public EditionMainView View
        {
            get { return EditionMainView; }
            set { EditionMainView = value; }
        }

        /// <summary>Receives the main view model the menu bar works against (<see cref="MainViewModel"/>).</summary>
        public void Initialize(MainViewModel _MainViewModel)
        {
            MainViewModel = _MainViewModel;
        }
    }
}

namespace Obnotec.TISIS.Views.RawISOEditorView
{
    public partial class RawISOEditionMenuBar
    {
        /// <summary>The raw ISO view the menu bar acts on (<see cref="RawISOEditionMain"/>).</summary>
        public RawISOEditionMainView View
        {
            get { return RawISOEditionMain; }
            set { RawISOEditionMain = value; }
        }
    }
}

namespace Obnotec.TISIS.Views.SubProgramEditorView
{
    public partial class SubProgramEditionMenuBar
    {
        /// <summary>The sub-program document the menu bar edits (<see cref="Document"/>).</summary>
        public SubProgramEditorDocument Edition
        {
            get { return Document; }
            set { Document = value; }
        }

        /// <summary>The sub-program view the menu bar acts on (<see cref="SubProgramEditionMain"/>).</summary>
        public SubProgramEditionMainView View
        {
            get { return SubProgramEditionMain; }
            set { SubProgramEditionMain = value; }
        }
    }
}

namespace Obnotec.TISIS.Views.EditionView
{
    public partial class OperationLibraryFlyout
    {
        /// <summary>The document the flyout belongs to (<see cref="Document"/>).</summary>
        public ProgramDocumentBase Owner
        {
            get { return Document; }
            set { Document = value; }
        }
    }

    public partial class ISOLightHelpFlyout
    {
        /// <summary>The document the flyout belongs to (<see cref="Document"/>).</summary>
        public ProgramDocumentBase Owner
        {
            get { return Document; }
            set { Document = value; }
        }
    }
}

namespace Obnotec.TISIS.Views.PartVariableView
{
    public partial class PartVariableMenuBarLight
    {
        /// <summary>The part-variable view the menu bar acts on (<see cref="PartVariableMainView"/>).</summary>
        public PartVariableMainView MainView
        {
            get { return PartVariableMainView; }
            set { PartVariableMainView = value; }
        }
    }
}
