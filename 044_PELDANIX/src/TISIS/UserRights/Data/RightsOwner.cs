namespace TISIS.UserRights.Data {
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Linq;
  using System.Runtime.CompilerServices;
  using TISIS.UserRights.Data.Groups;
  using TISIS.UserRights.Data.Roles;

  /// <summary>
  /// Definition of Class <seealso cref="RightsOwner"/> to authorize right-owners.
  /// </summary>
  public abstract partial class RightsOwner : INotifyPropertyChanged {
    private string m_Name;

    [ThreadStatic]
    private static HashSet<Guid> s_Visiting;
    /// <summary>
    /// Initializes a new "instance" of the <seealso cref="RightsOwner"/> class.
    /// </summary>
    public RightsOwner() {
      // Roles starts empty, so GetRoles never returns null unless a derived class replaces the
      // set.
      this.Roles = new HashSet<Role>(new RoleComparer());
    }

    /// <summary>
    /// Gets or sets a <seealso cref="Guid"/> (Globally Unique Identifier) for the rights-owner.
    /// </summary>
    public Guid GUID { get; set; }

    /// <summary>
    /// Gets or sets the name of the rights-owner.
    /// </summary>
    public string Name {
      get {
        return this.m_Name;
      }

      set {
        this.m_Name = value;
        this.OnPropertyChanged();
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="HashSet{T}"/> of <see cref="Role"/>s.
    /// </summary>
    public HashSet<Role> Roles { get; set; }

    /// <summary>
    /// Sets a <see cref="Role"/> of this rights-owner.
    /// </summary>
    /// <param name="_Role"></param>
    public void SetRole(Role _Role) {
      // SetRole toggles: calling it with a role already held removes that role.
      if (this.Roles.Contains(_Role)) {
        this.Roles.Remove(_Role);
      }
      else {
        this.Roles.Add(_Role);
      }
    }
    /// <summary>
    /// Gets all <see cref="Group"/>s of this rights-owner.
    /// </summary>
    /// <param name="_Groups">Available <see cref="Group"/> list.</param>
    /// <returns>List of <see cref="Group"/>s from this rights-owner.</returns>
    internal virtual List<Group> GetParents(IList<Group> _Groups) {
      var list = new List<Group>();

      foreach (Group group in _Groups) {
        // Membership is matched by GUID, not by reference, so distinct objects with equal GUIDs
        // count as the same owner.
        if (group.GetMembers().FirstOrDefault((RightsOwner o) => (o.GUID == this.GUID)) != null) {
          list.Add(group);
        }
      }

      var list2 = new List<Group>();

      if (s_Visiting == null) {
        s_Visiting = new HashSet<Guid>();
      }

      if (!s_Visiting.Add(this.GUID)) {
        return new List<Group>();
      }

      // Direct groups are found first; their ancestors are appended after them, so the result
      // lists nearer groups first.
      try {
        foreach (Group group in list) {
          list2.AddRange(group.GetParents(_Groups));
        }
      }
      finally {
        s_Visiting.Remove(this.GUID);
      }

      // Duplicates are not removed: a group reached through two paths appears more than once; a
      // cycle of groups stops when it reaches an owner already being resolved.
      list.AddRange(list2);

      return list;
    }

    /// <summary>
    /// Gets all <see cref="Role"/>s of this rights-owner.
    /// </summary>
    /// <returns>List of <see cref="Role"/>s from this rights-owner.</returns>
    public HashSet<Role> GetRoles() {
      // Returns the live set, so changes made by callers affect this owner directly.
      return this.Roles;
    }

    /// <summary>
    /// Removes a <see cref="Role"/> from this rights-owner.
    /// </summary>
    /// <param name="_Role"><see cref="Role"/> to remove.</param>
    public void RemoveRole(Role _Role) {
      this.Roles.Remove(_Role);
    }

    #region INotifyPropertyChanged

    /// <summary>
    /// "property changed" event-handler.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Called on "property changed".
    /// </summary>
    /// <param name="_PropertyName"></param>
    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null) {
      // Copying the delegate first keeps a handler removed on another thread from causing a null
      // call.
      var handler = PropertyChanged;

      if (handler == null) {
        return;
      }

      handler(this, new PropertyChangedEventArgs(_PropertyName));
    }
    #endregion
  }
}
