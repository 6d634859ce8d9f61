using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using TISIS.UserRights.Data;
using TISIS.UserRights.Data.Users;

namespace Obnotec.TISIS.Controls.UserRights.Controls.Users
{
    /// <summary>
    /// Editor of an application (TISIS) account in the user edition window: its name, password and the
    /// password typed again. The window asks it to check the values before OK and whether the account
    /// was changed when it closes.
    /// </summary>
    public partial class TISISUserControl : UserControl, INotifyPropertyChanged
    {
        private User m_User;
        private readonly string m_InitialName;
        private readonly string m_InitialPassword;

        public TISISUserControl()
        {
            InitializeComponent();
        }

        public TISISUserControl(User _User)
        {
            User = _User;
            m_InitialName = _User?.Name;
            m_InitialPassword = (_User as TISISUser)?.Password;
            DataContext = this;
            InitializeComponent();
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

        /// <summary>
        /// The name must not be blank and no other account may have it (case-insensitive); a password
        /// that was typed must match its confirmation.
        /// </summary>
        public bool CheckUserValues()
        {
            if (User == null || string.IsNullOrWhiteSpace(User.Name))
                return false;
            if (UserRightsManager.Instance.Users.Any(_U => _U.GUID != User.GUID && string.Equals(_U.Name, User.Name, StringComparison.CurrentCultureIgnoreCase)))
                return false;
            TISISUser l_User = User as TISISUser;
            if (l_User != null && l_User.Password != null && !l_User.Password.Equals(l_User.ConfirmationPassword))
                return false;
            return true;
        }

        /// <summary>True when the name or the password differs from the values the editor was opened with.</summary>
        public bool IsUserModified()
        {
            if (User == null)
                return false;
            return User.Name != m_InitialName || (User as TISISUser)?.Password != m_InitialPassword;
        }

        private void PasswordBox_OnPasswordChanged(object _Sender, RoutedEventArgs _E)
        {
            if (User is TISISUser l_User)
                l_User.Password = passwordBox.Password;
        }

        private void ConfirmationPasswordBox_OnPasswordChanged(object _Sender, RoutedEventArgs _E)
        {
            if (User is TISISUser l_User)
                l_User.ConfirmationPassword = confirmationPasswordBox.Password;
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
