/*
 * Starts the WPF client. It hooks assembly resolution for CefSharp, starts the embedded browser,
 * sets up logging and reads the command-line switches. While a splash window runs on its own
 * thread, it builds the main view model, starts its services and initializes its views, then shows
 * the main window. View-model events open the settings, about and help windows and keep the
 * current language in step with the settings. Any startup exception closes the splash, shows the
 * error and ends the process with exit code 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Threading;
using CefSharp;
using CefSharp.Wpf;
using NDesk.Options;
using TISIS.EventLogger.Common;
using LanbeNor.Client.Controls;
using Obnotec.Base.Utils;
using Obnotec.EventLogger.Common;
using Obnotec.EventLogger.Data;
using Obnotec.TISIS.Help;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Localization.Data;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Monitoring.Extranet;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Service;
using Obnotec.TISIS.Splash;
using SolroTro.ServiceInterface;

namespace Obnotec.TISIS.Screen
{
	public partial class App : Application
	{
		protected override void OnStartup(StartupEventArgs e)
		{
			// These locals are captured by the option callbacks below and are read only after
			// Parse has run them.
			bool debugOption = false;
			bool readOnlyOption = false;
			base.OnStartup(e);
			bool updated = IOHelper.IsUpdated(WindowsIdentity.GetCurrent(), AppDomain.CurrentDomain.FriendlyName, Environment.UserName, "TISIS Screen", "", "", 44);
			// This must be registered before InitCefSharp runs, because that method's CefSharp
			// types are resolved only when it is JIT-compiled.
			AppDomain.CurrentDomain.AssemblyResolve += App.Resolver;
			App.InitCefSharp();
			this.InitOptionsErrorLogger();
			// Writes a banner with the starting user's name to the system event log as an
			// information entry.
			StringBuilder stringBuilder = new StringBuilder();
			string text2 = "********************************************";
			stringBuilder.AppendLine(text2);
			stringBuilder.AppendLine("TISIS Screen started by : " + Environment.UserName);
			SystemEventLogger.WriteEntry(Assembly.GetExecutingAssembly(), stringBuilder.ToString(), EventLogEntryType.Information, 5003, 2405);
			OptionSet optionSet = new OptionSet();
			string prototype = "debug";
			string description = "Use the log file to identify the problems";
			// For a prototype without "=", NDesk.Options passes a non-null value when the switch
			// is given (for example "-debug"), so only then does the flag become true.
			optionSet.Add(prototype, description, delegate(string _Value)
			{
				if (_Value != null)
				{
					debugOption = true;
				}
			});
			string prototype2 = "noLogin";
			string description2 = "Do not allow to skip the login at startup even when it is configured to be done";
			optionSet.Add(prototype2, description2, delegate(string _Value)
			{
				if (_Value != null)
				{
					// This switch later clears the Modify option.
					readOnlyOption = true;
				}
			});
			// Parse invokes the callbacks above, so both flags are final from here on.
			List<string> list = optionSet.Parse(e.Args);
			try
			{
				// This makes every element's Language follow the current culture, so bound numbers
				// and dates format that way; WPF allows this override only once per type.
				FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement), new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));
				base.OnStartup(e);
				ManualResetEvent splashCreated = new ManualResetEvent(false);
				// The splash gets its own STA thread and dispatcher, so it keeps repainting while
				// this thread does the slow work below; ShowDialog blocks that thread in its
				// message loop.
				ThreadStart threadStart = delegate()
				{
					this.m_SplashWindow = new SplashWindow();
					splashCreated.Set();
					this.m_SplashWindow.ShowDialog();
				};
				Thread thread = new Thread(threadStart);
				thread.SetApartmentState(ApartmentState.STA);
				thread.Start();
				// Waits until m_SplashWindow is assigned, so SetSplashProgress and the later
				// Invoke calls never see it unset.
				splashCreated.WaitOne();
				this.m_MainViewModel = new MainViewModel();
				this.m_MainViewModel.Initialize();
				// Settings must be loaded here, before the language lookup reads LanguageId.
				this.m_MainViewModel.Settings = new SettingsViewModel(SettingsManager.Load());
				this.m_MainViewModel.DisplayModeEntry = new DisplayModeViewModel(false);
				ApplicationOptions.Instance.SetOption("Screen", false);
				this.m_MainViewModel.RequestAboutDialog += this.m_MainViewModel_RequestAboutDialog;
				this.m_MainViewModel.RequestSettingsDialog += this.m_MainViewModel_RequestSettingsDialog;
				this.m_MainViewModel.RequestFullHelp += this.m_MainViewModel_RequestFullHelp;
				this.m_MainViewModel.PropertyChanged += this.m_MainViewModel_PropertyChanged;
				this.m_MainViewModel.Settings.General.PropertyChanged += this.GeneralSettingsOnPropertyChanged;
				// If GetLanguage returns a language whose id differs from the stored one, the
				// setting is overwritten so that both agree.
				LanguageController.CurrentLanguage = LanguageController.GetLanguage(this.m_MainViewModel.Settings.General.LanguageId);
				if (LanguageController.CurrentLanguage.Id != this.m_MainViewModel.Settings.General.LanguageId)
				{
					this.m_MainViewModel.Settings.General.LanguageId = LanguageController.CurrentLanguage.Id;
				}
				this.SetSplashProgress(LanguageController.GetTranslation("SplashLoadingServices", false), 0.5);
				// The discovery service is both registered in Services and handed to
				// InitializeViews below.
				SolroTroDiscoveryService solroTroDiscoveryService = new SolroTroDiscoveryService(null);
				this.m_MainViewModel.Services.Add(solroTroDiscoveryService);
				// The dashboard is added first and becomes the selected view once the main window
				// exists.
				IView view = new DashboardView();
				view.Initialize(true);
				this.m_MainViewModel.Views.Add(view);
				ViewInitializer.InitializeViews(solroTroDiscoveryService, this.m_MainViewModel, this.m_MainViewModel, new ModelFactory(), ServiceLocator.GetTranslator(), ServiceLocator.GetMessageLogger(), ServiceLocator.GetHelpSearcher(), EnumServiceType.Obnotec);
				SolroTroExtranetService solroTroExtranetService = new SolroTroExtranetService(ServiceLocator.GetConfiguration(), this.m_MainViewModel, this.m_MainViewModel, this.m_MainViewModel.StatusManager);
				// Credentials and portal address are set before the loop below starts every
				// registered service.
				solroTroExtranetService.SetCredentials(this.m_MainViewModel.Settings.ExtranetEntry.UserName, this.m_MainViewModel.Settings.ExtranetEntry.Password);
				solroTroExtranetService.PortalIp = this.m_MainViewModel.Settings.ExtranetEntry.Address;
				this.m_MainViewModel.Services.Add(solroTroExtranetService);
				foreach (IService service in this.m_MainViewModel.Services)
				{
					service.Start();
				}
				this.SetSplashProgress(LanguageController.GetTranslation("SplashInitializingViews", false), 0.9);
				// A second pass, run after the services have started, gives every view in the
				// collection, dashboard included, the main view model.
				foreach (IView view2 in this.m_MainViewModel.Views)
				{
					view2.Initialize(this.m_MainViewModel);
				}
				AddonsManager.GetInstance().LoadAddons();
				// base.MainWindow below relies on WPF making the first window created on the
				// application thread the main window; the splash was created on another thread.
				this.mainWindow = new MainWindow(this.m_MainViewModel);
				DisplayMode.Set(this.mainWindow, debugOption);
				ApplicationOptions.Instance.SetOption(EnumApplicationOption.Debug, debugOption);
				ApplicationOptions.Instance.SetOption(EnumApplicationOption.Modify, !readOnlyOption);
				ApplicationOptions.Instance.SetOption(EnumApplicationOption.Addons, true);
				this.m_MainViewModel.SelectedView = view;
				// Topmost is raised while the window is shown and the splash is hidden, then
				// cleared, so the main window comes up in front.
				base.MainWindow.Topmost = true;
				base.MainWindow.Show();
				base.MainWindow.Activate();
				// The splash belongs to its own thread, so it is hidden through that thread's
				// dispatcher; Invoke waits for this to finish.
				this.m_SplashWindow.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(delegate()
				{
					this.m_SplashWindow.Hide();
				}));
				base.MainWindow.Topmost = false;
			}
			catch (Exception _ExceptionMessage)
			{
				this.m_SplashWindow.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(delegate()
				{
					// The sleep runs on the splash thread and delays its closing by half a second.
					Thread.Sleep(500);
					this.m_SplashWindow.Close();
				}));
				MessageBox.Show(string.Format("Startup error\n{0}\n{1}", _ExceptionMessage.Message, _ExceptionMessage.ToString()), "TISIS Screen", MessageBoxButton.OK, MessageBoxImage.Hand);
				// Environment.Exit ends the whole process, including the splash thread.
				Environment.Exit(2);
			}
		}

		/// <summary>
		/// Creates the Logs\Screen folder under ProgramData when it is missing and passes it to
		/// ObnotecLogger.
		/// </summary>
		private void InitOptionsErrorLogger()
		{
			string path = Path.Combine(Environment.ExpandEnvironmentVariables("%ProgramData%"), "TISIS", "Logs", "Screen");
			if (!Directory.Exists(path))
			{
				DirectoryInfo directoryInfo = Directory.CreateDirectory(path);
			}
			// Ids 2 to 6 are appended to the base categories; each enum value whose id is not yet
			// present is then added with "..." as its description, so for any id the earlier entry
			// wins.
			List<ObnotecLoggerCategory> list = ObnotecLoggerCategory.InitializeAvailableCategories();
			list.Add(new ObnotecLoggerCategory(2, "Debug", "Debug messages"));
			list.Add(new ObnotecLoggerCategory(3, "FunctionEntries", "Function entries"));
			list.Add(new ObnotecLoggerCategory(4, "FunctionExits", "Function exits"));
			list.Add(new ObnotecLoggerCategory(5, "Successes", "Successes"));
			list.Add(new ObnotecLoggerCategory(6, "Warnings", "Warnings"));
			List<ObnotecLoggerCategory> list2 = list;
			foreach (object obj in Enum.GetValues(typeof(EnumObnotecAvailableCategory)))
			{
				EnumObnotecAvailableCategory _ObnotecAvailableCategory = (EnumObnotecAvailableCategory)obj;
				if (Enumerable.FirstOrDefault<ObnotecLoggerCategory>(list2, (ObnotecLoggerCategory _C) => _C.Id == (short)_ObnotecAvailableCategory) == null)
				{
					list2.Add(new ObnotecLoggerCategory((short)_ObnotecAvailableCategory, _ObnotecAvailableCategory.ToString(), "..."));
				}
			}
			// If logger initialization throws, the exception is discarded and startup goes on.
			try
			{
				ObnotecLogger.Initialize(Assembly.GetExecutingAssembly(), "TISIS", path, list2, "TISIS");
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// NoInlining keeps the CefSharp references inside this method, so they load only after the
		/// resolver is hooked.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void InitCefSharp()
		{
			CefSettings cefSettings = new CefSettings();
			string applicationBase = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
			string architecture;
			// The subfolder follows the process bitness, so a 32-bit process uses the x86 binaries
			// and a 64-bit one uses the x64 binaries.
			if (!Environment.Is64BitProcess)
			{
				architecture = "CefSharp\\x86\\";
			}
			else
			{
				architecture = "CefSharp\\x64\\";
			}
			cefSettings.BrowserSubprocessPath = Path.Combine(applicationBase, architecture, "CefSharp.BrowserSubprocess.exe");
			cefSettings.CachePath = "CachePath";
			// The false argument skips CefSharp's dependency check, and null supplies no browser
			// process handler.
			bool flag = Cef.Initialize(cefSettings, false, null);
		}

		/// <summary>
		/// Handles only names containing "CefSharp": "CefSharp.Core, Version=…" becomes
		/// CefSharp.Core.dll in the bitness folder. A null return leaves the load to fail as it
		/// would without this handler.
		/// </summary>
		private static Assembly Resolver(object sender, ResolveEventArgs args)
		{
			if (args.Name.Contains("CefSharp"))
			{
				string name = args.Name;
				char[] separator = new char[1];
				separator[0] = ',';
				string assemblyFileName = string.Concat(name.Split(separator, 2)[0], ".dll");
				string path = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, Environment.Is64BitProcess ? "CefSharp\\x64\\" : "CefSharp\\x86\\", assemblyFileName);
				if (!File.Exists(path))
				{
					return null;
				}
				return Assembly.LoadFrom(path);
			}
			return null;
		}

		/// <summary>
		/// The splash controls belong to the splash thread, so both updates are marshalled there;
		/// Invoke waits until they are applied.
		/// </summary>
		public void SetSplashProgress(string _ProgressText, double _ProgressValue)
		{
			Dispatcher dispatcher = this.m_SplashWindow.Dispatcher;
			dispatcher.Invoke(DispatcherPriority.Normal, new Action(delegate()
			{
				this.m_SplashWindow.SetProgressText(_ProgressText);
				this.m_SplashWindow.SetProgressValue(_ProgressValue);
			}));
		}

		/// <summary>
		/// Opens the settings window modally, owned by the main window; its result is not used.
		/// </summary>
		private void m_MainViewModel_RequestSettingsDialog(object sender, EventArgs e)
		{
			SettingsWindow settingsWindow = new SettingsWindow();
			settingsWindow.Owner = Application.Current.MainWindow;
			settingsWindow.ViewModel = this.m_MainViewModel;
			bool? flag = settingsWindow.ShowDialog();
		}

		/// <summary>
		/// Opens the about window modally, owned by the main window; its result is not used.
		/// </summary>
		private void m_MainViewModel_RequestAboutDialog(object sender, EventArgs e)
		{
			Obnotec.TISIS.Screen.About.AboutWindow aboutWindow = new Obnotec.TISIS.Screen.About.AboutWindow();
			aboutWindow.Owner = Application.Current.MainWindow;
			aboutWindow.ViewModel = this.m_MainViewModel;
			bool? flag = aboutWindow.ShowDialog();
		}

		/// <summary>
		/// Keeps at most one help window: one that is missing or closed is recreated, otherwise a
		/// minimized window is restored and activated. In both cases it then navigates to the help
		/// page for the keyword and current language.
		/// </summary>
		private void m_MainViewModel_RequestFullHelp(object _Sender, HelpRequestEventArgs _E)
		{
			int currentLanguageId = LanguageController.CurrentLanguage.Id;
			Uri uriSearchResult = this.m_MainViewModel.HelpSearcher.GetUri(_E.StrHelpKeyWord, _E.IntHelpKeyword, currentLanguageId);
			if (this.m_HelpWindow == null || this.m_HelpWindow.IsClosed)
			{
				HelpWindow helpWindow = new HelpWindow();
				helpWindow.Owner = Application.Current.MainWindow;
				helpWindow.Show();
				this.m_HelpWindow = helpWindow;
			}
			else
			{
				if (this.m_HelpWindow.WindowState == WindowState.Minimized)
				{
					this.m_HelpWindow.WindowState = WindowState.Normal;
				}
				this.m_HelpWindow.Activate();
			}
			this.m_HelpWindow.AddressUri = uriSearchResult;
		}

		private void GeneralSettingsOnPropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
		{
			// First throws if no language has the settings' LanguageId.
			if (_PropertyChangedEventArgs.PropertyName == "SelectedLanguage")
			{
				LanguageController.CurrentLanguage = LanguageController.Languages.First((Language _Language) => _Language.Id == this.m_MainViewModel.Settings.General.LanguageId);
			}
		}

		private void m_MainViewModel_PropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
		{
			// On "HasJustCrashed" it re-applies the configured language and subscribes to the
			// General settings object held at that moment.
			if (_PropertyChangedEventArgs.PropertyName == "HasJustCrashed")
			{
				LanguageController.CurrentLanguage = LanguageController.GetLanguage(this.m_MainViewModel.Settings.General.LanguageId);
				this.m_MainViewModel.Settings.General.PropertyChanged += this.GeneralSettingsOnPropertyChanged;
			}
		}

		private MainViewModel m_MainViewModel;

		/// <summary>
		/// Created on the splash thread, so it must be reached through its own Dispatcher.
		/// </summary>
		private SplashWindow m_SplashWindow;

		private MainWindow mainWindow;

		/// <summary>
		/// The single help window reused by m_MainViewModel_RequestFullHelp.
		/// </summary>
		private HelpWindow m_HelpWindow;
	}
}
