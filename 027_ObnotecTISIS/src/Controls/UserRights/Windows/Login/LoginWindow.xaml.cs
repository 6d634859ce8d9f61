/*
 * Runs a login dialog: the user picks an account kind in a combo box, enters credentials, and
 * confirms with the button or with Enter. The window is its own data context, so the combo box and
 * user name field bind to its properties, while the password is read straight from the password
 * box. Changing the selection clears or prefills the fields. On confirm, the selected kind decides
 * which login calls go to the shared UserRightsManager instance, and success ends the dialog by
 * setting DialogResult.
 */
namespace Obnotec.TISIS.Controls.UserRights.Windows.Login {
  using System;
  using System.Collections.ObjectModel;
  using System.ComponentModel;
  using System.Linq;
  using System.Runtime.CompilerServices;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Input;
  using Obnotec.TISIS.Common.Controls;
  using global::TISIS.UserRights.Data;
  using global::TISIS.UserRights.Data.Users;
  /// <summary>Interaction logic for LoginWindow.xaml</summary>
  public partial class LoginWindow: TISISWindow, INotifyPropertyChanged {
    #region Private Variables
    private Tuple<Type, string> _CmbSelectedItem;
    private ObservableCollection<Tuple<Type, string>> _CmbContent;
    private string _UserName;
    private UserRightsManager _UserRightsManager;
    #endregion Private Variables
    public LoginWindow() {
      InitializeComponent();
      // Bindings in the XAML resolve against this window's own properties.
      DataContext = this;
      _UserRightsManager = UserRightsManager.GetInstance();

      // The TISIS entry is added first, so it becomes the default selection below. Item1 is the
      // account kind that the handlers compare against, and Item2 is the displayed title.
      CmbContent = new ObservableCollection<Tuple<Type, string>>() {
          new Tuple<Type, string>(typeof(TISISUser), Properties.Resources.TISIS_User_Title)
        };
      // The local Windows option is offered only when the check on the manager's TISIS users
      // returns true.
      if (_UserRightsManager.Where(u => u is TISISUser).CheckNullOrEmpty() ) {
        CmbContent.Add(new Tuple<Type, string>(typeof(WindowsLocalUser), Properties.Resources.Windows_Local_User_Title));
      }
      CmbSelectedItem = CmbContent.FirstOrDefault();
    }
    /// <summary>The type of Combobox's selected item</summary>
    public Tuple<Type, string> CmbSelectedItem {
      get { return _CmbSelectedItem; }
      set {
        _CmbSelectedItem = value;
      }
    }
    public ObservableCollection<Tuple<Type, string>> CmbContent {
      get { return _CmbContent; }
      private set {
        _CmbContent = value;

      }
    }
    public string UserName {
      get { return _UserName; }
      set {
        _UserName = value;
        // Raising the change lets the bound user name box show values set from code, such as the
        // Windows user name.
        OnPropertyChanged("UserName");
      }
    }
    #region PropertyChanged Handling
    /// <summary>Combobox selection has changed</summary>
    /// <param name="_Sender"></param>
    /// <param name="_E"></param>
    private void Selector_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E) {
      // Switching to TISIS clears both fields, so a prefilled Windows name is not submitted as a
      // TISIS login.
      if (CmbSelectedItem.Item1 == typeof(TISISUser)) {
        UserName = "";
        passwordBox.Password = "";
        userNameBox.IsEnabled = true;
        passwordBox.IsEnabled = true;
      } else if (CmbSelectedItem.Item1 == typeof(WindowsLocalUser)) {
        //Get Windows username and disable text and password fields
        UserName = Environment.UserName;
        userNameBox.IsEnabled = false;
        passwordBox.IsEnabled = false;
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged(
        [CallerMemberName] string _PropertyName = null) {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
    }
#endregion PropertyChanged Handling
    /// <summary>
    ///  Button click handling
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void LoginButton_Click(object sender, RoutedEventArgs e) {
      ProceedAfterDoLogin();
    }

    private void ProceedAfterDoLogin() {
      // Each branch sets this only on a login it accepts. False falls through to the error message
      // box.
      bool LoggedIn = false;
      //Check for the selected user type
      if (CmbSelectedItem.Item1 == typeof(TISISUser)) {
        // The credential check returns a bool. Only when it passes is a user object built from the
        // manager's resulting user name and passed to the second, method-specific login call.
        if (_UserRightsManager.DoLogIn(this, UserName, passwordBox.Password)) {
          TISISUser Temp = new TISISUser();
          Temp.RootWindow = this;
          Temp.InitialUserName = _UserRightsManager.UserName;
          _UserRightsManager.DoLogIn(UserRightsManager.LoginMethod.ObnotecUser, Temp);
          LoggedIn = true;
        }

      } else if (CmbSelectedItem.Item1 == typeof(WindowsDomainUser)) {
        WindowsDomainUser Temp = new WindowsDomainUser();
        Temp.UserManagerGuid = UserRightsManager.GetInstance().UserManagerGuid;
        Temp.RootWindow = this;
        Temp.Name = UserName;
        if (_UserRightsManager.DoLogIn(Temp)) {
          _UserRightsManager.DoLogIn(UserRightsManager.LoginMethod.WindowsDomainUser, Temp);
          LoggedIn = true;
        }
      } else {
        // Any selection other than the two above lands here, and this path sets LoggedIn without
        // checking a result.
        WindowsLocalUser Temp = new WindowsLocalUser();
        Temp.RootWindow = this;
        Temp.InitialUserName = UserName;
        _UserRightsManager.DoLogIn(UserRightsManager.LoginMethod.WindowsLocalUser, Temp);
        LoggedIn = true;
      }

      if (LoggedIn) {
        // Setting DialogResult on a WPF window shown with ShowDialog closes it and returns true to
        // the caller.
        DialogResult = LoggedIn;
        return;
      }

      var result = MessageBox.Show(Properties.Resources.Invalid_User_MessageBox_Message, Properties.Resources.Invalid_User_MessageBox_Title, MessageBoxButton.OK, MessageBoxImage.Error);
    }

    private void M_PasswordBox_OnKeyDown(object _Sender, KeyEventArgs _E) {
      // Enter in the password box runs the same login path as the button.
      if (_E.Key == Key.Enter)
        ProceedAfterDoLogin();
    }

    private void LoginWindow_OnLoaded(object _Sender, RoutedEventArgs _E) {
      // Focus goes to the user name box so typing can start at once.
      this.RefreshCaption();
      userNameBox.Focus();
    }
  }
}
