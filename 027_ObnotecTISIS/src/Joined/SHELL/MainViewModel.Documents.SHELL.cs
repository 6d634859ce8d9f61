// The opening of documents (OpenPTOProgram, OpenProgram, sub-programs ...): an opened document joins
// the open documents; an opened or already open view is brought to the front.
namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>A document was read: it joins the open documents (once).</summary>
        protected void OnDocumentOpened(Document.DocumentBase _Document)
        {
            if (!Documents.Contains(_Document))
            {
                Documents.Add(_Document);
            }
        }

        /// <summary>A view was opened, or an open file asked again: it becomes the front view.</summary>
        protected void OnDocumentOpened(IView _View)
        {
            SelectedView = _View;
        }

        /// <summary>Brings a document view to the front.</summary>
        protected void OnShowDocument(IView _View)
        {
            SelectedView = _View;
        }
    }
}
