/*
 * A WPF dialog for creating or editing a user whose kind is picked from a combo box. The
 * constructor flags user edition as active on the UserRightsManager singleton and works on a new
 * User object instead of the passed one. It fills the combo with TISIS and local Windows entries,
 * plus a domain entry on domain machines, and preselects one. Changing the selection swaps in a
 * control bound to User; in creation mode it also replaces User with an instance of the chosen
 * kind. OK validates and sets DialogResult to true, and closing clears the active flag.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using TISIS.UserRights.Data;
using TISIS.UserRights.Data.Roles;
using TISIS.UserRights.Data.Users;
using Obnotec.TISIS.Controls.UserRights.Controls.Users;
using Obnotec.TISIS.Controls.UserRights.Windows.Helpers;
using Obnotec.TISIS.Common.Controls;
using MeldeRix.Extensions;

namespace Obnotec.TISIS.Controls.UserRights.Windows.Configuration
{
  /// <summary>
  ///     Interaction logic for UserEditionWindow.xaml
  /// </summary>
  public partial class UserEditionWindow : TISISWindow, INotifyPropertyChanged
  {
    #region Enums

    /// <summary>
    /// Add and Creation equal newUser, and Modify and Edition equal editUser, so each comparison
    /// with newUser or editUser also matches its aliases.
    /// </summary>
    public enum EditionMode { newUser, editUser, Add = newUser, Modify = editUser, Creation = newUser, Edition = editUser }

    #endregion

    #region Attributes

    private UserRightsManager _RM;
    private UserControl _CurrentContent;
    private User _User;
    private EditionMode _EditionMode;
    private ObservableCollection<Tuple<Type, string>> _CmbContent;
    private Tuple<Type, string> _CmbSelectedItem;

    #endregion

    #region Properties

    public User User
    {
      get { return _User; }
      set { _User = value; }
    }
    /// <summary>
    /// True only in creation mode, which is also the only mode in which Selector_OnSelectionChanged
    /// replaces the User instance with another kind.
    /// </summary>
    public bool IsCBEnabled => _EditionMode == EditionMode.newUser;

    public UserControl CurrentContent
    {
      get { return _CurrentContent; }
      set
      {
        _CurrentContent = value;
        OnPropertyChanged("CurrentContent");
      }
    }
    public ObservableCollection<Tuple<Type, string>> CmbContent
    {
      get { return _CmbContent; }
      private set { _CmbContent = value; }
    }
    /// <summary>
    /// Raises no PropertyChanged, so setting it after DataContext is assigned does not refresh a
    /// binding.
    /// </summary>
    public Tuple<Type, string> CmbSelectedItem
    {
      get => _CmbSelectedItem;
      set => _CmbSelectedItem = value;
    }

    #endregion

    #region Constructors

    public UserEditionWindow(UserEditionWindow.EditionMode _Mode, User _userEdited = null)
    {
      // Set before anything else; UserEditionWindow_OnClosing sets it back to false on every
      // close.
      UserRightsManager.getInstance().IsUserEditionActive = true;
      this.InitializeComponent();
      _EditionMode = _Mode;

      if (_userEdited != null)
      {
        User = new User(_userEdited);
      }
      else
      {
        User = new User();
        // Starts with an empty role set so the IsEmpty check in ButtonOK_OnClick and the HashSet
        // copy on kind change have a set to use.
        User.Roles = new System.Collections.Generic.HashSet<Role>();
      }

      ObservableCollection<Tuple<Type, string>> _Cmb = new ObservableCollection<Tuple<Type, string>>
      {
        new Tuple<Type, string>(typeof(TISISUser),
                     (string)FindResource("userTitle")),
        new Tuple<Type, string>(typeof(WindowsLocalUser),
                     (string)FindResource("localUserTitle"))
      };

      // Any exception from the domain check is swallowed, and the domain entry is then left out.
      try
      {
        if (global::TISIS.UserRights.Helper.ExternalSourceManager.getInstance().IsDomainMachine)
          _Cmb.Add(new Tuple<Type, string>(typeof(WindowsDomainUser),
                     (string)FindResource("domainUserTitle")));
      }
      catch (Exception)
      {
      }
      CmbContent = _Cmb;

      if (_EditionMode == EditionMode.newUser)
      {
        CmbSelectedItem = CmbContent.FirstOrDefault();
      }
      else
      {
        // Matches on the exact runtime type. If no entry matches, or no user was passed,
        // CmbSelectedItem stays null.
        Tuple<Type, string> _Found = CmbContent.FirstOrDefault(
            _Item => _Item.Item1 == _userEdited?.GetType());
        if (_Found != null)
        {
          CmbSelectedItem = _Found;
        }
      }

      _RM = UserRightsManager.getInstance();
      // Assigned last, after User, CmbContent and CmbSelectedItem already hold their starting
      // values.
      this.DataContext = this;
    }

    #endregion

    #region Events

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    }

    private void ButtonCancel_OnClick(object _Sender, RoutedEventArgs _E)
    {
      DialogResult = false;
      this.Close();
    }

    private void ButtonOK_OnClick(object _Sender, RoutedEventArgs _E)
    {
      // Only content that is a TisisUserControl is checked; a failed check leaves the window open.
      if (this.CurrentContent as TisisUserControl != null)
      {
        if (!(this.CurrentContent as TisisUserControl).CheckUserValues())
        {
          MessageBox.Show((string)FindResource("Windows_InvalidValuesCheck"), "", MessageBoxButton.OK, MessageBoxImage.Warning);
          return;
        }
      }

      bool _Allow = true;
      // A user with no roles is accepted only if the question is answered Yes.
      if (User.Roles.IsEmpty())
      {
        if (MessageBox.Show((string)FindResource("Windows_NoProfileCheck"), "", MessageBoxButton.YesNo,
              MessageBoxImage.Question) == MessageBoxResult.No)
        {
          _Allow = false;
        }
      }
      // Password rules apply only when a new TISISUser is created. For example, password "a" with
      // confirmation "b" fails Equals, shows a warning and keeps the dialog open.
      if (User is TISISUser && _EditionMode == EditionMode.newUser)
      {
        if (((TISISUser)User).Password == null)
        {
          MessageBox.Show((string)FindResource("Windows_NoPasswordCheck"), "", MessageBoxButton.OK, MessageBoxImage.Warning);
          _Allow = false;
        }
        else if (!((TISISUser)User).Password.Equals(((TISISUser)User).ConfirmationPassword))
        {
          MessageBox.Show((string)FindResource("Windows_InvalidConfirmationPasswordCheck"), "", MessageBoxButton.OK, MessageBoxImage.Warning);
          _Allow = false;
        }
      }
      if (_Allow)
      {
        DialogResult = true;
        this.Close();
      }
    }

    private void Selector_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
    {
      if (CmbSelectedItem.Item1 == typeof(TISISUser))
      {
        // Only Roles, copied into a new set, and Name carry over to the new instance. For example,
        // switching TISIS to local to TISIS yields a fresh TISISUser with the same name and roles.
        if ((User.GetType() != typeof(TISISUser)) && (_EditionMode == EditionMode.newUser))
        {
          User _User = new TISISUser();
          _User.Roles = new System.Collections.Generic.HashSet<Role>(User.Roles);
          _User.Name = User.Name;
          User = _User;
        }
        // In edit mode the existing User is kept, and the new control is bound to it.
        CurrentContent = new TISISUserControl(User);
      }
      else if (CmbSelectedItem.Item1 == typeof(WindowsLocalUser))
      {
        if ((User.GetType() != typeof(WindowsLocalUser)) && _EditionMode == EditionMode.newUser)
        {
          User _User = new WindowsLocalUser();
          _User.Roles = new System.Collections.Generic.HashSet<Role>(User.Roles);
          _User.Name = User.Name;
          User = _User;
        }
        CurrentContent = new LocalOSUserControl(User);
      }
      else if (CmbSelectedItem.Item1 == typeof(WindowsDomainUser))
      {
        if ((User.GetType() != typeof(WindowsDomainUser)) && _EditionMode == EditionMode.newUser)
        {
          User _User = new WindowsDomainUser();
          _User.Roles = new System.Collections.Generic.HashSet<Role>(User.Roles);
          _User.Name = User.Name;
          User = _User;
        }
        CurrentContent = new DomainOSUserControl(User);
      }
    }

    private void UserEditionWindow_OnClosing(object _Sender, System.ComponentModel.CancelEventArgs _E)
    {
      TisisUserControl _TempControl = this.CurrentContent as TisisUserControl;
      if (_TempControl != null)
      {
        _TempControl.IsUserModified();
      }
      // Runs on every close path, whether OK, Cancel or the title bar, so the flag set in the
      // constructor is always cleared.
      UserRightsManager.getInstance().IsUserEditionActive = false;
    }

    #endregion
  }
}
