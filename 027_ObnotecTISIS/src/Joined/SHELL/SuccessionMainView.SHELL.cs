// The succession ribbon tab arranges the drawing of the succession view
// (SuccessionMainView.DrawingViewModel.Arrange): the drawing is the view's succession graph
// control, whose arrangement is its RefreshDiagram (resize to the items, route the links, arrange).
using Obnotec.TISIS.Controls.SuccessionEditor;

namespace Obnotec.TISIS.Views.SuccessionView
{
    public partial class SuccessionMainView
    {
        /// <summary>The drawing of the view: its succession graph control.</summary>
        public SuccessionGraphControl DrawingViewModel
        {
            get { return SuccessionGraphControl; }
        }
    }
}

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    public partial class SuccessionGraphControl
    {
        /// <summary>Arranges the graph again; with <paramref name="_AutoLayout"/> the automatic layout stays on afterwards.</summary>
        public void Arrange(bool _AutoLayout)
        {
            isAutoLayoutEnabled = _AutoLayout;
            RefreshDiagram();
        }
    }
}
