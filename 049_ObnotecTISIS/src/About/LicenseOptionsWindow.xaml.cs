/*
 * Shows which license options are currently licensed and lets the user open the license activation
 * dialog or import an extended option file. The bound OptionLicensed collection is rebuilt at
 * construction and again each time LicenseManager raises LicenceChanged. Only that event refreshes
 * the list. Importing reports its outcome in a message box, and PropertyChanged notifies bindings
 * when the collection instance is replaced.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Controls.License;
using Obnotec.TISIS.License;
using Obnotec.TISIS.Localization;
using TISIS.ExtendedOption;
using MessageBox = System.Windows.MessageBox;

namespace Obnotec.TISIS.About
{
    /// <summary>
    ///     Interaction logic for LicenseOptionsWindow.xaml
    /// </summary>
    public partial class LicenseOptionsWindow : TISISWindow, INotifyPropertyChanged
    {
        private ObservableCollection<EnumLicenseOptions> mOptionLicensed;

        public LicenseOptionsWindow()
        {
            InitializeComponent();

            // The collection must exist before SetLicensedOptions runs, because that method clears
            // and fills it; assigning through the property raises PropertyChanged so bindings pick
            // up this instance.
            OptionLicensed = new ObservableCollection<EnumLicenseOptions>();
            SetLicensedOptions();

            // Later refreshes refill the same collection in place, so the view updates through
            // collection change notifications rather than through a new instance.
            LicenseManager.LicenceChanged += LicenseManager_LicenceChanged;
        }

        private void LicenseManager_LicenceChanged(object sender, EventArgs e)
        {
            SetLicensedOptions();
        }

        private void SetLicensedOptions()
        {
            var enabledOptions = Enum.GetValues(typeof(EnumLicenseOptions));
            // Clearing first keeps repeated rebuilds from duplicating entries; every enum value
            // except License is then kept only if LicenseManager reports it licensed.
            OptionLicensed.Clear();
            foreach (EnumLicenseOptions option in enabledOptions)
                if (option != EnumLicenseOptions.License)
                    if (LicenseManager.IsOptionLicenced(option))
                        OptionLicensed.Add(option);
        }

        public ObservableCollection<EnumLicenseOptions> OptionLicensed
        {
            get => mOptionLicensed;
            set
            {
                mOptionLicensed = value;
                OnPropertyChanged();
            }
        }

        private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
        {
            Close();
        }

        private void ButtonUpgrade_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // The dialog is modal and owned by this window; the list is not refreshed here.
            var result = new LicenceActivationDialog{Owner = this}.ShowDialog();
        }

        private void ButtonAddExtendedOption_OnClick(object _Sender, RoutedEventArgs _E)
        {
            var load = new Microsoft.Win32.OpenFileDialog();
            // The filter takes the form "<localized description>|*<extension>", so only files
            // ending in the option file extension are listed.
            load.Filter = LocalizationManager.GetLocalizedString("TISISExtendedOptionsFile") + "|*" + OptionManager.FILE_EXTENSION;
            if (load.ShowDialog() == true)
            {
                // A null or empty result means the import succeeded; otherwise the returned text
                // is used as a localization key for the message shown.
                var errorMessage = OptionManager.InstanceOf.ImportOptionFromFilename(load.FileName);

                if (string.IsNullOrEmpty(errorMessage))
                    MessageBox.Show(LocalizationManager.GetLocalizedString("ExtendedOptionImportedOKMessage"), "",
                        MessageBoxButton.OK, MessageBoxImage.Information);
                else
                    MessageBox.Show(LocalizationManager.GetLocalizedString(errorMessage), "", MessageBoxButton.OK,
                        MessageBoxImage.Information);
            }
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            if (PropertyChanged == null) return;
            PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
