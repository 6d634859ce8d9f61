/*
 * Code-behind for a settings view based on SettingsControl; construction just loads the
 * XAML-defined layout through InitializeComponent, with no further behavior in code.
 */
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Settings.Controls;
using Obnotec.TISIS.Settings.ViewModel;

namespace Obnotec.TISIS.Settings.Views.General
{
    /// <summary>
    /// CommonLanguagesGeneralSettingsView.xaml 
    /// </summary>
    public partial class CommonLanguagesGeneralSettingsView : SettingsControl
    {
        public CommonLanguagesGeneralSettingsView()
        {
            InitializeComponent();
        }
    }
}
