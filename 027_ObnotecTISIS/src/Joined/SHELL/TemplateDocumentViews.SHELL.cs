// Creating a document from a template (MainViewModel.Create, CreateDocumentFromTemplate): the document joins
// the open documents (AddDocument); a new view of the document (NewDocumentView); whether the view's tab shows
// a close button (CloseView, a view state).
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>The document joins the open documents (once).</summary>
        public void AddDocument(DocumentBase _Document)
        {
            OnDocumentOpened(_Document);
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>A new view of the document.</summary>
        public Views.DocumentView.DocumentView NewDocumentView
        {
            get { return new Views.DocumentView.DocumentView(this); }
        }
    }

    public partial class RawISOEditorDocument
    {
        /// <summary>A new view of the document.</summary>
        public Views.DocumentView.RawISOEditor.RawISOEditorDocumentView NewDocumentView
        {
            get { return new Views.DocumentView.RawISOEditor.RawISOEditorDocumentView(this); }
        }
    }
}

namespace Obnotec.TISIS.Views.DocumentView
{
    public partial class DocumentView
    {
        /// <summary>Whether the view's tab shows a close button.</summary>
        public bool CloseView { get; set; }
    }
}

namespace Obnotec.TISIS.Views.DocumentView.RawISOEditor
{
    public partial class RawISOEditorDocumentView
    {
        /// <summary>Whether the view's tab shows a close button.</summary>
        public bool CloseView { get; set; }
    }
}

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>Fills the new document from the template (CreateFromTemplate).</summary>
        public bool InitializeFrom(Obnotec.DNCLib.Part.Data.PartTemplate _Template)
        {
            return CreateFromTemplate(_Template);
        }
    }

    public partial class RawISOEditorDocument
    {
        /// <summary>Fills the new document from the template (CreateFromTemplate).</summary>
        public bool InitializeFrom(Obnotec.DNCLib.Part.Data.PartTemplate _Template)
        {
            return CreateFromTemplate(_Template);
        }
    }
}

namespace Obnotec.TISIS
{
    /// <summary>The kind of document a template creates.</summary>
    public enum PartTemplateTypes
    {
        ProgramTemplate,
        RAWISOeditorTemplate
    }

    public static class PartTemplateDocumentTypeExtensions
    {
        extension(Obnotec.DNCLib.Part.Data.PartTemplate _Template)
        {
            /// <summary>The kind of document the template creates: a raw ISO editor for the raw ISO machine type.</summary>
            public PartTemplateTypes TemplateDocumentType
            {
                get { return _Template.MachineType == Obnotec.DNCLib.EnumMachineType.RawISO ? PartTemplateTypes.RAWISOeditorTemplate : PartTemplateTypes.ProgramTemplate; }
            }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public partial class PTODocument
    {
        /// <summary>A new view of the document.</summary>
        public Views.DocumentView.DocumentView CreateView()
        {
            return new Views.DocumentView.DocumentView(this);
        }
    }
}

namespace Obnotec.TISIS.Views.DocumentView
{
    public partial class DocumentView
    {
        /// <summary>Whether the document is shown read-only (a view state).</summary>
        public bool IsReadOnly { get; set; }
    }
}
