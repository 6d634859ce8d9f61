// The main program's edition view records a CAM output's commands under
// these names: between the lock and the unlock they form one undo step.
namespace Obnotec.TISIS.CommandManager
{
  public partial class CommandManager
  {
    /// <summary>Opens a group: the commands recorded until the unlock form one undo step (<see cref="BeginGroup"/>).</summary>
    public void LockCommandsHistoryUpdate()
    {
      this.BeginGroup();
    }

    /// <summary>Closes the group opened by <see cref="LockCommandsHistoryUpdate"/> (<see cref="EndGroup"/>).</summary>
    public void UnlockCommandsHistoryUpdate()
    {
      this.EndGroup();
    }

    /// <summary>Records a change that has already been made (<see cref="Append"/>).</summary>
    public void AppendCommand(CommandBase _Command)
    {
      this.Append(_Command);
    }
  }
}
