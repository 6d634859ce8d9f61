/*
 * Manages the operation and tool library storage lists in the library settings. The delete and
 * edit handlers get the chosen LibraryStorageSettings from the clicked button's Tag and the
 * MainViewModel from DataContext. They then find which of Settings.Library.OperationStorages or
 * ToolStorages holds the entry, checking operation storages first. The add handlers open the same
 * LibraryStorageSettingDialog with empty fields and append a new entry to one list. Stored names
 * are passed through LocalizationManager for display, so a Name can act as a lookup key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using Obnotec.TISIS.Settings.Configuration;
using Obnotec.TISIS.Controls.Library;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Settings
{
    /// <summary>
    /// Interaction logic for LibrarySettingsView.xaml
    /// </summary>
    public partial class LibrarySettingsView : UserControl
    {
        private global::TISIS.UserRights.Data.UserRightsManager LoadUserRightsManager;

        public LibrarySettingsView()
        {
            this.InitializeComponent();
            // The user rights manager is fetched once per view through InstanceOf and kept in the
            // field.
            LoadUserRightsManager = global::TISIS.UserRights.Data.UserRightsManager.InstanceOf();
        }

        private void ButtonDeleteLibraryStorage_OnClick(object _Sender, RoutedEventArgs _E)
        {
            MainViewModel viewModel = this.DataContext as MainViewModel;
            LibraryStorageSettings deleteLibrayStorage = (_Sender as Button).Tag as LibraryStorageSettings;
            // Nothing happens unless the button carries a storage entry and a data context is set.
            if (deleteLibrayStorage != null)
            {
                if (this.DataContext != null)
                {
                    // The question text comes from the "DeleteAsk" resource and the localized
                    // storage name is the caption, so any answer but Yes keeps the entry.
                    if (MessageBox.Show(LocalizationManager.GetString("DeleteAsk"), LocalizationManager.GetString(deleteLibrayStorage.Name), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        // Operation storages are searched first, so an entry is removed from at
                        // most one list, and an entry found in neither list stays where it is.
                        if (viewModel.Settings.Library.OperationStorages.Contains(deleteLibrayStorage))
                        {
                            viewModel.Settings.Library.OperationStorages.Remove(deleteLibrayStorage);
                        }
                        else if (viewModel.Settings.Library.ToolStorages.Contains(deleteLibrayStorage))
                        {
                            viewModel.Settings.Library.ToolStorages.Remove(deleteLibrayStorage);
                        }
                    }
                }
            }
        }

        private void ButtonEditLibraryStorage_OnClick(object _Sender, RoutedEventArgs _E)
        {
            MainViewModel viewModel = this.DataContext as MainViewModel;
            LibraryStorageSettings editLibraryStorage = (_Sender as Button).Tag as LibraryStorageSettings;
            if (editLibraryStorage != null)
            {
                if (this.DataContext != null)
                {
                    // The dialog is prefilled with the localized name and the current path, so the
                    // user edits what they saw.
                    LibraryStorageSettingDialog libraryStorageSettingDialog = new LibraryStorageSettingDialog(LocalizationManager.GetString(editLibraryStorage.Name), editLibraryStorage.Path);

                    // Only a true result applies changes, and cancelling or closing the dialog
                    // leaves the entry as it was.
                    if (libraryStorageSettingDialog.ShowDialog() == true)
                    {
                        if (viewModel.Settings.Library.OperationStorages.Contains(editLibraryStorage))
                        {
                            // The same object is taken out, changed and added back into the list
                            // it came from.
                            viewModel.Settings.Library.OperationStorages.Remove(editLibraryStorage);
                            // Name is replaced only when the dialog text differs from the
                            // localized display name. For example, a Name "OpLib" shown as
                            // "Operations" stays "OpLib" if left unchanged, and becomes "Mine" if
                            // the user types "Mine".
                            if (LocalizationManager.GetString(editLibraryStorage.Name) != libraryStorageSettingDialog.LibraryName)
                                editLibraryStorage.Name = libraryStorageSettingDialog.LibraryName;
                            editLibraryStorage.Path = libraryStorageSettingDialog.LibraryPath;
                            viewModel.Settings.Library.OperationStorages.Add(editLibraryStorage);
                        }
                        else if (viewModel.Settings.Library.ToolStorages.Contains(editLibraryStorage))
                        {
                            // These are the same remove, update and re-add steps as for operation
                            // storages.
                            viewModel.Settings.Library.ToolStorages.Remove(editLibraryStorage);
                            if (LocalizationManager.GetString(editLibraryStorage.Name) != libraryStorageSettingDialog.LibraryName)
                                editLibraryStorage.Name = libraryStorageSettingDialog.LibraryName;
                            editLibraryStorage.Path = libraryStorageSettingDialog.LibraryPath;
                            viewModel.Settings.Library.ToolStorages.Add(editLibraryStorage);
                        }
                    }
                }
            }
        }

        private void ButtonAddOperationLibraryStorage_OnClick(object _Sender, RoutedEventArgs _E)
        {
            MainViewModel viewModel = this.DataContext as MainViewModel;
            // Empty name and path give the user a blank form.
            LibraryStorageSettingDialog libraryStorageSettingDialog = new LibraryStorageSettingDialog("", "");

            if (libraryStorageSettingDialog.ShowDialog() == true)
            {
                // The dialog text is stored as entered, with no localization lookup and no
                // duplicate check before the entry is appended.
                LibraryStorageSettings newLibraryStorage = new LibraryStorageSettings();
                newLibraryStorage.Name = libraryStorageSettingDialog.LibraryName;
                newLibraryStorage.Path = libraryStorageSettingDialog.LibraryPath;
                viewModel.Settings.Library.OperationStorages.Add(newLibraryStorage);
            }
        }

        private void ButtonAddToolLibraryStorage_OnClick(object _Sender, RoutedEventArgs _E)
        {
            MainViewModel viewModel = this.DataContext as MainViewModel;
            LibraryStorageSettingDialog libraryStorageSettingDialog = new LibraryStorageSettingDialog("", "");

            if (libraryStorageSettingDialog.ShowDialog() == true)
            {
                // This matches the operation handler, except the new entry goes into tool
                // storages.
                LibraryStorageSettings newLibraryStorage = new LibraryStorageSettings();
                newLibraryStorage.Name = libraryStorageSettingDialog.LibraryName;
                newLibraryStorage.Path = libraryStorageSettingDialog.LibraryPath;
                viewModel.Settings.Library.ToolStorages.Add(newLibraryStorage);
            }
        }
    }
}
