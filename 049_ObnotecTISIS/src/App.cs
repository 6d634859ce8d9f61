/*
 * Starts the WPF application. It installs an assembly resolver and the embedded browser, then
 * parses the command line. If a single existing-file argument is given and another process with
 * the same name is running, it sends the file to that process over a named pipe and exits.
 * Otherwise it fixes a '.' decimal culture and shows a splash window on its own STA thread. It
 * then builds the MainViewModel with its settings, services and views, runs an optional login,
 * shows the main window, starts the services, and hosts its own pipe endpoint for later launches.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Windows;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Threading;
using Obnotec.TISIS.About;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Common.ReleaseNote;
using Obnotec.TISIS.Common.Windows;
using Obnotec.TISIS.Settings.Configuration;
using Obnotec.TISIS.Controls.UserRights.Windows.Login;
using Obnotec.TISIS.Document.DocumentFeatures;
using Obnotec.TISIS.ExternalInterface;
using Obnotec.TISIS.Help;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Monitoring.Extranet;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Services.SolroTro.ProxyFactory;
using Obnotec.TISIS.Services.FileSystemWatcher;
using Obnotec.TISIS.Services.Focas;
using Obnotec.TISIS.ReleaseNote;
using Obnotec.TISIS.Services.Recovery;
using Obnotec.TISIS.Services.RSSFeed;
using Obnotec.TISIS.Services.Update;
using Obnotec.TISIS.Settings;
using Obnotec.TISIS.Splash;
using Obnotec.TISIS.Views.HomeView;
using Obnotec.TISIS.Views.MonitorView;
using Obnotec.TISIS.Views.Pilot.HomeView;
using Obnotec.TISIS.Views.Pilot.SDFView;
using LanbeNor.Client.Controls;
using LanbeNor.Client.Controls.NetWorkFactory;
using LanbeNor.Client.NetWorkFactory;
using CefSharp;
using CefSharp.Wpf;
using Mono.Options;
using Obnotec.TISIS.Common.Utils;
using TISIS.ExtendedOption;
using TISIS.UserRights.Data;
using RenriLor;
using SolroTro.ServiceInterface;
using ITISISInterface = Obnotec.TISIS.ExternalInterface.ITISISInterface;

namespace Obnotec.TISIS
{
  /// <summary>
  /// Représente un point d'entrée pour une application.
  /// </summary>
  public partial class App : Application, INotifyPropertyChanged
  {
    #region Fields

    /// <summary>
    /// Shared by every handler and by OpenFile; all of them dereference it, so they rely on
    /// OnStartup having created it first.
    /// </summary>
    private MainViewModel m_MainViewModel;
    /// <summary>
    /// Created on the splash thread, so all later access goes through its Dispatcher, as
    /// SetSplashProgress and the hide and close calls do.
    /// </summary>
    private SplashWindow m_SplashWindow;
    /// <summary>
    /// Built only after every view has been initialized, and it receives the fullscreen flag from
    /// the command line.
    /// </summary>
    private MainWindow m_MainWindow;
    /// <summary>
    /// Backing field for HelpWindow; null until the first help request and left pointing at the old
    /// window after it closes.
    /// </summary>
    private HelpWindow m_HelpWindow;
    #endregion

    #region Public events

    /// <exclude />
    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

    #region Public methods

    /// <exclude />
    protected override void OnStartup(StartupEventArgs e)
    {
      // Set by the option callbacks registered below; each stays false unless its switch is
      // parsed.
      bool fullScreen = false;
      bool pilotMode = false;
      bool logEnabled = false;

      // Registered before anything else, so assembly loads that fail from here on, including any
      // triggered by InitializeCef, reach Resolver.
      AppDomain.CurrentDomain.AssemblyResolve += Resolver;
      try
      {
        // Any exception is swallowed and startup continues.
        InitializeCef();
      }
      catch
      {
      }

      // Only defines the switches; parsing waits until after the single-instance forwarding check.
      OptionSet optionSet = new OptionSet()
        .Add("fullscreen", "Full screen mode", v => fullScreen = v != null).Add("sdf", "SDF", v => pilotMode = v != null).Add("release_note", "ReleaseNote", v => logEnabled = v != null);
      // Any failure while forwarding is swallowed, and this instance then starts normally and
      // opens the file itself further down.
      try
      {
        //If app already opened file in other instance, forwarding arguments
        if (e.Args.Count() == 1 && File.Exists(e.Args[0]))
        {
          // Any other process with the same name is the target; when several run, the first one
          // returned is used.
          var currentProcess = Process.GetCurrentProcess();
          var correctProc = Process.GetProcessesByName(currentProcess.ProcessName)
            .FirstOrDefault(r => r.Id != currentProcess.Id);
          if (correctProc != null)
          {
            var correctId = correctProc.Id;

            // Must match the address pattern this method publishes at its end, suffixed with the
            // target's process id, or the call cannot connect.
            var factoryAddress = new EndpointAddress(string.Format("net.pipe://localhost/TISIS/_{0}", correctId));
            ITISISInterface proxy =
              new ChannelFactory<ITISISInterface>(new NetNamedPipeBinding(), factoryAddress).CreateChannel();

            // If this call throws, the catch below lets this instance keep starting instead of
            // exiting.
            proxy.OpenFile(e.Args[0]);

            // Ends the process at once, so nothing below runs in the forwarding instance.
            Environment.Exit(0);
          }
        }
      }
      catch (Exception)
      {
      }


      // OptionSet leaves unrecognised arguments, such as a file path, unprocessed rather than
      // rejecting them.
      optionSet.Parse(e.Args);
      try
      {
        //On remplace le besoin de passer en invariant culture pour la conversion string/double par un besoin
        //d'utiliser '.' comme séparateur décimal dans tous les cas
        //on clone le culture info actuel
        //on fixe le séparator à '.' pour tous les nombres
        //on fait ça sinon les conversions de type [010000.0000 -> 10,000.0] peuvent marcher sur certaines machines où CurrentCulture = en-US
        //Mais si l'utilisateur vient de Suisse (CurrentCulture = de-CH), donc le séparateur décimal est une virgule,
        //alors les conversions des chaînes de caractères peuvent péter dans tous les sens.
        CultureInfo cloned = (CultureInfo)CultureInfo.CurrentCulture.Clone();
        // Replaces the whole NumberFormat with an invariant copy, so "10000.5" parses as 10000.5
        // even when the user culture is de-CH; dates and other culture parts stay the user's.
        cloned.NumberFormat = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
        // Emptying the group separators makes 10000.5 format as "10000.5" instead of "10,000.5".
        cloned.NumberFormat.CurrencyGroupSeparator = "";
        cloned.NumberFormat.NumberGroupSeparator = "";
        cloned.NumberFormat.PercentGroupSeparator = "";

        // on fixe notre culture
        CultureInfo.CurrentCulture = cloned;

        // The default thread cultures make threads created later, such as the splash thread below,
        // use the same number format.
        CultureInfo.CurrentUICulture = cloned;
        CultureInfo.DefaultThreadCurrentCulture = cloned;
        CultureInfo.DefaultThreadCurrentUICulture = cloned;

        base.OnStartup(e);

        // The UI thread blocks on this until m_SplashWindow exists, because SetSplashProgress
        // dereferences it soon after.
        var splashCreated = new ManualResetEventSlim(false);
        // ShowDialog runs the splash window's own dispatcher loop on this thread, so it keeps
        // repainting while the UI thread is busy with the blocking initialization below.
        Thread surchageThread = new Thread(() =>
        {
          m_SplashWindow = new SplashWindow();
          splashCreated.Set();
          var triviale = m_SplashWindow.ShowDialog();
        });
        // WPF windows need an STA thread; without this the SplashWindow constructor would throw.
        surchageThread.SetApartmentState(ApartmentState.STA);
        surchageThread.Start();
        splashCreated.Wait();
        var trajectoryViewerInit = TrajectoryViewer.InitializeAsynchronous();


        m_MainViewModel = new MainViewModel();
        m_MainViewModel.InitMachines();
        m_MainViewModel.InitLanguages();

        //Set custom environment
        PathManager.InstanceOf.SetCustomEnvVariables(PathManager.USERFOLDER_VARIABLE,
          MainViewModel.DEFAULT_USER_FOLDER);

        m_MainViewModel.SettingsTemplates = new ObservableCollection<Settings.Configuration.Settings>(SettingsManager.GetAllTemplates());

        //Charge les paramètres utilisateurs.
        m_MainViewModel.Settings = SettingsManager.GetUserSettings(false);
        // GetLanguageFromLCID can return a language other than the one requested; the LCID
        // comparison below detects that case and stores the language actually used.
        LocalizationManager.CurrentLanguage =
          LocalizationManager.GetLanguageFromLCID(m_MainViewModel.Settings.General.LCID);

        if (LocalizationManager.CurrentLanguage.LCID != m_MainViewModel.Settings.General.LCID)
        {
          //Local language is not supported, so select default one
          m_MainViewModel.Settings.General.LCID = LocalizationManager.CurrentLanguage.LCID;
        }

        //Load templates at startup, start splash screen timer as we go
        PTOTemplateManager templateMgr = PTOTemplateManager.InstanceOf(m_MainViewModel);

        // Rights configuration is loaded here, before the login decision further down reads
        // AreUserRightsDefined and AreUserRightsActive.
        var userRightsManager = UserRightsManager.InstanceOf();
        userRightsManager.LoadConfiguration();

        // Splash progress values rise through the method: 10, 22, 29, 35, 50, 60, 65, 70, 75, then
        // 90.
        SetSplashProgress(LocalizationManager.GetLocalizedString("Splash_LoadTools"), 10);
        m_MainViewModel.InitializeToolSupport();

        SetSplashProgress(LocalizationManager.GetLocalizedString("Splash_LoadMRU"), 22);
        m_MainViewModel.MRUStore = Obnotec.TISIS.MRU.MRUManager.LoadMRUStore();

        SetSplashProgress(LocalizationManager.GetLocalizedString("Splash_LoadLibraries"), 29);
        m_MainViewModel.LibraryManager.RefreshLibraryStorages();
        m_MainViewModel.LibraryManager.Initialized = false;


        // FullScreen is cleared here and set to the real command-line value once the main window
        // exists; ShowReleaseNote follows the release_note switch.
        RightManager.ApplicationRights[EnumApplicationOption.FullScreen] = false;
        RightManager.ApplicationRights[EnumApplicationOption.ShowReleaseNote] = logEnabled;
        // The sdf switch can only turn StartInSDF on; without it the right keeps whatever value it
        // already had.
        if (pilotMode)
        {
          RightManager.ApplicationRights[EnumApplicationOption.StartInSDF] = true;
        }


        // The dialog and help handlers are attached before any view or service can raise these
        // requests.
        m_MainViewModel.RequestAboutDialog += m_MainViewModel_RequestAboutDialog;
        m_MainViewModel.RequestSettingsDialog += m_MainViewModel_RequestSettingsDialog;
        m_MainViewModel.RequestFullHelp += m_MainViewModel_RequestFullHelp;
        m_MainViewModel.PropertyChanged += m_MainViewModel_PropertyChanged;

        // Attached to the current settings object only; when Settings is replaced,
        // m_MainViewModel_PropertyChanged attaches the handler to the new General section.
        m_MainViewModel.Settings.General.PropertyChanged += GeneralSettingsOnPropertyChanged;

        //Setup Services
        SetSplashProgress(LocalizationManager.GetLocalizedString("Splash_LoadServices"), 35);
        // Concurrency is a quarter of the logical processors, but at least 1: 16 processors give
        // 4, and 2 processors give Max(0, 1) = 1.
        SolroTroDiscoveryService trDiscoveryServices = new SolroTroDiscoveryService(
          new LimitedConcurrencyLevelTaskScheduler(Math.Max(Environment.ProcessorCount / 4, 1)));
        m_MainViewModel.Services.Add(trDiscoveryServices);

        //Init UpdateNotificationService
        var executingAssembly = Assembly.LoadFile(Process.GetCurrentProcess().MainModule.FileName);
        UpdateNotificationService updateNotificationService = null;

        // In SDF mode no update service is created; it stays null, and the Initialize call near
        // the end is skipped.
        if (!pilotMode)
        {
          updateNotificationService = new UpdateNotificationService(1, executingAssembly.GetName().Version);
          m_MainViewModel.Services.Add(updateNotificationService);
        }


        SetSplashProgress(LocalizationManager.GetLocalizedString("Splash_LoadRSS"), 50);
        RSSFeedService rssFeedService = new RSSFeedService(m_MainViewModel.NetworkManager);
        m_MainViewModel.Services.Add(rssFeedService);

        //File System Watcher need
        SupportSettingWatcherService ledServices = new SupportSettingWatcherService();
        m_MainViewModel.Services.Add(ledServices);

        TspkFileWatcherService tspkServices = new TspkFileWatcherService();
        m_MainViewModel.Services.Add(tspkServices);

        FeatureSettingWatcherService featureSettingWatcherService = new FeatureSettingWatcherService();
        m_MainViewModel.Services.Add(featureSettingWatcherService);

        // Setup RSS Feeds

        Feed feed = new Feed("NewsFRFeed", "ObnotecNews")
          { FeedUri = new Uri(@"https://www.vendor.example/en/actualites/rss") };
        // Feeds are only registered here; fetching depends on the service starting, which the
        // start loop allows only when news loading is enabled.
        rssFeedService.Feeds.Add(feed);

        // Reassigning the variable creates a new Feed each time; the list keeps every instance.
        feed = new Feed("GeneralNewsFRFeed", "ObnotecNews")
          { FeedUri = new Uri(@"https://www.vendor.example/en/actualites/rss") };
        rssFeedService.Feeds.Add(feed);


        feed = new Feed("SettertFeed", "ObnotecNews") { FeedUri = new Uri(@"https://informations.vendor.example/Setter/rss") };
        rssFeedService.Feeds.Add(feed);

        feed = new Feed("SettertFeed_DE", "ObnotecNews") { FeedUri = new Uri(@"https://informations.vendor.example/Ruster/rss") };
        rssFeedService.Feeds.Add(feed);

        feed = new Feed("SettertFeed_FR", "ObnotecNews") { FeedUri = new Uri(@"https://informations.vendor.example/Reglage/rss") };
        rssFeedService.Feeds.Add(feed);

        feed = new Feed("SettertFeed_ES", "ObnotecNews") { FeedUri = new Uri(@"https://informations.vendor.example/Reglaje/rss") };
        rssFeedService.Feeds.Add(feed);


        Feed hmdfeed = new Feed("HintMaster_EN", "HintMaster Tips")
          { FeedUri = new Uri(@"https://informations.vendor.example/HintMaster/rss") };
        rssFeedService.Feeds.Add(hmdfeed);

        hmdfeed = new Feed("HintMaster_FR", "HintMaster Tips")
          { FeedUri = new Uri(@"https://informations.vendor.example/HintMaster_FR/rss") };
        rssFeedService.Feeds.Add(hmdfeed);

        hmdfeed = new Feed("HintMaster_DE", "HintMaster Tips")
          { FeedUri = new Uri(@"https://informations.vendor.example/HintMaster_DE/rss") };
        rssFeedService.Feeds.Add(hmdfeed);

        hmdfeed = new Feed("HintMaster_ES", "HintMaster Tips")
          { FeedUri = new Uri(@"https://informations.vendor.example/HintMaster_ES/rss") };
        rssFeedService.Feeds.Add(hmdfeed);

        m_MainViewModel.RefreshFeedsLanguages();

        //Init Extended Option
        var extendedDllPath = OptionManager.InstanceOf.Initialize(PathManager.InstanceOf[EnumConfigurationPath.AppPath]);
        // A non-empty result from Initialize is used as a localization key for a warning box,
        // which blocks startup until the user dismisses it.
        if (!string.IsNullOrEmpty(extendedDllPath))
        {
          var comparisonResult = MessageBox.Show(LocalizationManager.GetLocalizedString(extendedDllPath), "",
            MessageBoxButton.OK
            , MessageBoxImage.Exclamation);
        }

        IView homeView;
        // The Classic right selects the pilot views plus the NC process service; otherwise only
        // the standard home and monitor views are built.
        if (RightManager.ApplicationRights[EnumApplicationOption.Classic])
        {
          SetSplashProgress(LocalizationManager.GetLocalizedString("Splash_LoadNCProcessCheck"), 60);
          //Open service which look for NC Processes
          var ncs = new NCControllerService();
          ncs.Initialize(m_MainViewModel);

          m_MainViewModel.Services.Add(ncs);
          // This service is started here; the others wait for the start loop near the end of the
          // method.
          ncs.Start();

          //Setup Views
          SetSplashProgress(LocalizationManager.GetLocalizedString("Splash_LoadViews"), 65);
          homeView = new Obnotec.TISIS.Views.Pilot.HomeView.PilotHomeView() { VisibleInMainMenu = true };
          m_MainViewModel.Views.Add(homeView);

          IView pilotAlarmView = new Obnotec.TISIS.Views.Pilot.AlarmView.PilotAlarmsView() { VisibleInMainMenu = true };
          m_MainViewModel.Views.Add(pilotAlarmView);

          IView pilotLibView = new Obnotec.TISIS.Views.Pilot.PartLibraryView.PilotPartLibraryView()
            { VisibleInMainMenu = true };
          m_MainViewModel.Views.Add(pilotLibView);

          IView pilotDiagnosticView = new Obnotec.TISIS.Views.Pilot.DiagnosticView.PilotDiagnosticView()
            { VisibleInMainMenu = true };
          m_MainViewModel.Views.Add(pilotDiagnosticView);
          
          IView pilotSdfView = new Obnotec.TISIS.Views.Pilot.SDFView.SDFMainView()
          { VisibleInMainMenu = true };
          m_MainViewModel.Views.Add(pilotSdfView);


          // Each external application listed in the settings loaded at this point is initialized.
          foreach (var externalApp in m_MainViewModel.Settings.TISISPilot.ExternalApplications)
          {
            externalApp.Initialize();
          }
        }

        else
        {
          homeView = new Obnotec.TISIS.Views.HomeView.HomeView() { VisibleInMainMenu = true };
          m_MainViewModel.Views.Add(homeView);

          //Use TRI to register machines
          IView monitorView = new Obnotec.TISIS.Views.MonitorView.MonitorMainView() { VisibleInMainMenu = true };
          m_MainViewModel.Views.Add(monitorView);
        }

        SetSplashProgress(LocalizationManager.GetLocalizedString("Splash_InitializeViews"), 70);
        // Every view from either branch receives the view model before the main window is created.
        foreach (IView view in m_MainViewModel.Views)
        {
          view.Initialize(m_MainViewModel);
        }

        m_MainWindow = new MainWindow(m_MainViewModel);
        m_MainWindow.FullScreen = fullScreen;
        // The right is set to the same flag the window has just received, replacing the false set
        // earlier.
        RightManager.ApplicationRights[EnumApplicationOption.FullScreen] = fullScreen;

        m_MainViewModel.SelectedView = homeView;

        SetSplashProgress(LocalizationManager.GetLocalizedString("Splash_LicenceCheck"), 75);
        // The license check receives the splash window, which is still visible at this point.
        MainViewModel.CheckLicense(m_SplashWindow);

        Version lastVersion = null;
        try
        {
          // Used when no version has been recorded yet in the user settings.
          Version lastInstalledVersion = new Version(1, 0, 0);

          var lastInstalledVersionSettings = m_MainViewModel.Settings.General.LastInstalledVersion;


          if (!string.IsNullOrEmpty(lastInstalledVersionSettings))
            lastInstalledVersion = Version.Parse(lastInstalledVersionSettings);

          // A parse or load failure throws, and the empty catch below then skips the release-note
          // step entirely.
          var newReleaseNote = ReleaseNoteManager.GetNewReleaseNote(lastInstalledVersion);
          if (newReleaseNote.Count() != 0)
          {
            ReleaseNoteDialog dialog = new ReleaseNoteDialog(newReleaseNote);
            dialog.ShowDialog();
            // The highest version among the shown notes is saved with three components, for
            // example 2.4.1. It is also kept in lastVersion so it can be written again into the
            // per-user settings after login.
            lastVersion = newReleaseNote.OrderByDescending(r => r.Version).First().Version;
            m_MainViewModel.Settings.General.LastInstalledVersion = lastVersion.ToString(3);
            SettingsManager.SaveUserSettings(m_MainViewModel.Settings);
          }
        }
        catch (Exception exception)
        {
        }


        // The splash is hidden, not closed; only the failure path calls Close on it.
        SetSplashProgress("", 90);
        m_SplashWindow.Dispatcher.Invoke(DispatcherPriority.Normal,
          new Action(() => { m_SplashWindow.Hide(); }));

        //Open login window
        if (UserRightsManager.InstanceOf().AreUserRightsDefined && UserRightsManager.InstanceOf().AreUserRightsActive)
        {
          LoginWindow loginWindow = new LoginWindow();
          loginWindow.Topmost = true;
          var loginResult = loginWindow.ShowDialog();

          if (loginResult != true)
          {
            Environment.Exit(0);
          }

          //Mise à jour du user folder avec le login
          PathManager.InstanceOf.SetCustomEnvVariables(PathManager.USERFOLDER_VARIABLE,
            UserRightsManager.InstanceOf().CurrentUser.ToStringFolder());
          // Once the user folder variable points at the logged-in user's folder, settings and the
          // MRU list are reloaded from it. The release-note version is then saved again into these
          // new settings.
          m_MainViewModel.Settings = SettingsManager.GetUserSettings(false);
          m_MainViewModel.MRUStore = Obnotec.TISIS.MRU.MRUManager.LoadMRUStore();
          if (lastVersion != null)
          {
            m_MainViewModel.Settings.General.LastInstalledVersion = lastVersion.ToString(3);
            SettingsManager.SaveUserSettings(m_MainViewModel.Settings);
          }
        }
        else
        {
          // Without active rights, the default rights are applied instead of a login.
          UserRightsManager.InstanceOf().SetDefaultsRights();
        }
        
        //Setup and start Recovery service
        RecoveryService recoveryService = new RecoveryService();
        // Initialized after the final settings have been loaded, whether or not a login took
        // place.
        recoveryService.Initialize(m_MainViewModel);
        m_MainViewModel.Services.Add(recoveryService);

        //On ramène la fenêtre en premier plan pour pouvoir voir les avertissements automatique qu'elle peut montrer lors de l'affichage
        MainWindow.Topmost = true;
        MainWindow.Show();
        MainWindow.Activate();
        // Topmost is cleared right after Activate, so the window comes to the front without
        // staying above other applications.
        MainWindow.Topmost = false;

        m_MainViewModel.UpdateMastercamLicensesInfo();

        // Open On feuille de débit or Pilot home depending on startup mode
        m_MainViewModel.SelectedView = pilotMode ? m_MainViewModel.Views.OfType<SDFMainView>().FirstOrDefault() : homeView;

        // Rights are refreshed after the window is shown, when the current user, or the defaults,
        // is settled.
        UserRightsManager.InstanceOf().RefreshRights();

        // Null in SDF mode, so no update notifications are set up there.
        if (updateNotificationService != null)
        {
          updateNotificationService.Initialize(m_MainViewModel);
        }

        //Start SolroTro settings
        SolroTroExtranetService solroTroExtranetService =
          new SolroTroExtranetService(new SolroTroExtranetServiceProxyFactory(),
            m_MainViewModel, m_MainViewModel, m_MainViewModel.NetworkManager);
        // The extranet flag and credentials come from the settings loaded last, which are the
        // user's own after a login.
        solroTroExtranetService.IsExtranetEnabled = m_MainViewModel.Settings.Extranet.UseExtranet;
        solroTroExtranetService.SetCredentials(m_MainViewModel.Settings.Extranet.ExtranetUsername,
          m_MainViewModel.Settings.Extranet.ExtranetAuthToken);
        m_MainViewModel.Services.Add(solroTroExtranetService);

        ledServices.Initialize(m_MainViewModel);
        tspkServices.Initialize(m_MainViewModel);
        featureSettingWatcherService.Initialize(m_MainViewModel);

        // Discovery is initialized last among the services, just before the start loop.
        trDiscoveryServices.Initialize(m_MainViewModel, m_MainViewModel, new CameraViewControlFactory(),
          new CameraBindingFactory(), m_MainViewModel.NetworkManager,
          new TRIServiceProxyFactory(), EnumServiceType.TTS);

        // The RSS service is skipped unless news loading is on; GeneralSettingsOnPropertyChanged
        // starts or stops it later when that setting changes.
        foreach (var service in m_MainViewModel.Services)
        {
          //Start all services, RSS Feed only when news loading is enabled
          if (!(service is RSSFeedService) || (m_MainViewModel.Settings.General.LoadObnotecNews))
            service.Start();
        }

        // Set only after services have started and before any file from the command line is
        // opened.
        m_MainViewModel.IsInitialized = true;

        //If app is launched with file,
        if (e.Args.Count() == 1)
        {
          // Reached when no other instance took the file, or when forwarding failed, so the file
          // opens here instead.
          if (File.Exists(e.Args[0]))
          {
            m_MainViewModel.OpenFile(e.Args[0]);
          }
        }


        var pid = Process.GetCurrentProcess().Id;
        // The listener is given this App instance, so files forwarded by later launches can reach
        // OpenFile below.
        var interfaceListener = new TISISInterface(this);
        var host = new ServiceHost(interfaceListener, new Uri($"net.pipe://localhost/TISIS/_{pid}"));
        var endpoint = host.AddServiceEndpoint(typeof(ITISISInterface), new NetNamedPipeBinding(), "");
        // The host opens last, so forwarded files arrive only after the view model is fully
        // initialized.
        host.Open();
      }
      catch (Exception ex)
      {
        // The splash may be null if the failure happened before it was created; the one-second
        // pause runs on the splash thread before it closes.
        m_SplashWindow?.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
        {
          Thread.Sleep(1000);
          m_SplashWindow.Close();
        }));

        // The popup shows the exception message and stack trace, and the process exits once it is
        // dismissed.
        var popup = new PopupWindow(
          $"Une erreur s'est produite lors du lancement de TISIS: {ex.Message} \n {ex.StackTrace}",
          "Erreur Critique", MessageBoxButton.OK, MessageBoxImage.Error, false)
        {
          Width = 1000, Height = 500
        }.ShowDialog();

        Environment.Exit(0);
      }
    }

    /// <summary>
    /// Invoke blocks until the splash thread has applied both values, so the text and the bar
    /// change together. This must not be called before the splash thread has set m_SplashWindow.
    /// </summary>
    public void SetSplashProgress(string _ProgressText, Double _ProgressValue)
    {
      m_SplashWindow.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
      {
        m_SplashWindow.ProgressText = _ProgressText;
        m_SplashWindow.ProgressValue = _ProgressValue;
      }));
    }

    /// <summary>
    /// Obtient ou définit la fenêtre d'aide.
    /// </summary>
    public HelpWindow HelpWindow
    {
      get => m_HelpWindow;
      // OnPropertyChanged gets the name "HelpWindow" through CallerMemberName.
      set
      {
        m_HelpWindow = value;
        OnPropertyChanged();
      }
    }

    #endregion

    #region External interface implementation

    /// <summary>
    /// Opens the given file
    /// </summary>
    /// <param name="_FileName">Path of file to open</param>
    public void OpenFile(string _FileName)
    {
      // Receives files forwarded by another launch and passes them to the view model.
      m_MainViewModel.OpenFile(_FileName);
    }

    #endregion

    #region Events Handling

    /// <summary>
    /// Requests to open the full online help with specific type, category or page.
    /// </summary>
    /// <param name="_Sender">Sender of the event</param>
    /// <param name="_EventArgs">Event arguments</param>
    private void m_MainViewModel_RequestFullHelp(object _Sender, HelpRequestEventArgs _EventArgs)
    {
      var language = LocalizationManager.CurrentLanguage;
      // The URL combines the request's type and topic with the LCID of the current language.
      Uri uri = m_MainViewModel.HelpManager.GetURLFromName(_EventArgs.Type, _EventArgs.HelpTopic, language.LCID);

      // A new window is created when none exists or the last one was closed; otherwise the
      // existing window is restored from minimized and brought forward.
      if (HelpWindow == null || HelpWindow.IsClosed)
      {
        HelpWindow helpWindow = new HelpWindow();
        helpWindow.Owner = Current.MainWindow;
        helpWindow.Show();
        HelpWindow = helpWindow;
      }
      else
      {
        if (HelpWindow.WindowState == WindowState.Minimized)
          HelpWindow.WindowState = WindowState.Normal;

        HelpWindow.Activate();
      }

      // The URL is set last on both paths, so a reused window also moves to the newly requested
      // topic.
      HelpWindow.HelpUrl = uri;
    }

    /// <summary>
    /// Requests to open the settings dialog box.
    /// </summary>
    /// <param name="_Sender">Sender of the event</param>
    /// <param name="_EventArgs">Event arguments</param>
    private void m_MainViewModel_RequestSettingsDialog(object _Sender, EventArgs _EventArgs)
    {
      Window window = new SettingsWindow();
      // The dialog is bound to the whole view model and blocks until the user closes it.
      window.DataContext = m_MainViewModel;
      window.Owner = Application.Current.MainWindow;
      var dialogResult = window.ShowDialog();
    }

    /// <summary>
    /// Requests to open the about dialog box.
    /// </summary>
    /// <param name="_Sender">Sender of the event</param>
    /// <param name="_EventArgs">Event arguments</param>
    private void m_MainViewModel_RequestAboutDialog(object _Sender, EventArgs _EventArgs)
    {
      Window window = new AboutWindow();
      window.Owner = Application.Current.MainWindow;
      ((AboutWindow)window).MainViewModel = m_MainViewModel;
      var dialogResult = window.ShowDialog();
    }

    private void GeneralSettingsOnPropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
    {
      // Expects the new LCID to be one of Languages; if it is not, First throws
      // InvalidOperationException.
      if (_PropertyChangedEventArgs.PropertyName == nameof(GeneralSettings.LCID))
      {
        LocalizationManager.CurrentLanguage = LocalizationManager.Languages.First(_Language =>
          _Language.LCID == m_MainViewModel.Settings.General.LCID);
      }

      if (_PropertyChangedEventArgs.PropertyName == nameof(GeneralSettings.LoadObnotecNews))
      {
        if (m_MainViewModel.Settings.General.LoadObnotecNews)
        {
          // Acts on the first RSSFeedService only, and does nothing when there is none.
          m_MainViewModel.Services.FirstOrDefault(_ => _ is RSSFeedService)?.Start();
        }
        else
        {
          m_MainViewModel.Services.FirstOrDefault(_ => _ is RSSFeedService)?.Stop();
        }
      }
    }

    private void m_MainViewModel_PropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
    {
      // When Settings is replaced, for example by the reload after login, the language is read
      // again from the new object. The General handler is also attached to it, since the earlier
      // subscription stays on the old object.
      if (_PropertyChangedEventArgs.PropertyName == nameof(MainViewModel.Settings))
      {
        LocalizationManager.CurrentLanguage =
          LocalizationManager.GetLanguageFromLCID(m_MainViewModel.Settings.General.LCID);
        m_MainViewModel.Settings.General.PropertyChanged += GeneralSettingsOnPropertyChanged;
      }
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Initializes the embedded browser.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void InitializeCef()
    {
      // The browser subprocess is taken from the x64 or x86 folder under the application base,
      // matching the bitness of this process.
      CefSettings settings = new CefSettings
      {
        BrowserSubprocessPath = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase,
          Environment.Is64BitProcess ? "x64" : "x86", "CefSharp.BrowserSubprocess.exe")
      };

      settings.CachePath = @"C:\Temp\Resource cache";

      // The second argument turns off CefSharp's dependency check, and no browser process handler
      // is passed.
      Cef.Initialize(settings, false, null);
    }

    /// <summary>
    /// Resolves architecture specific assemblies.
    /// </summary>
    private static Assembly Resolver(object _Sender, ResolveEventArgs _Args)
    {
      if (_Args.Name.StartsWith("RESOLVED_ASSEMBLY_PREFIX"))
      {
        string assemblyName = _Args.Name.Split(new[] { ',' }, 2)[0] + "RESOLVED_ASSEMBLY_EXTENSION";
        string archSpecificPath = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase,
          Environment.Is64BitProcess ? "x64" : "x86", assemblyName);

        if (!File.Exists(archSpecificPath))
        {
          // Returning null lets the runtime treat the load as failed, or lets another resolver
          // try.
          return null;
        }

        return Assembly.LoadFile(archSpecificPath);
      }

      return null;
    }

    /// <exclude />
    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
      // This raises the event declared above; the HelpWindow setter is the only caller shown.
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    }

    #endregion
  }
}
