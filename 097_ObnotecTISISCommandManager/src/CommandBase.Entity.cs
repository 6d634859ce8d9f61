using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Obnotec.TISIS.CommandManager
{
  /// <summary>
  /// The object the tools view reads from an undone or redone command: the first object the command
  /// changed (<see cref="RelatedSources"/>).
  /// </summary>
  public abstract partial class CommandBase
  {
    public object Entity
    {
      get { return this.RelatedSources.FirstOrDefault(); }
    }
  }

  /// <summary>
  /// The tools view reads a group as the sequence of its commands (<see cref="Commands"/>), in the
  /// order they were recorded.
  /// </summary>
  public partial class CommandGroup : IEnumerable<CommandBase>
  {
    public IEnumerator<CommandBase> GetEnumerator()
    {
      return this.Commands.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return this.GetEnumerator();
    }
  }
}
