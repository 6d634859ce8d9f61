/*
 * Lets the user add, edit and delete library storage entries, each a LibraryStorageSettings with a
 * Name and Key, kept in two collections under MainViewModel.Settings.Library: LibraryStorages and
 * LibraryStorageTypeMatch. Every handler reads the view model from this control's DataContext and
 * does nothing when it is not a MainViewModel. Edit and delete take the target entry from the
 * clicked button's DataContext and look for it first in LibraryStorages, then in
 * LibraryStorageTypeMatch. Values come from a LibraryStorageSettingDialog and are applied only
 * when ShowDialog returns true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Controls.Library;
using Obnotec.TISIS.Settings.Configuration;
using Obnotec.TISIS.Settings.Controls;
using Obnotec.TISIS.Settings.ViewModel;

namespace Obnotec.TISIS.Settings.Views.Library
{
    /// <summary>
    /// CommonLibrarySettingsView.xaml 
    /// </summary>
    public partial class CommonLibrarySettingsView : SettingsControl
    {
        #region Constructor

        public CommonLibrarySettingsView()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Re-evaluated on every access, so it follows DataContext changes; yields null when
        /// DataContext is not a MainViewModel.
        /// </summary>
        private MainViewModel MainViewModel
        {
            get
            {
                return DataContext as MainViewModel;
            }
        }

        #endregion

        private void ButtonDeleteLibraryStorage_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (MainViewModel == null)
                return;

            // The button's DataContext is taken as the entry to act on; a sender that is not a
            // Button, or a context of another type, ends the handler.
            var dataContext = (_Sender as Button)?.DataContext as LibraryStorageSettings;
            
            if(dataContext == null)
                return;

            // The message box shows the question with the translated entry name as its caption;
            // only OK deletes, while Cancel or closing leaves both collections unchanged.
            if (DataContext != null && MessageBox.Show(Localization.Helper.TranslationHelper.Translate(Localization.Helper.TranslationKeys.DeleteLibraryStorageQuestion, true), Localization.Helper.TranslationHelper.Translate(dataContext.Name, true), MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
            {
                // An entry found in LibraryStorages is removed from there only, and the return
                // skips the LibraryStorageTypeMatch check.
                if (MainViewModel.Settings.Library.LibraryStorages.Contains(dataContext))
                {
                    MainViewModel.Settings.Library.LibraryStorages.Remove(dataContext);
                    return;
                }
                if (MainViewModel.Settings.Library.LibraryStorageTypeMatch.Contains(dataContext))
                    MainViewModel.Settings.Library.LibraryStorageTypeMatch.Remove(dataContext);
            }
        }

        private void ButtonEditLibraryStorage_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (MainViewModel == null)
                return;

            var dataContext = (_Sender as Button)?.DataContext as LibraryStorageSettings;

            if (dataContext == null)
                return;

            if (DataContext != null)
            {
                // The dialog starts from the translated name and the raw Key, so an unchanged name
                // comes back in translated form.
                LibraryStorageSettingDialog dialog = new LibraryStorageSettingDialog(Localization.Helper.TranslationHelper.Translate(dataContext.Name, true), dataContext.Key);
                if (dialog.ShowDialog() == true)
                {
                    if (MainViewModel.Settings.Library.LibraryStorages.Contains(dataContext))
                    {
                        // The entry is taken out, updated and added back to the same collection it
                        // was found in; as with delete, LibraryStorages is checked first.
                        MainViewModel.Settings.Library.LibraryStorages.Remove(dataContext);
                        // Name is replaced only when the user changed the shown text, so an
                        // untranslated Name survives an edit that keeps it; e.g. Name "StorageA"
                        // shown as "Storage A" and returned unchanged stays "StorageA".
                        if (Localization.Helper.TranslationHelper.Translate(dataContext.Name, true) != dialog.Name)
                            dataContext.Name = dialog.Name;
                        dataContext.Key = dialog.Key;
                        MainViewModel.Settings.Library.LibraryStorages.Add(dataContext);
                        return;
                    }

                    if (MainViewModel.Settings.Library.LibraryStorageTypeMatch.Contains(dataContext))
                    {
                        MainViewModel.Settings.Library.LibraryStorageTypeMatch.Remove(dataContext);
                        if (Localization.Helper.TranslationHelper.Translate(dataContext.Name, true) != dialog.Name)
                            dataContext.Name = dialog.Name;
                        dataContext.Key = dialog.Key;
                        MainViewModel.Settings.Library.LibraryStorageTypeMatch.Add(dataContext);
                    }
                }
            }
        }

        private void ButtonAddOperationLibraryStorage_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (MainViewModel == null)
                return;
            
            // Empty name and key seed the dialog; the new entry goes into LibraryStorages.
            LibraryStorageSettingDialog dialog = new LibraryStorageSettingDialog("", "");
            if (dialog.ShowDialog() == true)
            {
                LibraryStorageSettings newLibraryStorageSettings = new LibraryStorageSettings();
                newLibraryStorageSettings.Name = dialog.Name;
                newLibraryStorageSettings.Key = dialog.Key;
                LibraryStorageSettings dataContext = newLibraryStorageSettings;
                MainViewModel.Settings.Library.LibraryStorages.Add(dataContext);
            }
        }

        private void ButtonAddToolLibraryStorage_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (MainViewModel == null)
                return;

            // Same flow as the handler above, but the new entry goes into LibraryStorageTypeMatch.
            LibraryStorageSettingDialog dialog = new LibraryStorageSettingDialog("", "");
            if (dialog.ShowDialog() == true)
            {
                LibraryStorageSettings newLibraryStorageSettings = new LibraryStorageSettings();
                newLibraryStorageSettings.Name = dialog.Name;
                newLibraryStorageSettings.Key = dialog.Key;
                LibraryStorageSettings dataContext = newLibraryStorageSettings;
                MainViewModel.Settings.Library.LibraryStorageTypeMatch.Add(dataContext);
            }
        }
    }
}
