/*
 * Pairs one role with one permission and records whether that pair is granted, denied or
 * inherited; AuthorizationManager keeps one such entry per registered role and permission name
 * pair.
 */
namespace Obnotec.TISIS.Authorization
{
  public class Authorization
  {
    private Role fRole;
    private Permission fPermission;
    private EnumAuthorizationState fState;

    public Authorization( Role _Role, Permission _Permission, EnumAuthorizationState _State = EnumAuthorizationState.Inherited )
    {
      fRole = _Role;
      fPermission = _Permission;
      fState = _State;
    }

    public Role Role
    {
      get { return fRole; }
      set { fRole = value; }
    }

    public Permission Permission
    {
      get { return fPermission; }
      set { fPermission = value; }
    }

    public EnumAuthorizationState State
    {
      get { return fState; }
      set { fState = value; }
    }
  }
}
