/*
 * Lets a user pick a local-machine Windows account for an existing User object. The second
 * constructor binds the view to itself, builds it, then loads the machine's accounts sorted by
 * display name. It preselects the account whose SamAccountName matches the edited user. A
 * selection change copies the chosen account's SamAccountName and display name onto the edited
 * User and announces the change.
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
    /// Interaction logic for WindowsLocalUserControl.xaml
    /// </summary>
    public partial class WindowsLocalUserControl : UserControl, INotifyPropertyChanged
    {
        private User m_User;
        /// <summary>
        /// Stays null until a matching account is found, since no default instance is created.
        /// </summary>
        private WindowsLocalUser m_SelectedUser;

        private ObservableCollection<User> _LocalMachineUsers = new ObservableCollection<User>();

        public WindowsLocalUserControl()
        {
            InitializeComponent();
        }

        public WindowsLocalUserControl(User _User)
        {
            User = _User;
            DataContext = this;
            InitializeComponent();
            // This is assigned after InitializeComponent, so the list binding picks it up through
            // the PropertyChanged event raised by this setter.
            LocalMachineUsers = new ObservableCollection<User>(UserRightsHandlersManager.GetHandler().GetWindowsUsers(ContextType.Machine).OrderBy(_U => _U.DisplayName));

            if (User is WindowsLocalUser _User2)
                SelectedUser = (WindowsLocalUser)LocalMachineUsers.FirstOrDefault(_U => _U is WindowsLocalUser _LocalUser && _LocalUser.SamAccountName == _User2.SamAccountName);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public User User
        {
            get { return m_User; }
            set
            {
                m_User = value;
                OnPropertyChanged();
            }
        }

        public WindowsLocalUser SelectedUser
        {
            get { return m_SelectedUser; }
            set
            {
                m_SelectedUser = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<User> LocalMachineUsers
        {
            get { return _LocalMachineUsers; }
            set
            {
                _LocalMachineUsers = value;
                OnPropertyChanged();
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            var _EventHandler = PropertyChanged;
            _EventHandler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        private void Selector_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
        {
            try
            {
                // Updates the passed-in object in place, and Domain is not copied here. User must
                // be a WindowsLocalUser and SelectedUser non-null; otherwise the exception is
                // written to the console and rethrown.
                var _User = User as WindowsLocalUser;
                _User.SamAccountName = SelectedUser.SamAccountName;
                _User.DisplayName = SelectedUser.DisplayName;

                OnPropertyChanged(nameof(User));
            }
            catch (Exception _Ex)
            {
                Console.WriteLine(_Ex);
                throw;
            }
        }
    }
}
