// The selection handler IsSelected calls.
namespace Obnotec.TISIS.Views.DocumentView.RawISOEditor
{
	public partial class RawISOEditorDocumentView
	{
		/// <summary>A selected view shows its sub-views expanded in the main window's list.</summary>
		private void OnSelectedChanged(bool _IsSelected)
		{
			if (_IsSelected)
				IsChildExpanded = true;
		}
	}
}
