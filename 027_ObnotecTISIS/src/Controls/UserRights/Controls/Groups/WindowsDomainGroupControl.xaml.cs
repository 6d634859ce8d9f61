/*
 * Lets the user link a group to a Windows domain group. The constructor loads the group's roles
 * and all Windows-domain groups sorted by name, preselects the entry whose Id matches the edited
 * group, and sets itself as DataContext so the XAML binds to its properties. When the selection
 * changes, the chosen group's Id and LdapPath are copied into the edited Group.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

using System.Windows;
using System.Windows.Controls;
using TISIS.UserRights.Data;
using TISIS.UserRights.Data.Groups;
using TISIS.UserRights.Data.Roles;

namespace Obnotec.TISIS.Controls.UserRights.Controls.Groups
{
    /// <summary>
    /// Interaction logic for WindowsDomainGroupControl.xaml
    /// </summary>
    public partial class WindowsDomainGroupControl : UserControl, INotifyPropertyChanged, IGroupControl
    {
        private ObservableCollection<Group> _DomainGroups = new ObservableCollection<Group>();
        /// <summary>
        /// Starts as an empty instance; the constructor replaces it only when Group is a
        /// WindowsDomainGroup, and with null if no Id matches.
        /// </summary>
        private WindowsDomainGroup _SelectedGroup = new WindowsDomainGroup();

        #region Constructors

        /// <summary>
        /// Sets no DataContext and loads nothing, so Group and Roles stay null.
        /// </summary>
        public WindowsDomainGroupControl()
        {
            InitializeComponent();

        }

        public WindowsDomainGroupControl(Group _Group)
        {
            #region Validate state

            Debug.Assert(_Group != null);

            #endregion

            Group = _Group;
            // Set before InitializeComponent, so the XAML bindings resolve against this instance's
            // loaded collections.
            DataContext = this;
            Roles = new ObservableCollection<Role>(UserRightsManager.Instance.GetUserRoles(Group).ToList());

            DomainGroups =
                new ObservableCollection<Group>(UserRightsManager.Instance.GetAllGroups(UserRightsManager.LoginMethod.WindowsDomain).OrderBy(_X => _X.Name));

            var windowsDomainGroup = Group as WindowsDomainGroup;
            if (windowsDomainGroup != null)
                SelectedGroup = (WindowsDomainGroup)DomainGroups.FirstOrDefault(_X => _X is WindowsDomainGroup domainGroup && domainGroup.Id == windowsDomainGroup.Id);

            InitializeComponent();
        }

        #endregion

        #region Properties

        public Group Group { get; set; }
        /// <summary>
        /// True when the text is non-empty and no domain group has exactly that name, compared
        /// case-sensitively; e.g. "Admins" fails if "Admins" is listed but passes against "admins".
        /// </summary>
        public bool IsGroupNameValid => !string.IsNullOrEmpty(groupNameTextBox.Text) && 
                                        (DomainGroups.Any(windowsDomainGroup => string.Equals(windowsDomainGroup.Name, groupNameTextBox.Text)) ? 1 : 0)
                                        == 0;
        public WindowsDomainGroup SelectedGroup
        {
            get => _SelectedGroup;
            set
            {
                _SelectedGroup = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<Group> DomainGroups
        {
            get => _DomainGroups;
            set
            {
                _DomainGroups = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<Role> Roles { get; set; }

        #endregion

        private void Selector_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
        {
            try
            {
                // Group must be a WindowsDomainGroup here; any exception is sent to Telemetry and
                // rethrown.
                var windowsDomainGroup = Group as WindowsDomainGroup;
                windowsDomainGroup.Id = SelectedGroup.Id;
                windowsDomainGroup.LdapPath = SelectedGroup.LdapPath;
            }
            catch (Exception exc)
            {
                Telemetry.Instance.TrackException(exc);
                throw;
            }
        }

        #region PropertyChanged Event

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copied to a local so the handler cannot become null between the check and the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
        #endregion
    }
}
