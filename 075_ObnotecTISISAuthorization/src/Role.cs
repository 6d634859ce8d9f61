/*
 * A named role; its Parents, empty by default, are the roles AuthorizationManager.IsGranted
 * consults when one of this role's authorizations is Inherited.
 */
using System.Collections.Generic;

namespace Obnotec.TISIS.Authorization
{
  public class Role
  {
    public Role( string _Name )
    {
      Parents = new List<Role>();
      Name = _Name;
    }

    public IList<Role> Parents
    {
      get { return fParents; }
      set { fParents = value; }
    }

    public string Name
    {      
      get { return fName; }
      set { fName = value; }
    }

    IList<Role> fParents;
    private string fName;
  }
}
