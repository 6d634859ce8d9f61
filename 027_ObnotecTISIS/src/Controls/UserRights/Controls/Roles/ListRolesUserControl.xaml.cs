/*
 * A WPF control lists roles loaded from a UserRightsManager and lets the user pick some to hand
 * back to an enclosing RoleSelectionWindow. The constructor fills Roles from the manager, and
 * setting RightsOwner replaces Roles with a version that leaves out the roles the owner already
 * holds. Selection changes update HasSelectedRoles. Add passes the chosen roles to the window and
 * closes it with a true result, while Cancel closes it with false.
 */
#pragma warning disable

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using TISIS.UserRights.Data;
using TISIS.UserRights.Data.Configuration;
using TISIS.UserRights.Data.Roles;
using Obnotec.TISIS.Controls.UserRights.Helper;
using Obnotec.TISIS.Controls.UserRights.Windows.Configuration;

namespace Obnotec.TISIS.Controls.UserRights.Controls.Roles
{
  /// <summary>
  /// این کنترل فهرستی از نقشها را نمایش می دهد و امکان انتخاب نقشها را فراهم می کند
  /// </summary>
  public partial class ListRolesUserControl: UserControl, INotifyPropertyChanged
  {
    /// <summary>
    /// Registered under the name "RightsOwner" to match the property wrapper. Each change of value
    /// runs OwnerPropertyChangedCallback.
    /// </summary>
    public static readonly DependencyProperty UserProperty = DependencyProperty.Register ("RightsOwner", typeof (RightsOwner), typeof (ListRolesUserControl), new FrameworkPropertyMetadata (new PropertyChangedCallback (OwnerPropertyChangedCallback)));

    private ObservableCollection<Role> _roles;
    private bool                       _hasSelectedRoles;
    private UserRightsManager          _userRightsManager;

    public ListRolesUserControl()
    {
      InitializeComponent ();

      URManager = new UserRightsManager ();
      // Copies the manager's roles into a new observable collection, so later replacements of
      // Roles leave the manager's list alone.
      Roles     = new ObservableCollection<Role> (URManager.Roles);
    }

    private static void OwnerPropertyChangedCallback (DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
    {
      var self = _DependencyObject as ListRolesUserControl;
      if (self != null)
        self.Roles = self.GetAvailableRoles().ToObservableCollection();
    }

    private ObservableCollection<Role> GetAvailableRoles()
    {
      // Filtering starts from the current Roles, not from the manager, so each owner change
      // removes roles from whatever is already shown.
      ObservableCollection<Role> availableRoles = Roles.ToObservableCollection ();
      foreach (Role ownerRole in RightsOwner.Roles)
      {
        // Contains and Remove rely on Role's equality.
        if (availableRoles.Contains (ownerRole))
          availableRoles.Remove (ownerRole);
      }

      return availableRoles;
    }

    public RightsOwner RightsOwner
    {
      get { return (RightsOwner) GetValue (UserProperty); }
      set { SetValue (UserProperty, value); }
    }

    public ObservableCollection<Role> Roles
    {
      get { return _roles; }
      set
      {
        _roles = value;
        OnPropertyChanged ();
      }
    }

    /// <summary>
    /// اگر فهرست نقش های انتخاب شده دارای عضو باشد این خصوصیت درست مقداردهی خواهد شد
    /// </summary>
    public bool HasSelectedRoles
    {
      get { return _hasSelectedRoles; }
      set
      {
        _hasSelectedRoles = value;
        OnPropertyChanged ();
      }
    }

    public UserRightsManager URManager
    {
      get { return _userRightsManager; }
      set { _userRightsManager = value; }
    }

    public event PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged ([CallerMemberName] string _PropertyName = null)
    {
      var handler = PropertyChanged;
      handler?.Invoke (this, new PropertyChangedEventArgs (_PropertyName));
    }

    private void Cancel_OnClick (object _Sender, RoutedEventArgs _E)
    {
      // If the control is not inside a RoleSelectionWindow, Cancel does nothing.
      var roleSelectionWindow = VisualTreeHelpers.FindAncestor<RoleSelectionWindow> (this);
      if (roleSelectionWindow != null)
      {
        roleSelectionWindow.DialogResult = false;
        roleSelectionWindow.Close ();
      }
    }

    private void Add_OnClick (object _Sender, RoutedEventArgs _E)
    {
      List<Role> selectedRoles = new List<Role> ();

      foreach (object selectedItem in RolesList.SelectedItems)
      {
        Role selectedRole = selectedItem as Role;
        if (selectedRole != null)
        {
          Guid selectedRoleId = selectedRole.RoleId;

          // Each selected role is looked up again by RoleId among the manager's roles, so the
          // returned objects are the manager's instances. Ids with no match are dropped.
          Role refinedSelectedRole = URManager.Roles.FirstOrDefault (_Role => _Role.RoleId == selectedRoleId);
          if (refinedSelectedRole != null)
            selectedRoles.Add (refinedSelectedRole);
        }
      }

      var roleSelectionWindow = VisualTreeHelpers.FindAncestor<RoleSelectionWindow> (this);
      if (roleSelectionWindow != null)
      {
        // With nothing matched, the window stays open and ReturningRoles is left unchanged.
        if (selectedRoles.Count > 0)
        {
          roleSelectionWindow.ReturningRoles = selectedRoles;
          roleSelectionWindow.DialogResult   = true;
          roleSelectionWindow.Close ();
        }
      }
    }

    private void Roles_OnSelectionChanged (object _Sender, SelectionChangedEventArgs _E)
    {
      // For example, selecting two items gives a count of 2 and sets HasSelectedRoles to true.
      // Clearing the selection gives 0 and sets it to false.
      if (_Sender is ListView listView)
        HasSelectedRoles = listView.SelectedItems.Count > 0;
    }
  }
}
