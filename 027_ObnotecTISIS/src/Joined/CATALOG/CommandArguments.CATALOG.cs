using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS
{
    /// <summary>An argument of a recorded command: one of the objects the command changed.</summary>
    public sealed class CommandArgument
    {
        public CommandArgument(object _Value)
        {
            Value = _Value;
        }

        public object Value { get; private set; }
    }

    /// <summary>
    /// The names under which the add-article window reads an undone or redone command: the first
    /// command of the group (Command) and its arguments, the objects it changed in their order
    /// (<see cref="CommandBase.RelatedSources"/>).
    /// </summary>
    internal static class CommandArgumentNamesCatalog
    {
        extension(CommandManagerEventArgs _Args)
        {
            public CommandBase Command => _Args.Commands != null ? _Args.Commands.Commands.FirstOrDefault() : null;
        }

        extension(CommandBase _Command)
        {
            public List<CommandArgument> ListArgs => _Command.RelatedSources.Select(_Source => new CommandArgument(_Source)).ToList();
        }
    }
}
