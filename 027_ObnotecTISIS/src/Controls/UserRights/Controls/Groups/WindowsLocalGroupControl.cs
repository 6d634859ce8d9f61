/*
 * Edits a Windows local group in a WPF panel. The parameterised constructor lists the groups that
 * use Windows account login, sorted by name, and preselects the one with the same WindowsIdentity
 * as the edited Group. Picking another entry copies its identity and Windows group name into that
 * Group.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using TISIS.UserRights.Data.Groups;
using static TISIS.UserRights.Data.UserRightsManager;

namespace Obnotec.TISIS.Controls.UserRights.Controls.Groups
{
  /// <summary>
  /// Panou de configurare a unui grup local din windows
  /// </summary>
  public partial class WindowsLocalGroupControl : UserControl, INotifyPropertyChanged, IGroupControl
  {
    #region fields...

    private Group m_Group;

    private WindowsLocalGroup m_SelectedGroup;

    private ObservableCollection<Group> m_LocalGroups = new ObservableCollection<Group>();

    #endregion







    public WindowsLocalGroupControl()
    {
      InitializeComponent();
    }

    public WindowsLocalGroupControl(Group _Group)
    {
      Group = _Group;
      // Set before InitializeComponent so the XAML bindings resolve against this instance.
      DataContext = this;
      InitializeComponent();

      // The setter raises PropertyChanged, so the bound list shows this filtered set.
      LocalGroups = new ObservableCollection<Group>(UserRightsManager.Instance.Groups
        .Where(c => c.NET_AssignedLoginMethod == LoginMethod.WindowsAccount_And_Password)
        .OrderBy(c => c.Name));

      var windowsLocalGroup = Group as WindowsLocalGroup;
      if (windowsLocalGroup != null)
      {
        // Matching is by WindowsIdentity value, not by reference; SelectedGroup stays null when
        // nothing matches.
        SelectedGroup = LocalGroups.Where(c => c is WindowsLocalGroup && ((WindowsLocalGroup)c).WindowsIdentity == windowsLocalGroup.WindowsIdentity).FirstOrDefault() as WindowsLocalGroup;
      }
    }







    #region Bindings

    public Group Group { get => m_Group; set => m_Group = value; }

    public bool IsGroupNameValid { 
      // Valid only when the text is non-blank and no existing group has exactly that name,
      // compared case-sensitively with ==.
      get => false == string.IsNullOrWhiteSpace(groupNameTextBox.Text) //CHECK: Nu este goala
        && UserRightsManager.Instance.Groups.Count(g => g.Name == groupNameTextBox.Text) == 0; } //CHECK: Nu exista.

    public ObservableCollection <Group> LocalGroups { get => m_LocalGroups; set { m_LocalGroups = value; OnPropertyChanged(); } }

    public WindowsLocalGroup SelectedGroup { get => m_SelectedGroup; set { m_SelectedGroup = value; OnPropertyChanged(); } }


    #region INotifyPropertyChanged

    public event PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// CallerMemberName fills in the calling property's name.
    /// </summary>
    protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName)); }

    #endregion

    #endregion

    #region UI handlers...



    private void Selector_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
    {
      try
      {
        var g = Group as WindowsLocalGroup;
        // If Group is not a WindowsLocalGroup or nothing is selected, this throws; the exception
        // is logged and rethrown.
        g.WindowsIdentity = SelectedGroup.WindowsIdentity;
        g.WindowsGroupName = SelectedGroup.WindowsGroupName;
      }
      catch (Exception ex) { Debug.WriteLine(ex); throw; }
    }

    #endregion

  }
}
