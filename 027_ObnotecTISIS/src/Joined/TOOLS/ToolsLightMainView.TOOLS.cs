using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Obnotec.TISIS.Views.Tools.Light
{
    /// <summary>
    /// Members of IView the light tools view lacks, as its copy ToolsLiteMainView declares them:
    /// the menu colours from the application resources, a lite view without a context control.
    /// </summary>
    public partial class ToolsLightMainView
    {
        public Brush MainMenuSelectedColor => new SolidColorBrush((Application.Current.Resources["MenuSelectedBackgroundColor"] as SolidColorBrush).Color);

        public Brush MainMenuColor => new SolidColorBrush((Application.Current.Resources["MenuBackgroundColor"] as SolidColorBrush).Color);

        public bool IsLiteView => true;

        public UserControl ViewControlContext => null;
    }
}
