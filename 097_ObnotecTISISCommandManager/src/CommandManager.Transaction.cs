// The succession graph's test for an open transaction (BeginTransaction opens
// a command group until EndTransaction/CommitTransaction closes it).

namespace Obnotec.TISIS.CommandManager
{
  public partial class CommandManager
  {
    /// <summary>True while a transaction (command group) is open.</summary>
    public bool IsInTransaction()
    {
      return this._OpenGroup != null;
    }
  }
}
