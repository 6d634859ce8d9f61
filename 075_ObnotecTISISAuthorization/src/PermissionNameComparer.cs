/*
 * Treats two permissions as equal when their names are equal, hashing by name to match; both names
 * must be non-null.
 */
using System;
using System.Collections.Generic;

namespace Obnotec.TISIS.Authorization
{ 
  public class PermissionNameComparer : EqualityComparer<Permission>
  {
    public override bool Equals( Permission _X, Permission _Y )
    {
      return _X.Name.Equals( _Y.Name );
    }

    public override int GetHashCode( Permission _Obj )
    {
      return _Obj.Name.GetHashCode();
    }
  }
}
