// The main program's edition view reads the object an undone or redone
// command changed under this name (<see cref="CommandBase.Entity"/>).
namespace Obnotec.TISIS.CommandManager
{
  public abstract partial class CommandBase
  {
    /// <summary>The object the command changed (<see cref="Entity"/>).</summary>
    public object Command
    {
      get { return this.Entity; }
    }
  }
}
