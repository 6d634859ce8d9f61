/*
 * Keeps a process-wide registry of roles, permissions and one authorization entry per
 * role/permission pair. AddRole and AddPermission each fill in the missing pairs as Inherited, so
 * registration order does not matter. Grant, Deny and Reset change a pair's state and raise
 * AuthrizationChanged, while IsGranted resolves Inherited pairs through each role's Parents.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnotec.TISIS.Authorization
{

  public static class AuthorizationManager
  {

    /// <summary>
    /// Creates the three lists before any member runs, so every method can assume they are
    /// non-null.
    /// </summary>
    static AuthorizationManager ()
    {
      fRoles = new List<Role>();
      fPermissions = new List<Permission>();
      fAuthorizations = new List<Authorization>();
    }

    /// <summary>
    /// Raised with a null sender because the class is static.
    /// </summary>
    public static event EventHandler<AuthorizationChangedEventArgs> AuthrizationChanged;
    public static event EventHandler CurrentRoleChanged;

    #region Role-Methods

    /// <summary>
    /// Looks the role up by exact name among registered roles; an unknown name leaves the current
    /// role and its event untouched.
    /// </summary>
    public static void SetCurrentRoleFromString( string _RoleName )
    {
      Role lRole = fRoles.FirstOrDefault( aRole => aRole.Name == _RoleName );
      if ( null != lRole )
      {
        CurrentCurrentRole = lRole;
      }
    }
    #endregion Role-Methods

    #region AuthorizationMethods

    public static void Grant( string _RoleName, string _PermissionName )
    {
      SetAuthorizationState( _RoleName, _PermissionName, EnumAuthorizationState.Granted );
    }

    public static void Deny( string _RoleName, string _PermissionName )
    {
      SetAuthorizationState( _RoleName, _PermissionName, EnumAuthorizationState.Denied );
    }

    public static void Reset( string _RoleName, string _PermissionName )
    {
      SetAuthorizationState( _RoleName, _PermissionName, EnumAuthorizationState.Inherited );
    }

    /// <summary>
    /// Matches the pair by role and permission name; an unregistered pair is silently ignored, and
    /// setting the state it already has raises no event.
    /// </summary>
    private static void SetAuthorizationState( string _RoleName, string _PermissionName, EnumAuthorizationState _State )
    {
      Authorization lAuthorization = fAuthorizations.FirstOrDefault( aAuthorization => aAuthorization.Role.Name == _RoleName && aAuthorization.Permission.Name == _PermissionName );
      if ( null != lAuthorization )
      {
        if ( lAuthorization.State != _State )
        {
          EnumAuthorizationState lOldState = lAuthorization.State;
          lAuthorization.State = _State;
          AuthrizationChanged?.Invoke( null, new AuthorizationChangedEventArgs( _RoleName, _PermissionName, lOldState, _State ) );
        }
      }
    }

    #endregion AuthorizationMethods

    #region Permission-Methods

    /// <summary>
    /// A role whose name is already registered is ignored, even if it is a different object.
    /// Otherwise, adding Editor while Read and Write exist creates Inherited entries Editor/Read
    /// and Editor/Write.
    /// </summary>
    public static void AddRole(Role _Role)
    {
      if (!fRoles.Contains(_Role, new RoleNameComparer()))
      {
        fRoles.Add(_Role);
        foreach (Permission lPermission in fPermissions)
        {
          if (null == fAuthorizations.FirstOrDefault(aAuthorization => aAuthorization.Role.Name == _Role.Name && aAuthorization.Permission.Name == lPermission.Name))
          {
            fAuthorizations.Add(new Authorization(_Role, lPermission));
          }
        }
      }
    }

    public static void RemoveRole(Role _Role)
    {
      Role lRole = fRoles.FirstOrDefault(aRole => aRole.Name.Equals(_Role.Name));
      if (null != lRole)
      {
        fRoles.Remove(lRole);
      }
    }

    /// <summary>
    /// Mirrors AddRole: a new permission gets an Inherited entry for each registered role, skipping
    /// pairs that already have one.
    /// </summary>
    public static void AddPermission(Permission _Permission)
    {
      if (!fPermissions.Contains(_Permission, new PermissionNameComparer()))
      {
        fPermissions.Add(_Permission);
        foreach (Role lRole in fRoles)
        {
          if (null == fAuthorizations.FirstOrDefault(aAuthorization => aAuthorization.Role.Name == lRole.Name && aAuthorization.Permission.Name == _Permission.Name))
          {
            fAuthorizations.Add(new Authorization(lRole, _Permission));
          }
        }
      }
    }

    public static void RemovePermission( Permission _Permission )
    {
      Permission lPermission = fPermissions.FirstOrDefault( aPermission => aPermission.Name.Equals( _Permission.Name ) );
      if ( null != lPermission )
      {
        fPermissions.Remove( lPermission );
      }
    }

    #endregion Permission-Methods

    #region AuthorizationCheck

    /// <summary>
    /// Returns false unless the role, the permission and their entry are all registered. An
    /// Inherited entry defers to the parents, recursively by name, so a parent counts only if it is
    /// registered. Example: Editor/Read is Inherited, Editor's parent is Viewer, and Viewer/Read is
    /// Granted, which gives true; with Viewer/Read Denied it gives false.
    /// </summary>
    public static bool IsGranted(string _RoleName, string _PermissionName)
    {      
      Role lUserRoleName = fRoles.FirstOrDefault(aRole => aRole.Name == _RoleName);
      Permission lPermissionName = fPermissions.FirstOrDefault(aPermission => aPermission.Name == _PermissionName);
      Authorization lAuthorization = fAuthorizations.FirstOrDefault(aAuthorization => aAuthorization.Role.Name == _RoleName && aAuthorization.Permission.Name == _PermissionName);
      if (null == lUserRoleName || null == lPermissionName || null == lAuthorization)
      {
        return false;
      }
      if ( EnumAuthorizationState.Granted == lAuthorization.State )
      {
        return true;
      }
      else if ( EnumAuthorizationState.Denied == lAuthorization.State )
      {
        return false;
      }
      else if ( EnumAuthorizationState.Inherited == lAuthorization.State )
      {
        foreach ( Role lParentRole in lUserRoleName.Parents)
        {
          if ( IsGranted( lParentRole.Name, _PermissionName ) ) return true;
        }
        return false;
      }
      return false;
    }

    /// <summary>
    /// Checks against CurrentCurrentRole; with no current role set, nothing is granted.
    /// </summary>
    public static bool IsGranted( string _PermissionName )
    {
      if ( null != CurrentCurrentRole ) return IsGranted( CurrentCurrentRole.Name, _PermissionName );
      return false;
    }

    #endregion AuthorizationCheck

    #region Properties
    /// <summary>
    /// The setter raises CurrentRoleChanged on every assignment, even when the same role or null is
    /// assigned again.
    /// </summary>
    public static Role CurrentCurrentRole
    {
      get { return fCurrentRole; }
      set
      {
        fCurrentRole = value;
        CurrentRoleChanged?.Invoke( null, EventArgs.Empty );
      }
    }

    #endregion Properties

    private static Role fCurrentRole;
    private static IList<Authorization> fAuthorizations;
    private static IList<Role> fRoles;
    private static IList<Permission> fPermissions;
  }
}
