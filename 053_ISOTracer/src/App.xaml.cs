/*
 * Starts the application. It lets CefSharp assemblies load from an x64 or x86 subfolder,
 * initializes the embedded browser and applies the saved language. It then opens either the main
 * tracer window or the evaluation licence window. The option file in the common application data
 * folder decides which: an active evaluation option less than 31 days old goes straight to the
 * main window. Otherwise the licence window must close with an accepted licence, which stamps the
 * date, saves the option and only then opens the main window. On exit it detaches its handlers and
 * saves all settings.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using ISOTracer.Data.Settings;
using ISOTracer.Views.Licence;
using TISIS.ExtendedOption;
using TISIS.ExtendedOption.Data;
using Obnotec.TISIS.Localization;

using CefSharp;
using CefSharp.Wpf;

namespace ISOTracer
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : Application
	{
		/// <summary>
		/// Ends with a separator because the file name is appended by plain concatenation, not
		/// Path.Combine.
		/// </summary>
		private string OPTION_DIR = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Obnotec\ISOCreator\");
		private string OPTION_File = @"options.optx";

		private ISOTracer.Windows.ISOTracerWindow m_ISOTracerWindow;
		private EvaluationLicenceWindow m_LicenceWindow;

		private Settings m_Settings;
		private DynamicSettings m_DynamicSettings;

		private OptionManager m_OptionManager;

		private void App_OnStartup(object _Sender, StartupEventArgs _E)
		{
			// Subscribe to the AssemblyResolve event
			AppDomain.CurrentDomain.AssemblyResolve += Resolver;

			// Initialize CefSharp
			// Ignore constrained execution region failure
			// https://github.com/cefsharp/CefSharp/issues/2400#issuecomment-474002984
			try
			{
				InitializeCefSharp();
			}
			catch (Exception)
			{

			}

			m_Settings = (Settings)SettingsManager.Instance[typeof(Settings)];
			m_DynamicSettings = (DynamicSettings)SettingsManager.Instance[typeof(DynamicSettings)];
			if (m_Settings != null)
			{
				// First throws if no available language has the stored LCID.
				LocalizationManager.CurrentLanguage = LocalizationManager.Languages.First(a => a.LCID == m_Settings.LCID);
				m_Settings.PropertyChanged += SettingsOnPropertyChanged;
			}


			// CreateDirectory does nothing when the folder already exists; the folder must exist
			// before the option file is read or saved.
			Directory.CreateDirectory(OPTION_DIR);
			m_OptionManager = OptionManager.InstanceOf;
			// Example: a stored date 10 days old passes the 31 day check, while one 32 days old
			// fails and shows the licence window even though the option is active.
			if (m_OptionManager.Initialize(OPTION_DIR + OPTION_File) == null &&
			   m_OptionManager.IsOptionActivated(EnumExtendedOption.EvaluationLicense) && DateTime.Parse(m_OptionManager.OptionFile.Date).AddDays(31) >= DateTime.UtcNow)
			{
				StartISOTracer();
			}
			else
			{
				m_LicenceWindow = new EvaluationLicenceWindow();
				m_LicenceWindow.Closing += LicenceWindow_Closing;
				m_LicenceWindow.Show();
			}

		}

		private void LicenceWindow_Closing(object sender, EventArgs e)
		{
			if (m_LicenceWindow.IsLicenceOK)
			{
				m_OptionManager.OptionFile.Date = DateTime.UtcNow.ToString();
				m_OptionManager.OptionFile.Options.Add(EnumExtendedOption.EvaluationLicense);
				if (OptionManager.SaveOption(m_OptionManager.OptionFile, OPTION_DIR + OPTION_File))
				{
					StartISOTracer();
				}
			}
		}

		private void StartISOTracer()
		{
			m_ISOTracerWindow = new ISOTracer.Windows.ISOTracerWindow();
			m_ISOTracerWindow.Show();
		}

		private void SettingsOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
		{
			if (_E.PropertyName == nameof(Settings.LCID))
			{
				LocalizationManager.CurrentLanguage = LocalizationManager.Languages.First(a => a.LCID == m_Settings.LCID);
			}
		}

		private void App_OnExit(object _Sender, ExitEventArgs _E)
		{
			if (m_Settings != null)
			{
				m_Settings.PropertyChanged -= SettingsOnPropertyChanged;
			}

			SettingsManager.Instance.SaveSettings();

			AppDomain.CurrentDomain.AssemblyResolve -= Resolver;
		}


		/// <summary>
		/// Kept out of line so that CefSharp types are resolved only when this method is compiled
		/// on its first call, after Resolver is attached in App_OnStartup.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static void InitializeCefSharp()
		{
			var settings = new CefSettings();

			// Set BrowserSubProcessPath based on app bitness at runtime
			settings.BrowserSubprocessPath = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase,
				Environment.Is64BitProcess ? "x64" : "x86",
				"CefSharp.BrowserSubprocess.exe");

			settings.CachePath = "C:\\ProgramData\\Obnotec\\TISIS";

			// Make sure you set performDependencyCheck false
			Cef.Initialize(settings, performDependencyCheck: false, browserProcessHandler: null);
			
		}

		private static Assembly Resolver(object sender, ResolveEventArgs args)
		{
			if (args.Name.StartsWith("CefSharp"))
			{
				// Keeps only the simple name, so "CefSharp.Core, Version=..." becomes
				// "CefSharp.Core.dll".
				string assemblyName = args.Name.Split(new[] { ',' }, 2)[0] + ".dll";
				string archSpecificPath = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase,
													   Environment.Is64BitProcess ? "x64" : "x86",
													   assemblyName);

				// Returning null lets the runtime go on to report the load failure in the normal
				// way.
				return File.Exists(archSpecificPath)
						   ? Assembly.LoadFile(archSpecificPath)
						   : null;
			}

			return null;
		}
	}
}
