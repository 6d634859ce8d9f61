// The IView members the SDF view lacked, as the other document views give them.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Obnotec.TISIS.Views.SDFView
{
    public partial class SDFMainView
    {
        /// <summary>The view has no context control.</summary>
        public UserControl ViewControlContext
        {
            get { return null; }
        }

        /// <summary>A copy of the application's accent brush (Accent4) for the selected main-menu entry.</summary>
        public Brush MainMenuSelectedColor
        {
            get { return new SolidColorBrush((Application.Current.Resources["MahApps.Brushes.Accent4"] as SolidColorBrush).Color); }
        }

        /// <summary>A copy of the application's accent brush (Accent3) for the main-menu entry.</summary>
        public Brush MainMenuColor
        {
            get { return new SolidColorBrush((Application.Current.Resources["MahApps.Brushes.Accent3"] as SolidColorBrush).Color); }
        }

        /// <summary>The view has no light layout.</summary>
        public bool IsLiteView
        {
            get { return false; }
        }
    }
}
