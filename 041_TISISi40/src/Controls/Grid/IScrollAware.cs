/*
 * Exposes a settable visible Rect and the owning ScrollViewer.
 */
using System.Windows;
using System.Windows.Controls;

namespace TISIS.i40.Controls.Grid
{
    public interface IScrollAware
    {
        Rect VisibleRect { get; set; }

        ScrollViewer ScrollOwner { get; set; }
    }
}
