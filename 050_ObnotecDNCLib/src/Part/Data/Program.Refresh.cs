// The refresh the main program's PTO document asks of a program after its
// channels were reloaded from the template (ProgramDocumentBase.PTO.fs.cs: _Program.Refresh(true)).
namespace Obnotec.DNCLib.Part.Data
{
  public partial class Program
  {
    /// <summary>
    /// Tells the views that the program's channels changed. With <paramref name="_Modified"/> the change
    /// also counts as a modification of the program in its command manager (no undoable value).
    /// </summary>
    public void Refresh(bool _Modified)
    {
      if (_Modified)
      {
        MarkAsModified(nameof(ProgramChannels));
      }
      else
      {
        OnPropertyChanged(nameof(ProgramChannels));
      }
    }
  }
}
