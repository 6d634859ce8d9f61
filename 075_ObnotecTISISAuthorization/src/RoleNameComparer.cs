/*
 * Treats two roles as equal when their names are equal, hashing by name so both agree.
 */
using System;
using System.Collections.Generic;

namespace Obnotec.TISIS.Authorization
{
  public class RoleNameComparer : EqualityComparer<Role>
  {
    public override bool Equals( Role _X, Role _Y )
    {
      return _X.Name.Equals( _Y.Name );
    }

    public override int GetHashCode( Role _Obj )
    {
      return _Obj.Name.GetHashCode();
    }
  }
}
