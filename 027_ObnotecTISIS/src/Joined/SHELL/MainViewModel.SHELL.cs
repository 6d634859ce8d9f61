// Names the main view model's own parts and the ribbon use for its declared members.
using Obnotec.TISIS.Right;
namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>
        /// The user folder before anyone logs on (as the settings manager's "Default" configuration
        /// folder); the start replaces it with the logged-on user's folder.
        /// </summary>
        public const string DEFAULT_USER_FOLDER = "Default";

        /// <summary>Subscribers of RequestFullHelp (raised by ShowFullHelp).</summary>
        private System.EventHandler<Help.HelpRequestEventArgs> helpRequestHandler;

        /// <summary>Subscribers of RequestAboutDialog (raised by ShowAboutDialog).</summary>
        private System.EventHandler aboutDialogHandler;

        /// <summary>Subscribers of RequestSettingsDialog (raised by ShowSettingsDialog).</summary>
        private System.EventHandler loadedHandler;

        /// <summary>
        /// Ctrl+N of the main window: the new-part dialog, then a document from the chosen
        /// template (the declared Create). Needs the File_Create option, as opening needs File_Open.
        /// </summary>
        public void ShowNewProgramDialog()
        {
            if (!UserRightsManager.Instance.HasRightForApplicationOption(Right.EnumApplicationOption.File_Create))
            {
                return;
            }

            var dlg = new Controls.NewPartAssistant.NewPartWindow(this);
            dlg.Owner = System.Windows.Application.Current.MainWindow;
            if (dlg.ShowDialog() == true && dlg.SelectedTemplate != null)
            {
                Create(dlg.SelectedTemplate);
            }
        }

        /// <summary>The file ribbon's Open: the open dialog (ShowOpenProgramDialog, which checks the File_Open option).</summary>
        public void OpenFile()
        {
            ShowOpenProgramDialog();
        }

        private Services.RSSFeed.Feed m_FeedNews;
        private Services.RSSFeed.Feed m_FeedTips;

        /// <summary>The news feed in the user's language (RefreshFeedsLanguages).</summary>
        public Services.RSSFeed.Feed FeedNews
        {
            get { return m_FeedNews; }
            set
            {
                m_FeedNews = value;
                OnPropertyChanged(nameof(FeedNews));
            }
        }

        /// <summary>The tips feed in the user's language (RefreshFeedsLanguages).</summary>
        public Services.RSSFeed.Feed FeedTips
        {
            get { return m_FeedTips; }
            set
            {
                m_FeedTips = value;
                OnPropertyChanged(nameof(FeedTips));
            }
        }

        /// <summary>The product key of the licence in use (empty without a valid licence).</summary>
        public static string SerialNumber
        {
            get { return License.LicenseManager.IsLicenseValid ? License.LicenseManager.ProductKey : string.Empty; }
        }

        protected void NotifyPropertyChanged(string _PropertyName)
        {
            OnPropertyChanged(_PropertyName);
        }
    }
}
