/*
 * Settings page for common editor options whose behaviour lives entirely in its XAML; the
 * code-behind only builds that markup into the control.
 */
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Settings.Applications;
using Obnotec.TISIS.Settings.Controls;

namespace Obnotec.TISIS.Settings.Views.Edition
{
    /// <summary>
    /// Interaction logic for CommonEditorEditionSettingsView.xaml
    /// </summary>
    public partial class CommonEditorEditionSettingsView : SettingsControl
    {
        public CommonEditorEditionSettingsView()
        {
            InitializeComponent();
        }
    }
}
