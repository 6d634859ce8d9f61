// The close and selection handlers the view's shortcuts and IsSelected call.
namespace Obnotec.TISIS.Views.DocumentView.Zone
{
    public partial class ZoneCatalogView
    {
        /// <summary>Closes the view through <see cref="Close"/> (asks to save a modified catalog).</summary>
        private void View_Close()
        {
            Close();
        }

        /// <summary>A selected view shows its sub-views expanded in the main window's list.</summary>
        private void ViewState_IsSelected(bool _IsSelected)
        {
            if (_IsSelected)
                IsChildExpanded = true;
        }
    }
}
