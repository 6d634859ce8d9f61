/*
 * Acts as the main window's view model, building its own collections and managers in the
 * constructor and reacting to three outside events. A network change refreshes each machine
 * monitor's configuration file name. A language change updates CurrentLanguage and picks the RSS
 * news and tips feeds for the new language. A license change re-applies user application options
 * and raises a change notification. InitMachines makes sure the package's machines folder exists
 * and then creates a single machine with a fixed subtype, template and post processor.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows;
using System.Linq;
using System.IO;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ManufacturingDatabase;
using Obnotec.TISIS.Services;
using Obnotec.TISIS.Settings;
using Obnotec.TISIS.Localization;
using TISIS.NewTiles;
using Obnotec.TISIS.Controls;
using Obnotec.TISIS.Pilot.Propeller.Data.FileExchange;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Printing;
using System.Windows.Shapes;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Pilot.Propeller;
using Obnotec.DNCLib;
using Obnotec.TISIS.Pilot;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Service;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.CAM.Bridge.Proxy;
using TISIS.MachineBackend.Common.Enums;
using TISIS.Help.Client;
using Obnotec.TISIS.Pilot.Monitoring;
using Obnotec.TISIS.Help;
using Obnotec.TISIS.Services.SolroTro;
using Obnotec.TISIS.UpdateManager;
using Obnotec.TISIS.CAM.Bridge.Model.Resource;
using Obnotec.TISIS.Pilot.Propeller.Data.ManualProgramming;
using Obnotec.TISIS.Services.RSSFeed;
using Obnotec.TISIS.Manufacturing.Data;
using Obnotec.TISIS.Manufacturing;
using static Obnotec.TISIS.Localization.Resource;
using Obnotec.TISIS.Office.Data;
using Obnotec.TISIS.Settings.Configuration;
using Obnotec.TISIS.CAM.Bridge.License;
using Obnotec.TISIS.Controls.SupportManagement;
using Obnotec.TISIS.Package.Model;
using Obnotec.TISIS.Pilot.JobsCommunication;
using Obnotec.TISIS.MachineBackend;
using Obnotec.TISIS.UpdateManager.Client;
using Obnotec.TISIS.Library;
using Obnotec.TISIS.Library.Model;
using Obnotec.TISIS.Notifications;
using Obnotec.TISIS.Services.Focas;
using Obnotec.TISIS.Services.Focas.Data;
using Obnotec.TISIS.MRU;
using Obnotec.TISIS.Utils;

namespace Obnotec.TISIS
{
    /// <summary>
    /// Class containing the data of the <see cref="MainWindow"/> ViewModel. Implement <see cref="INotifyPropertyChanged"/>
    /// </summary>
    public partial class MainViewModel : INotifyPropertyChanged, IDisposable, IMachineManager, IThreadingManager
    {

        #region Member(s)

        protected ObservableCollection<IView> m_Views;
        protected ObservableCollection<IService> m_Services;
        /// <summary>
        /// Machine monitors that OnMonitorPropertyChanged walks when the network connection
        /// identifier changes.
        /// </summary>
        protected ObservableCollection<TRIMachine> m_MachineMonitors;
        protected ObservableCollection<Document.DocumentBase> m_Documents;
        protected MastercamSwissLicensesInfo m_MastercamSwissLicensesInfo;
        protected bool m_MastercamSwissLicensesChecked = false;

        protected TRIMachine m_LastSelectedMachineMonitor = null;

        protected IView m_SelectedView;
        protected IView m_SelectedRootView;

        protected Settings.Configuration.Settings m_Settings;
        protected ObservableCollection<Settings.Configuration.Settings> m_SettingsTemplates;

        protected MRUStore m_MruStore;
        protected ObservableDictionary<string, ObservableCollection<SupportPackage>> m_MachineToolSupports;
        protected Feed m_NewsFeed;
        protected Feed m_TipsFeed;
        protected NotificationManager m_NotificationManager;
        protected SupportsSettingsFile m_SupportsSettingsFile;
        protected HelpManager m_HelpManager;
        protected LibraryManager m_LibraryManager;

        protected TRIMachine m_LocalMachineMonitor;
        protected NCController m_LocalNCController;
        protected WaitScreenInfo m_WaitScreenInfo;

        private Obnotec.TISIS.Pilot.MachineInformations machineInformations;
        private bool isInitialized;
        private IView activeView;
        private NetworkManager networkManager;
        private Localization.Data.Language languageValue;
        private TISISHelpClient helpClient;
        private List<global::TISIS.TspkManager.ArticlePhysicalSupportFile> physicalSupportFiles;
        /// <summary>
        /// Because this field is static, every MainViewModel constructor call replaces the one
        /// dictionary shared by all instances.
        /// </summary>
        private static Dictionary<int, byte[]> binaryCache;
        private Dictionary<int, List<Tuple<int, string>>> messageLists;
        #endregion

        #region Properties
        /// <summary>
        /// The current language in TISIS
        /// </summary>
        public Localization.Data.Language CurrentLanguage
        {
            // The setter raises PropertyChanged on every assignment, even when the new language
            // equals the stored one.
            set
            {
                languageValue = value;

                OnPropertyChanged(nameof(CurrentLanguage));
            }
            get { return languageValue; }
        }
        #endregion

        #region Constructor(s)
        /// <summary>
        /// Subscribes to the static LicenseManager.LicenseOptionsChanged and
        /// LocalizationManager.LanguageChanged events, so those events keep a reference to this
        /// instance for as long as the handlers stay attached.
        /// </summary>
        public MainViewModel()
        {
            this.NetworkManager = new NetworkManager();
            // The handler filters on one property name, so other NetworkManager notifications are
            // ignored.
            this.NetworkManager.PropertyChanged += OnMonitorPropertyChanged;
            MachineInformations = new MachineInformations();

            m_Views = new ObservableCollection<IView>();
            Services = new ObservableCollection<IService>();
            m_MachineMonitors = new ObservableCollection<TRIMachine>();
            m_Documents = new ObservableCollection<DocumentBase>();
            m_MachineToolSupports = new ObservableDictionary<string, ObservableCollection<SupportPackage>>();
            binaryCache = new Dictionary<int, byte[]>();
            this.NotificationManager = new NotificationManager();
            m_HelpManager = new HelpManager();
            this.LibraryManager = new LibraryManager(this);
            // Starts uninitialized; the constructor itself does not create machines or load
            // settings.
            this.isInitialized = false;
            this.WaitScreenInfo = new WaitScreenInfo();

            LicenseManager.LicenseOptionsChanged += ApplyLicenseOptions;
            LocalizationManager.LanguageChanged += OnLanguageChanged;
            // Sets a flag on a process-wide singleton, so it affects every user of
            // LocalMachineConfiguration and not just this view model.
            LocalMachineConfiguration.Instance.LoginToLocalMachine = false;
        }

        #endregion
        /// <summary>
        /// Joins the package machine folder for the current machine package name with "Machines",
        /// creates that folder if it is missing, and then calls CreateMachine once with fixed enum
        /// values. Because the method is virtual, a derived view model can replace this setup.
        /// </summary>
        public virtual void InitMachines()
        {
            var l_MachinesFolder = System.IO.Path.Combine(SystemPath.GetPackageMachineFolder(MachineToolsPackageService.Instance.MachinePackageName), "Machines");

            if (!Directory.Exists(l_MachinesFolder))
            {
                DirectoryInfo l_MachinesDirectory = Directory.CreateDirectory(l_MachinesFolder);
            }

            CreateMachine(l_MachinesFolder, EnumMachineSubtype.FL_2T_2BF_135BMX3C_SUB_7, EnumMachineTemplates.n_MACHINE_CFLNZ26_2T_2BF_BL_FLEX_3C_SUB_7, EnumPostProcessor.VBMManager);
        }
        #region Event Handler

        /// <summary>
        /// Event handler raised when a <see cref="NetworkManager"/> <see cref="PropertyChangedEventArgs"/> is raised by <paramref name="sender"/> object
        /// </summary>
        /// <param name="sender">The object who raise the <see cref="System.ComponentModel.PropertyChangedEventHandler"/></param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs."/></param>
        private void OnMonitorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Acts only when ConnectionIdentifierInUse changes and the manager reports a
            // connection; a change while disconnected leaves the file names as they were.
            if (String.Equals(e.PropertyName, nameof(this.NetworkManager.ConnectionIdentifierInUse)))
            {
                if (this.NetworkManager.IsConnected)
                {
                    foreach (var Machine in this.MachineMonitors)
                    {
                        // Every monitor in MachineMonitors is refreshed, in collection order.
                        Machine.UpdateConfigurationFileName();
                    }
                }
            }
        }
        #endregion

        public Obnotec.TISIS.Database.MachineDatabase.MachineContainer MachineContainer
        {
            get
            {
                // Reads through the static MachineInformations.Instance rather than the
                // MachineInformations property set in the constructor.
                return Obnotec.TISIS.Pilot.MachineInformations.Instance.MachineContainer;
            }
        }

        private void OnLanguageChanged(object sender, EventArgs e)
        {
            // The property is updated before the feeds are refreshed, so CurrentLanguage listeners
            // are notified first.
            this.CurrentLanguage = LocalizationManager.Instance.CurrentLanguage;
            this.RefreshFeedsLanguages();
        }

        /// <summary>
        /// Finds the first RSSFeedService among Services and assigns both FeedNews and FeedTips
        /// from its feeds, using the current culture's two-letter code. Example: culture "de-CH"
        /// gives "de", so both properties get the first feed whose RsslanguageAssociation equals
        /// "de" in any casing. Codes other than fr, de and it, such as "es", fall back to "en". If
        /// no RSS service is registered, the feeds keep their earlier values. If no feed matches,
        /// FirstOrDefault sets both to null.
        /// </summary>
        public void RefreshFeedsLanguages()
        {
            var l_CurrentLanguage = LocalizationManager.Instance.CurrentLanguage;
            var l_RssService = this.Services.OfType<RSSFeedService>().FirstOrDefault();
            if (l_RssService != null)
            {
                // String.Equals here is an ordinal, case-sensitive comparison, whereas the feed
                // metadata match below uses String.Compare with ignoreCase set to true.
                if (String.Equals(l_CurrentLanguage.Culture.TwoLetterISOLanguageName, "fr"))
                {
                    // News and tips use the same predicate, so both properties receive the same
                    // feed object.
                    this.FeedNews = l_RssService.Feeds.FirstOrDefault(o => String.Compare(o.Metadata.RsslanguageAssociation, "fr", true) == 0);
                    this.FeedTips = l_RssService.Feeds.FirstOrDefault(o => String.Compare(o.Metadata.RsslanguageAssociation, "fr", true) == 0);
                }
                else if (String.Equals(l_CurrentLanguage.Culture.TwoLetterISOLanguageName, "de"))
                {
                    this.FeedNews = l_RssService.Feeds.FirstOrDefault(o => String.Compare(o.Metadata.RsslanguageAssociation, "de", true) == 0);
                    this.FeedTips = l_RssService.Feeds.FirstOrDefault(o => String.Compare(o.Metadata.RsslanguageAssociation, "de", true) == 0);
                }
                else if (String.Equals(l_CurrentLanguage.Culture.TwoLetterISOLanguageName, "it"))
                {
                    this.FeedNews = l_RssService.Feeds.FirstOrDefault(o => String.Compare(o.Metadata.RsslanguageAssociation, "it", true) == 0);
                    this.FeedTips = l_RssService.Feeds.FirstOrDefault(o => String.Compare(o.Metadata.RsslanguageAssociation, "it", true) == 0);
                }
                else
                {
                    this.FeedNews = l_RssService.Feeds.FirstOrDefault(o => String.Compare(o.Metadata.RsslanguageAssociation, "en", true) == 0);
                    this.FeedTips = l_RssService.Feeds.FirstOrDefault(o => String.Compare(o.Metadata.RsslanguageAssociation, "en", true) == 0);
                }
            }
        }

        /// <summary>
        /// Recomputes three application options for the current user whenever the license options
        /// change. License management depends on the EN_MMMMW license option, product key
        /// management depends on import-and-activation rights, and secure mode depends on whether
        /// the user may disable it.
        /// </summary>
        private void ApplyLicenseOptions(object sender, EventArgs e)
        {
            UserSecurityManager.SetApplicationOptionEnabled(UserSecurityManager.Instance.User, EnumApplicationOption.EN_LICENSE_MANAGE, LicenseManager.Instance.IsLicenseManageAllowed(EnumLicenseOptions.EN_MMMMW));
            UserSecurityManager.SetApplicationOptionEnabled(UserSecurityManager.Instance.User, EnumApplicationOption.EN_PRODUCT_KEY_MANAGE, LicenseManager.Instance.IsLicenseManageAllowed(EnumProductKeyOptions.EN_PRODUCTKEY_IMPORTANDACTIVATION));
            UserSecurityManager.SetApplicationOptionEnabled(UserSecurityManager.Instance.User, EnumApplicationOption.EN_SECURE_MODE, UserSecurityManager.IsUserAllowedToDisableSecureMode());
            // Raises a notification for CurrentLanguage even though the language has not changed,
            // so anything bound to that property reads it again after a license change.
            OnPropertyChanged(nameof(CurrentLanguage));
        }
    }
}
