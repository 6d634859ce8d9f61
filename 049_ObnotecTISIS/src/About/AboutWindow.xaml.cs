/*
 * Shows the about window, which binds to itself and exposes the version, the activation name and
 * company, a partly masked license key and a license description key chosen from the license
 * state. The constructor subscribes to LicenseManager.LicenceChanged, and the closed handler
 * removes that subscription. On each license change the window re-raises notifications for the
 * license-dependent properties and recomputes the description. Buttons open modal dialogs for
 * license check or change (chosen by license state), license options, release notes and the EULA
 * in the current language, and Escape closes the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Common.ReleaseNote;
using Obnotec.TISIS.Common.ReleaseNote.Data;
using Obnotec.TISIS.Controls.License;
using Obnotec.TISIS.License;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.ReleaseNote;
using System.Windows.Navigation;
using System.Runtime.CompilerServices;
using Obnotec.TISIS.Common.EULA;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS.About
{
  /// <summary>
  /// Logique d'interaction pour AboutWindow.xaml
  /// </summary>
  public partial class AboutWindow : TISISWindow, INotifyPropertyChanged
  {
    /// <summary>
    /// Backing field for MainViewModel, which is handed on to LicenseCheckDialog when the license
    /// is checked.
    /// </summary>
    private MainViewModel mMainViewModel;
    /// <summary>
    /// Holds a key such as Rs_License_Lite, or an empty string when no license case matches.
    /// </summary>
    private string mLicenseDescription;

    public event PropertyChangedEventHandler PropertyChanged;

    public AboutWindow()
    {
      this.InitializeComponent();

      // Bindings resolve against this window's own properties, so every public property here is a
      // binding source.
      this.DataContext = this;

      // The initial description is computed before subscribing; the LicenseDescription setter
      // raises PropertyChanged for the binding.
      this.SetLicenseDescription();

      // The event source keeps a reference to this window until AboutWindow_OnClosed removes the
      // handler, so both lines must stay paired.
      LicenseManager.LicenceChanged += LicenseManager_LicenceChanged;
    }

    private void SetLicenseDescription()
    {
      // Checks run in order and the first match wins: a lite version that also has OptionFull
      // still gets Rs_License_Lite.
      if (LicenseManager.IsLiteVersion)
      {
        this.LicenseDescription = "Rs_License_Lite";
      }
      else if (LicenseManager.IsProductKeyOptionLicenced(EnumProductKeyOptions.OptionFull))
      {
        this.LicenseDescription = "Rs_License_DemoTo";
      }
      else if (LicenseManager.IsOptionLicenced(EnumLicenseOptions.OptionMonitor))
      {
        this.LicenseDescription = "Rs_License_Monitoring_DemoTo";
      }
      else
      {
        this.LicenseDescription = "";
      }
    }


    /// <summary>
    /// Callback for license update
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void LicenseManager_LicenceChanged(object sender, EventArgs e)
    {
      // These three getters read LicenseManager directly with no backing field, so bindings only
      // refresh when they are raised by hand here; LicenseDescription is raised by its own setter
      // below.
      this.OnPropertyChanged(nameof(this.LicenseKey));
      this.OnPropertyChanged(nameof(this.ActivationName));
      this.OnPropertyChanged(nameof(this.ActivationCompany));

      this.SetLicenseDescription();
    }

    /// <summary>
    /// CALLBACK WHEN THE WINDOW GOT CLOSED
    /// </summary>
    /// <param name="_Sender"></param>
    /// <param name="_E"></param>
    private void AboutWindow_OnClosed(object _Sender, EventArgs _E)
    {
      LicenseManager.LicenceChanged -= LicenseManager_LicenceChanged;
    }

    public string AppVersion
    {
      // Raises no notification, so a binding reads it once.
      get { return VersionInfo.FullVersionNumber; }
    }

    public MainViewModel MainViewModel
    {
      get { return this.mMainViewModel; }
      set
      {
        this.mMainViewModel = value;
        this.OnPropertyChanged(nameof(this.MainViewModel));
      }
    }

    public string LicenseDescription
    {
      get
      {
        return this.mLicenseDescription;
      }

      set
      {
        this.mLicenseDescription = value;
        this.OnPropertyChanged(nameof(this.LicenseDescription));
      }
    }

    public string ActivationName
    {
      get
      {
        // Looked up through LocalizationManager on every read, not cached.
        return LocalizationManager.GetLocalizedString(LicenseManager.ActivationName, true);
      }
    }

    public string ActivationCompany
    {
      get
      {
        return LocalizationManager.GetLocalizedString(LicenseManager.ActivationCompany, true);
      }
    }

    public string LicenseKey
    {
      get
      {
        // The key is only partly shown when neither OptionFull nor lite applies: a key starting
        // "ABCDE12345" gives "ABCDE-12345-XXXXX-XXXXX". ProductKey must then have at least 10
        // characters, or Substring throws ArgumentOutOfRangeException.
        if (LicenseManager.IsProductKeyOptionLicenced(EnumProductKeyOptions.OptionFull) == false &&
            LicenseManager.IsLiteVersion == false)
        {
          return LicenseManager.ProductKey.Substring(0, 5) + "-" + LicenseManager.ProductKey.Substring(5, 5) + "-XXXXX-XXXXX";
        }

        // Fully masked for OptionFull or lite licenses.
        return "XXXXX-XXXXX-XXXXX-XXXXX";
      }
    }

    /// <summary>
    /// CALLBACK ON BUTTON CLOSE
    /// </summary>
    /// <param name="_Sender"></param>
    /// <param name="_E"></param>
    private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
    {
      this.Close();
    }
    /// <summary>
    /// CALLBACK ON BUTTON CHAMGE LICENSE
    /// </summary>
    /// <param name="_Sender"></param>
    /// <param name="_E"></param>
    private void ButtonChangeLicense_OnClick(object _Sender, RoutedEventArgs _E)
    {
      // Same condition under which LicenseKey is fully masked: those licenses get the check dialog
      // with the view model, all others get the change dialog. ShowDialog blocks until the dialog
      // closes.
      if (LicenseManager.IsProductKeyOptionLicenced(EnumProductKeyOptions.OptionFull) ||
          LicenseManager.IsLiteVersion)
      {
        LicenseCheckDialog _lLicenseCheckDialog = new LicenseCheckDialog()
        {
          Owner = this,
          MainViewModel = this.MainViewModel
        };
        _lLicenseCheckDialog.ShowDialog();
      }
      else
      {
        LicenseChangeDialog _lLicenseChangeDialog = new LicenseChangeDialog()
        {
          Owner = this
        };
        _lLicenseChangeDialog.ShowDialog();
      }
    }

    #region PropertyChanged

    /// <summary>
    /// Notify UI when a property changes
    /// </summary>
    /// <param name="_PropertyName"></param>
    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
      // With no subscribers nothing is raised.
      if (PropertyChanged != null)
      {
        this.PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
      }
    }

    #endregion

    private void AboutWindow_OnKeyDown(object _Sender, KeyEventArgs _E)
    {
      if (_E.Key == Key.Escape)
      {
        this.Close();
      }
    }

    private void ButtonShowOptions_OnClick(object _Sender, RoutedEventArgs _E)
    {
      Window _lLicenseOptionwindow = new LicenseOptionsWindow();
      _lLicenseOptionwindow.Owner = this;
      _lLicenseOptionwindow.ShowDialog();
    }

    private void ButtonReleaseNote_OnClick(object _Sender, RoutedEventArgs _E)
    {
      // A fixed version 1.0.7 is passed, so the result does not depend on AppVersion; the dialog
      // only opens when at least one note comes back.
      List<Common.ReleaseNote.Data.ReleaseNote> _lReleaseNotes = ReleaseNoteManager.GetNewReleaseNote(new Version(1, 0, 7));
      if (_lReleaseNotes.Count() > 0)
      {
        ReleaseNoteDialog _lReleaseNoteDialog = new ReleaseNoteDialog(_lReleaseNotes);
        _lReleaseNoteDialog.ShowDialog();
      }
    }

    private void ButtonEulaOnClick(object _Sender, RoutedEventArgs _E)
    {
      // The initializer runs after the EULAWindow constructor, so this LCID replaces its default
      // EULAManager.DefaultLcid.
      EULAWindow _lEULAWindow = new EULAWindow()
      {
        LCID = LocalizationManager.CurrentLanguage.LCID
      };

      _lEULAWindow.Owner = this;
      _lEULAWindow.ShowDialog();
    }

    private void Hyperlink_OnRequestNavigate(object _Sender, RequestNavigateEventArgs _E)
    {
      // The URI requested in _E is not used; the link opens the same EULA window as
      // ButtonEulaOnClick.
      EULAWindow _lEulaWindow = new EULAWindow()
      {
        LCID = LocalizationManager.CurrentLanguage.LCID
      };

      _lEulaWindow.Owner = this; 
      _lEulaWindow.ShowDialog();
    }
  }
}
