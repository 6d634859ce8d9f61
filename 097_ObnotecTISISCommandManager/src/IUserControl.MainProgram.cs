// The main program's document views say which commands they show: a view of
// commands of one kind, grouped in groups of the other.
namespace Obnotec.TISIS.CommandManager
{
  /// <summary>A view that shows the commands of the kind, in groups of the group kind.</summary>
  public interface IUserControl<TCommand, TGroup>
    where TCommand : CommandBase
  {
  }
}
