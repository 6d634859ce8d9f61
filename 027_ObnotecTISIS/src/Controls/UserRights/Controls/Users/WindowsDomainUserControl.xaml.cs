/*
 * Lets a user pick a Windows domain account for an existing User object. The second constructor
 * loads the domain accounts from the rights handler, sorts them by display name and preselects the
 * one whose SamAccountName matches the edited user. When the selection changes, the chosen
 * account's name, domain and display name are copied onto the edited User and a User change is
 * announced.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using TISIS.UserRights.Data.Roles;
using TISIS.UserRights.Data.Users;
using System.Collections.ObjectModel;
using System.DirectoryServices.AccountManagement;
using ContextType = System.DirectoryServices.AccountManagement.ContextType;

namespace Obnotec.TISIS.Controls.UserRights.Controls.Users
{
    /// <summary>
    /// Interaction logic for WindowsDomainUserControl.xaml
    /// </summary>
    public partial class WindowsDomainUserControl : UserControl, INotifyPropertyChanged
    {
        private User m_User;
        /// <summary>
        /// Starts as an empty instance, so the view reads a non-null value until the constructor
        /// replaces it for domain users.
        /// </summary>
        private WindowsDomainUser m_SelectedUser = new WindowsDomainUser();
        private ObservableCollection<Role> _Roles;

        private ObservableCollection<User> _DomainMachineUsers = new ObservableCollection<User>();

        public WindowsDomainUserControl()
        {
            InitializeComponent();
        }

        public WindowsDomainUserControl(User _User)
        {
            User = _User;
            // DataContext and both collections are set before InitializeComponent, so the XAML
            // bindings read filled data as soon as they are created.
            DataContext = this;
            // A snapshot copy, so later changes to User.Roles do not reach this collection.
            Roles = new ObservableCollection<Role>(User.Roles.ToList());
            DomainMachineUsers = new ObservableCollection<User>(UserRightsHandlersManager.GetHandler().GetWindowsUsers(ContextType.Domain).OrderBy(_U => _U.DisplayName));

            // Matches on SamAccountName only. If no domain account matches, FirstOrDefault yields
            // null and SelectedUser becomes null.
            if (User is WindowsDomainUser _User2)
                SelectedUser = (WindowsDomainUser)DomainMachineUsers.FirstOrDefault(_U => _U is WindowsDomainUser _DomainUser && _DomainUser.SamAccountName == _User2.SamAccountName);

            InitializeComponent();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public User User
        {
            get { return m_User; }
            set { m_User = value; }
        }

        public WindowsDomainUser SelectedUser
        {
            get { return m_SelectedUser; }
            set
            {
                m_SelectedUser = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<User> DomainMachineUsers
        {
            get { return _DomainMachineUsers; }
            set
            {
                _DomainMachineUsers = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<Role> Roles
        {
            get { return _Roles; }
            set { _Roles = value; }
        }

        private void Selector_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
        {
            try
            {
                // Edits the passed-in object in place rather than replacing it. User must be a
                // WindowsDomainUser and SelectedUser must be non-null; otherwise the exception is
                // written to the console and rethrown.
                var _User = User as WindowsDomainUser;
                _User.SamAccountName = SelectedUser.SamAccountName;
                _User.Domain = SelectedUser.Domain;
                _User.DisplayName = SelectedUser.DisplayName;

                OnPropertyChanged(nameof(User));
            }
            catch (Exception _Ex)
            {
                Console.WriteLine(_Ex);
                throw;
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            var _EventHandler = PropertyChanged;
            _EventHandler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
