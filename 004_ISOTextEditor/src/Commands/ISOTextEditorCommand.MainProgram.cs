// The main program's edition view finds the program an undone or redone text
// command belongs to by its name.
namespace ISOTextEditor.Commands
{
  public partial class ISOTextEditorCommand
  {
    /// <summary>Name of the program of the command's editor (null without one).</summary>
    public string ProgramName
    {
      get { return Editor?.ProgramChannel?.Program?.Name; }
    }
  }
}
