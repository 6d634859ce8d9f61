// The colour editor settings page reads its data context as the main view model (its settings and
// change notifications).
namespace Obnotec.TISIS.Settings.Views.Edition.Editor
{
    public partial class CommonColorEditorEditionSettingsView
    {
        /// <summary>The page's data context, the main view model.</summary>
        public new MainViewModel DataContext
        {
            get { return (MainViewModel)base.DataContext; }
            set { base.DataContext = value; }
        }
    }
}
