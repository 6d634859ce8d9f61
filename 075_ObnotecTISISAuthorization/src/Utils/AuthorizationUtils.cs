using System;

namespace Obnotec.TISIS.Authorization.Utils
{
  /// <summary>
  /// Registers the members of an enumeration by name with the AuthorizationManager, as roles or
  /// as permissions, so that an application can declare them as enums. Every new pair starts
  /// Inherited (not granted); the grants stay the application's to make.
  /// </summary>
  public static class AuthorizationUtils
  {
    public static void AddRoles( Type _EnumType )
    {
      foreach ( string lName in Enum.GetNames( _EnumType ) )
      {
        AuthorizationManager.AddRole( new Role( lName ) );
      }
    }

    public static void AddPermissions( Type _EnumType )
    {
      foreach ( string lName in Enum.GetNames( _EnumType ) )
      {
        AuthorizationManager.AddPermission( new Permission( lName ) );
      }
    }
  }
}
