/*
 * Settings view for common user rights: it loads its XAML and then merges the shared theme through
 * SettingsControl.Theme.
 */
using Obnotec.TISIS.Settings.Controls;
namespace Obnotec.TISIS.Settings.Views.UserRights
{
    /// <summary>
    /// Interaction logic for CommonUserRightsSettingsView.xaml
    /// </summary>
    public partial class CommonUserRightsSettingsView : SettingsControl
    {
        public CommonUserRightsSettingsView()
        {
            InitializeComponent();

            this.Theme = Resource.THEME;
        }
    }
}
