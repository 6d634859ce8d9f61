/*
 * Lets the user add, edit and delete the groups of the UserRightsManager held in the control's
 * DataContext. Each row button carries its Group in Tag, and the edit and delete handlers read its
 * GUID from there. Add and edit open a modal GroupEditionWindow and apply its Group only when
 * ShowDialog returns true. An edit replaces the stored group by deleting the original and adding
 * the edited one. Delete first asks for a Yes/No confirmation.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using TISIS.UserRights.Data;
using TISIS.UserRights.Data.Groups;
using Obnotec.TISIS.Controls.UserRights.Windows.Configuration;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Pilot.Settings.UserRights
{
    /// <summary>
    /// Interaction logic for GroupManagementUserControl.xaml
    /// </summary>
    public partial class GroupManagementUserControl : UserControl, INotifyPropertyChanged
    {
        public GroupManagementUserControl()
        {
            this.InitializeComponent();
        }

        #region Property handling

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When the argument is omitted, CallerMemberName fills in the calling property's name.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion

        #region Buttons Click

        private void ModifyGroupButton_Click(object _Sender, RoutedEventArgs e)
        {

            UserRightsManager resultManager = this.DataContext as UserRightsManager;

            // The sender must be a Button whose Tag is a Group, or these casts throw.
            Guid groupId = ((Group)((Button)_Sender).Tag).GUID;


            // Without a DataContext the click does nothing.
            if (this.DataContext != null)
            {
                // The group is looked up again by GUID in the manager, so a tagged group that the
                // manager no longer holds is ignored.
                Group orieginalGroup = resultManager.GetGroups.FirstOrDefault(w => w.GUID == groupId);

                if (orieginalGroup != null)
                {
                    var ResultGroupEditionWindow = new GroupEditionWindow(GroupEditionWindow.EditionMode.Modify, orieginalGroup);
                    // ShowDialog blocks until the window closes. A null or false result means the
                    // edit is dropped.
                    bool? ResultDialog = ResultGroupEditionWindow.ShowDialog();

                    if (ResultDialog.HasValue)
                    {
                        if (ResultDialog.Value)
                        {
                            var newGroup = ResultGroupEditionWindow.Group;

                            // The original is removed by its GUID before the window's Group is
                            // added, so the edited group takes its place in the manager.
                            resultManager?.DeleteGroup(orieginalGroup.GUID);
                            resultManager?.AddGroup(newGroup);
                        }
                    }
                }
            }
        }

        private void DeleteGroupButton_Click(object _Sender, RoutedEventArgs e)
        {

            // Only a Yes answer deletes. The group is identified by the GUID of the Group in the
            // button's Tag.
            var resMessageBoxResult = MessageBox.Show(LocalizationManager.GetLocalizedString("Delete_Group_Message"),
                                                    LocalizationManager.GetLocalizedString("Delete_Group_Caption"),
                                                    MessageBoxButton.YesNo, MessageBoxImage.Warning);

            if (resMessageBoxResult == MessageBoxResult.Yes)
            {
                UserRightsManager resultManager = this.DataContext as UserRightsManager;

                Guid groupId = ((Group)((Button)_Sender).Tag).GUID;

                if (this.DataContext != null)
                {
                    resultManager?.DeleteGroup(groupId);
                }
            }
        }

        private void AddGroupButton_Click(object sender, RoutedEventArgs e)
        {

            UserRightsManager resultManager = this.DataContext as UserRightsManager;
            // New mode opens the window with no source group.
            var ResultGroupEditionWindow = new GroupEditionWindow(GroupEditionWindow.EditionMode.New);
            bool? ResultDialog = ResultGroupEditionWindow.ShowDialog();

            if (ResultDialog.HasValue)
            {
                if (ResultDialog.Value)
                {
                    Group resultGroup = ResultGroupEditionWindow.Group;
                    // With no UserRightsManager in DataContext, the ?. skips the call and the
                    // created group is discarded.
                    resultManager?.AddGroup(resultGroup);
                }
            }
        }
        #endregion
    }
}
