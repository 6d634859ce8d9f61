/*
 * Carries one change of an authorization state: the role and permission by name, plus the state
 * before and after. AuthorizationManager raises it only when a pair's state actually changes, so
 * in those events OldState and NewState differ.
 */
using System;

namespace Obnotec.TISIS.Authorization
{
  public class AuthorizationChangedEventArgs : EventArgs
  {
    private string fRoleName;
    private string fPermissionName;
    private EnumAuthorizationState fOldState;
    private EnumAuthorizationState fNewState;
    
    public AuthorizationChangedEventArgs( string _RoleName, string _PermissionName, EnumAuthorizationState _OldState, EnumAuthorizationState _NewState )
    {
      fRoleName = _RoleName;
      fPermissionName = _PermissionName;
      fOldState = _OldState;
      fNewState = _NewState;
    }

    public EnumAuthorizationState OldState
    {
      get { return fOldState; }
      set { fOldState = value; }
    }

    public EnumAuthorizationState NewState
    {
      get { return fNewState; }
      set { fNewState = value; }
    }

    public string RoleName
    {
      get { return fRoleName; }
      set { fRoleName = value; }
    }

    public string PermissionName
    {
      get { return fPermissionName; }
      set { fPermissionName = value; }
    }
  }
}
