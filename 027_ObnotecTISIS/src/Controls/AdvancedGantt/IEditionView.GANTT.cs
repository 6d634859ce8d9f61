using ISOTextEditor;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    // Other names under which the Gantt controls reach the edition view's editors and document.
    public partial interface IEditionView
    {
        /// <summary>
        /// The editor list of the view: its program editors (Editors) and the selected text editor.
        /// </summary>
        ISOProgramEditor EditorList => ISOProgramEditor;

        ProgramDocumentBase ProgramDocument => Document;

        ProgramDocumentBase ProgramDocumentBase => Document;
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    // The step width converter reaches the view's editors through its kernel.
    public partial interface IEditionView
    {
        /// <summary>The view's core as the converters read it: the view itself.</summary>
        IEditionView Kernel => this;

        /// <summary>The view's multi-channel editor (<see cref="ISOProgramEditor"/>).</summary>
        ISOProgramEditor Program => ISOProgramEditor;
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    using Obnotec.TISIS.Library.Data;

    // The operation popup stores an operation in the view's library through these names.
    public partial interface IEditionView
    {
        /// <summary>The library elements the view shows: the library with its selected group.</summary>
        GanttOpenElements OpenElements => new GanttOpenElements(this);

        /// <summary>Whether the library panel is open, so that an element just added is shown (<see cref="IsLibraryOpen"/>).</summary>
        bool ScrollToOpenElements
        {
            get { return IsLibraryOpen; }
            set { IsLibraryOpen = value; }
        }
    }

    /// <summary>
    /// The library elements of an edition view: new elements are prepared for the selected group,
    /// added to the library and, when the library panel is open, selected.
    /// </summary>
    public sealed class GanttOpenElements
    {
        private readonly IEditionView m_View;

        public GanttOpenElements(IEditionView _View)
        {
            m_View = _View;
        }

        /// <summary>Prepares the element for the selected library group (<see cref="Obnotec.TISIS.Controls.Library.LibraryItemGroup{T}.InitializeForGroup"/>).</summary>
        public void InitElement(LibraryItem _Item)
        {
            m_View.SelectedLibraryGroup?.InitializeForGroup(_Item);
        }

        /// <summary>Adds the element to the library and selects it when the library panel is open.</summary>
        public void Add(LibraryItem _Item)
        {
            m_View.Library.AddItem(_Item);
            if (m_View.IsLibraryOpen && m_View.SelectedLibraryGroup != null)
            {
                m_View.SelectedLibraryGroup.SelectedItem = _Item;
            }
        }
    }
}
