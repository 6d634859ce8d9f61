/*
 * Code-behind for a settings view based on SettingsControl; the constructor only loads the
 * XAML-defined content, and no other logic lives here.
 */
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Settings.Controls;

namespace Obnotec.TISIS.Settings.Views.General
{
    /// <summary>
    /// CommonBackupGeneralSettingsView.xaml 
    /// </summary>
    public partial class CommonBackupGeneralSettingsView : SettingsControl
    {
        public CommonBackupGeneralSettingsView()
        {
            InitializeComponent();
        }
    }
}
