/*
 * Starts the WPF application. It sets up crash reporting and a last-chance exception handler, and
 * makes the current culture the default for every element. It then saves settings, creates the
 * machine database folder if needed, and applies the saved UI language, which stays in sync with
 * later changes. Finally it builds the main view model and shows the main window bound to it.
 */
namespace TISIS.i40
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.IO;
  using System.Reflection;
  using System.Windows;
  using System.Windows.Markup;
  using Microsoft.HockeyApp;
  using TISIS.i40.Configuration;
  using Obnotec.TISIS.Localization;

  /// <summary>
  /// Interaction logic for App.xaml
  /// </summary>
  [SuppressMessage("ReSharper", "InconsistentNaming")]
  public partial class App : Application
  {
    protected override async void OnStartup(StartupEventArgs e)
    {
      HockeyClient.Current.Configure("YOUR_HOCKEYAPP_APP_ID");
      // The rest of startup, including base.OnStartup and the window, runs only after this upload
      // completes.
      await HockeyClient.Current.SendCrashesAsync(true);
      AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
      // Without this override WPF elements format dates and numbers as en-US. It has to run before
      // the main window is created to apply to it.
      FrameworkElement.LanguageProperty.OverrideMetadata(
        typeof(FrameworkElement),
        new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag))); ;
      base.OnStartup(e);
      LoadSettings();
      CreateDBDirectory();
      // Set before the window is built so its first render uses the saved language; the handler
      // subscribed next keeps it current.
      LocalizationManager.CurrentLanguage = LocalizationManager.GetLanguageFromLCID(Settings.Default.UserSettings.CurrentLCID);
      Settings.Default.UserSettings.PropertyChanged += UserSettingsOnPropertyChanged;
      MainViewModel mainViewModel = new MainViewModel();

      TISIS.i40.Windows.MainWindow window = new TISIS.i40.Windows.MainWindow();
      this.MainWindow = window;
      window.MainViewModel = mainViewModel;
      window.Show();
    }

    private void LoadSettings()
    {
      try
      {
        // Writes the settings back to storage; any failure is swallowed so startup continues with
        // the values in memory.
        Settings.Default.Save();
      }
      catch (Exception)
      {
      }
    }

    private void CreateDBDirectory()
    {
      // Environment variables such as %APPDATA% in the configured path are expanded;
      // CreateDirectory also creates any missing parent folders.
      string dbDir = Environment.ExpandEnvironmentVariables(Settings.Default.AppSettings.OEEMachineDBDirectory);
      if (!Directory.Exists(dbDir))
      {
        Directory.CreateDirectory(dbDir);
      }
    }

    private void UserSettingsOnPropertyChanged(object _Sender, System.ComponentModel.PropertyChangedEventArgs _PropertyChangedEventArgs)
    {
      if (_PropertyChangedEventArgs.PropertyName.Equals("CurrentLCID"))
      {
        LocalizationManager.CurrentLanguage = LocalizationManager.GetLanguageFromLCID(Settings.Default.UserSettings.CurrentLCID);
      }
    }

    private void CurrentDomainOnUnhandledException(object _Sender, UnhandledExceptionEventArgs _UnhandledExceptionEventArgs)
    {
      var ex = _UnhandledExceptionEventArgs.ExceptionObject as Exception;
      HockeyClient.Current.TrackException(ex);
      // crash.log sits next to the executing assembly. Each crash appends one line with the UTC
      // time in sortable form, the message and the stack trace, then shows the log path to the
      // user.
      string logFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
      logFile += "\\crash.log";

      string errorMessage = String.Format(
        "[{0:s}] : {1} : {2}{3}",
        DateTime.Now.ToUniversalTime(),
        ex.Message,
        ex.StackTrace,
        Environment.NewLine);

      File.AppendAllText(logFile, errorMessage);
      string errorMsg = "Unhandled error";
      MessageBox.Show("More details : " + logFile, errorMsg, MessageBoxButton.OK, MessageBoxImage.Error);
    }
  }
}
