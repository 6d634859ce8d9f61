namespace Obnotec.TISIS
{
    /// <summary>
    /// Views whose model changed underneath them (undo/redo in the lite tools view) ask the main view
    /// model to show them again: the view is initialized anew with this view model and shown, and
    /// the selection states are refreshed.
    /// </summary>
    public partial class MainViewModel
    {
        public void RefreshView(IView _View)
        {
            if (_View == null)
            {
                return;
            }
            _View.Initialize(this);
            _View.Show();
            RefreshSelectedStates(Views);
        }
    }
}
