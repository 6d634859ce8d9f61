// The selection handler IsSelected calls.
namespace Obnotec.TISIS.Views.DocumentView.Article
{
    public partial class CatalogDocumentView
    {
        /// <summary>A selected view shows its sub-views expanded in the main window's list.</summary>
        private void UpdateAgregatedViewState(bool _IsSelected)
        {
            if (_IsSelected)
                IsChildExpanded = true;
        }
    }
}
