/*
 * Event data holding one CommandGroup; the constructor sets it through the public property, which
 * can also be reassigned later.
 */
using System;
namespace Obnotec.TISIS.CommandManager
{
  public partial class CommandManagerEventArgs : EventArgs
  {
    private CommandGroup commands;
    public CommandManagerEventArgs(CommandGroup _Commands)
    {
      this.Commands = _Commands;
    }

    public CommandGroup Commands
    {
      get
      {
        return this.commands;
      }
      set
      {
        this.commands = value;
      }
    }
  }

}
