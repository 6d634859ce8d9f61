// What the part info ribbon tab calls.
// - The document's active view (the active view of its main view model), taken as the view the
//   button is meant for (ConvertTo<T>: a cast, which fails when another view is active).
// - Views.PartInfoView.PartInfoView: the part info view as the tab names it; the main view model
//   names the same view PartInfoView (global alias of PartInfoMainView), so it is the interface
//   PartInfoMainView implements, with its dynamic control profile manager. What the profile
//   manager's edit-input dialog shows is not given by the program: throwing stand-in.
// - DataManiPuDocument / MachinePtoPtoMachinePartVariable: the document and part kinds whose part
//   constants can be imported: the PTO document (the one document that shows the part variable
//   view, DocumentView) with its part file (050, whose PartVariables hold the machine constants).
//   The tree view's content view is its selected content; the constants control's import dialog
//   (file layout not given by the program) is a throwing stand-in.
using System;
using Obnotec.TISIS.Common.Controls.TreeViewControl;

namespace Obnotec.TISIS.Document
{
    public partial class ProgramDocumentBase
    {
        /// <summary>The active view of the document's main view model; null without one.</summary>
        public IView ActiveView
        {
            get { return MainViewModel == null ? null : MainViewModel.ActiveView; }
        }
    }
}

namespace Obnotec.TISIS.Controls.Ribbon
{
    internal static class ViewConversion
    {
        extension(object _View)
        {
            /// <summary>The view as <typeparamref name="T"/> (a cast: another kind of view throws).</summary>
            public T ConvertTo<T>()
            {
                return (T)_View;
            }
        }

        extension(TreeViewControl _TreeView)
        {
            /// <summary>The view shown for the selected item (SelectedContent).</summary>
            public object ContentView
            {
                get { return _TreeView.SelectedContent; }
            }
        }
    }
}

namespace Obnotec.TISIS
{
    /// <summary>A document whose part holds machine part constants that can be imported.</summary>
    public interface DataManiPuDocument
    {
        Obnotec.DNCLib.Part.Data.PartFile Part { get; }

        IView ActiveView { get; }
    }
}

namespace Obnotec.TISIS.Document
{
    /// <summary>The PTO document: its part file (<see cref="ProgramDocumentBase.Part"/>) and active view.</summary>
    public partial class PTODocument : DataManiPuDocument
    {
    }
}

namespace Obnotec.TISIS.Views.PartInfoView
{
    /// <summary>The part info view as the ribbon names it (implemented by <see cref="PartInfoMainView"/>).</summary>
    public interface PartInfoView
    {
        DynamicControlProfileManager DynamicControlProfileManager { get; }
    }

    /// <summary>The profile of the dynamic input controls of the part info view.</summary>
    public sealed class DynamicControlProfileManager
    {
        /// <summary>Shows the dialog that edits the input controls (not given by the program).</summary>
        public void ShowEditInputDialog(bool _Option)
        {
            throw new NotSupportedException("DynamicControlProfileManager.ShowEditInputDialog: the dialog is not given by the program.");
        }
    }

    public partial class PartInfoMainView : PartInfoView
    {
        private readonly DynamicControlProfileManager m_DynamicControlProfileManager = new DynamicControlProfileManager();

        public DynamicControlProfileManager DynamicControlProfileManager
        {
            get { return m_DynamicControlProfileManager; }
        }
    }
}

namespace Obnotec.TISIS.Controls.PartVariable.MachinePartConstant
{
    public partial class MachinePartConstantControl
    {
        /// <summary>Imports the constants from a file (its layout is not given by the program).</summary>
        public void ShowImportDialog()
        {
            throw new NotSupportedException("MachinePartConstantControl.ShowImportDialog: the import file layout is not given by the program.");
        }
    }
}
