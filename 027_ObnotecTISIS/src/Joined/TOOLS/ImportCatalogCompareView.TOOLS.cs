using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Obnotec.TISIS.Controls.ImportCatalog.Views
{
    /// <summary>
    /// Template part of the generated connector of the compare view (ImportCatalogCompareView.ApplyArticleToolStates lists
    /// IStyleConnector but holds only the component part): the arrow buttons of the article templates
    /// get the handlers the page names, the left-docked one ButtonLeftSelectedItem_OnClick, the
    /// right-docked one ButtonRightSelectedItem_OnClick.
    /// </summary>
    public partial class ImportCatalogCompareView
    {
        void IStyleConnector.Connect(int connectionId, object target)
        {
            Button button = target as Button;
            if (button == null)
            {
                return;
            }
            if (DockPanel.GetDock(button) == Dock.Left)
            {
                button.Click += new RoutedEventHandler(this.ButtonLeftSelectedItem_OnClick);
            }
            else
            {
                button.Click += new RoutedEventHandler(this.ButtonRightSelectedItem_OnClick);
            }
        }
    }
}
