// The settings views reach the object they edit (e.g. the user rights manager) as SettingsManager:
// the view's data context, as the role management view reads it.
namespace Obnotec.TISIS.Settings.Controls
{
    public partial class SettingsControl
    {
        protected object SettingsManager
        {
            get { return DataContext; }
        }
    }
}
