// The document view's tab colour follows its selection, and its commands check the
// application options (RightManager) before they run. Nothing here grants more.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS.Views.DocumentView
{
    /// <summary>Colours of the application's views.</summary>
    internal static class ApplicationColorSettings
    {
        /// <summary>A selected view takes the system highlight as background; an unselected one none.</summary>
        public static void ModifyStyleBackgroundColorBrush(System.Windows.Controls.Control _View, bool _IsSelected)
        {
            if (_View != null)
                _View.Background = _IsSelected ? SystemColors.HighlightBrush : Brushes.Transparent;
        }
    }

    /// <summary>The application options the views check.</summary>
    internal sealed class ApplicationViewSettings
    {
        public static readonly ApplicationViewSettings Instance = new ApplicationViewSettings();

        private ApplicationViewSettings()
        {
        }

        /// <summary>Whether the application option is granted (<see cref="RightManager.GetApplicationOption"/>).</summary>
        public bool CheckIfHasOption(EnumApplicationOption _Option)
        {
            return RightManager.GetApplicationOption(_Option);
        }
    }
}
