/*
 * A permission, identified by its Name wherever the manager or comparers match permissions.
 */
namespace Obnotec.TISIS.Authorization
{
  public class Permission
  {
    public Permission( string _Name )
    {
      Name = _Name;
    }
    public string Name
    {
      get { return fName; }
      set { fName = value; }
    }

    private string fName;
  }
}
