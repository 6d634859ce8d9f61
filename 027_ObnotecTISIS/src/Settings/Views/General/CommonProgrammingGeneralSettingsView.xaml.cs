/*
 * Code-behind for a settings view based on SettingsControl; its constructor only calls
 * InitializeComponent to build the XAML-defined content, adding no other logic.
 */
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Globals;
using Obnotec.TISIS.Settings.Controls;

namespace Obnotec.TISIS.Settings.Views.General
{
    /// <summary>
    /// CommonProgrammingGeneralSettingsView.xaml 
    /// </summary>
    public partial class CommonProgrammingGeneralSettingsView : SettingsControl
    {
        public CommonProgrammingGeneralSettingsView()
        {
            InitializeComponent();
        }
    }
}
