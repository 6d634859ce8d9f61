using System;
using System.Linq;
using System.Windows.Controls;
using TISIS.UserRights.Data.Groups;
using static TISIS.UserRights.Data.UserRightsManager;

namespace Obnotec.TISIS.Controls.UserRights.Controls.Groups
{
  /// <summary>
  /// Panou de configurare grup Tisis (descrie un grup din baza de date)
  /// </summary>
  public partial class TisisGroupControl : UserControl, IGroupControl
  {
    #region fields...

    private Group m_Group;

    #endregion

    public TisisGroupControl()
    {
      InitializeComponent();
    }

    public TisisGroupControl(Group _Group)
    {
      Group = _Group;
      // DataContext is set before InitializeComponent so the name box binds to Group.Name on
      // creation.
      DataContext = this;
      InitializeComponent();
    }

    #region Bindings

    public Group Group { get => m_Group; set => m_Group = value; }

    public bool IsGroupNameValid
    {
      // Valid only when the name is not blank and matches no existing group name exactly,
      // case-sensitively.
      get => false == string.IsNullOrWhiteSpace(groupNameTextBox.Text) //CHECK: Nu este goala
        && UserRightsManager.Instance.Groups.Count(g => g.Name == groupNameTextBox.Text) == 0;
    } //CHECK: Nu exista.

    #endregion

  }
}
