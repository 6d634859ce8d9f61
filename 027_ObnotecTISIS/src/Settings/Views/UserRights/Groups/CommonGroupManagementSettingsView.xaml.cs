/*
 * Settings view for creating, editing and deleting user-rights groups shown as a bound list. Each
 * handler casts the inherited SettingsManager to UserRightsManager and changes the group
 * collection only through RemoveGroup and AddGroup. Edit and delete buttons find their group
 * through the clicked button's DataContext. Creation and editing open a modal GroupEditionWindow,
 * and changes are applied only when the dialog returns true.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Obnotec.TISIS.Controls.UserRights.Windows.Configuration;
using Obnotec.TISIS.Settings.Controls;
using TISIS.UserRights.Data;
using TISIS.UserRights.Data.Groups;

namespace Obnotec.TISIS.Settings.Views.UserRights.Groups
{
    /// <summary>
    /// Logique d'interaction pour CommonGroupManagementSettingsView.xaml
    /// </summary>
    public partial class CommonGroupManagementSettingsView : SettingsControl
    {
        public CommonGroupManagementSettingsView()
        {
            InitializeComponent();
        }

        private void ModifyGroupButton_Click(object _Sender, RoutedEventArgs e)
        {
            UserRightsManager _UserRightsManager = SettingsManager as UserRightsManager;
            // The sender must be a Button whose DataContext is the Group for that row; the ID is
            // read before any manager check.
            Guid _GroupID = ((Group)((Button)_Sender).DataContext).ID;

            if (SettingsManager != null)
            {
                // The group is looked up again in the manager's list by ID, so the window edits
                // the stored instance; if no group matches, nothing happens.
                Group _GroupToModify = _UserRightsManager.Groups.FirstOrDefault(_Group => _Group.ID == _GroupID);

                if (_GroupToModify != null)
                {
                    GroupEditionWindow _GroupEditionWindow = new GroupEditionWindow(GroupEditionWindow.EditionMode.GROUP_MODIFICATION, _GroupToModify);
                    // ShowDialog blocks until the window closes; a false or null result leaves the
                    // groups untouched.
                    bool? _DialogResult = _GroupEditionWindow.ShowDialog();

                    if (_DialogResult.HasValue)
                    {
                        if (_DialogResult == true)
                        {
                            Group _GroupResult = _GroupEditionWindow.Group;

                            if (_UserRightsManager != null)
                            {
                                // The edit is applied by removing the original group by its ID and
                                // then adding the group returned by the window.
                                _UserRightsManager.RemoveGroup(_GroupToModify.ID);
                            }
                            if (_UserRightsManager != null)
                            {
                                _UserRightsManager.AddGroup(_GroupResult);
                            }
                        }
                    }
                }
            }
        }
        private void DeleteGroupButton_Click(object _Sender, RoutedEventArgs e)
        {
            // Both texts come from the translation manager; only a Yes answer goes on to delete.
            if (MessageBox.Show(global::TISIS.Localization.TranslationManager.Get["862db36a8eca9083eddeb06245dd13b2"], global::TISIS.Localization.TranslationManager.Get["0d1eae3e03a6364800a31b9da56afa40"], MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                UserRightsManager _UserRightsManager = SettingsManager as UserRightsManager;
                Guid _GroupID = ((Group)((Button)_Sender).DataContext).ID;

                if (SettingsManager != null && _UserRightsManager != null)
                {
                    _UserRightsManager.RemoveGroup(_GroupID);
                }
            }
        }

        private void AddGroupButton_Click(object sender, RoutedEventArgs e)
        {
            UserRightsManager _UserRightsManager = SettingsManager as UserRightsManager;
            // Creation mode passes no group; after confirmation the window's Group property holds
            // the new group.
            GroupEditionWindow _GroupEditionWindow = new GroupEditionWindow(GroupEditionWindow.EditionMode.GROUP_CREATION, null);
            bool? _DialogResult = _GroupEditionWindow.ShowDialog();

            if (_DialogResult.HasValue)
            {
                if (_DialogResult == true)
                {
                    Group _GroupResult = _GroupEditionWindow.Group;

                    if (_UserRightsManager != null)
                    {
                        _UserRightsManager.AddGroup(_GroupResult);
                    }
                }
            }
        }
    }
}
