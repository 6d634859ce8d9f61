// The document analyzer (027 DocumentAnalyzer.AnalysisContext) reads the whole history of
// the machine configuration's manager before an analysis is applied, and has its listeners re-read
// it once the machine axes were given their channels.
using System.Collections.Generic;
using System.Linq;

namespace Obnotec.TISIS.CommandManager
{
  public partial class CommandManager
  {
    /// <summary>Every step of the history: the undo steps, then the redo steps.</summary>
    public List<CommandGroup> GetAll()
    {
      return this._UndoStack.Concat(this._RedoStack).ToList();
    }

    /// <summary>Raises the state notifications again after the machine axes changed (<see cref="Refresh"/>).</summary>
    public void ReCalculationMachineAxis()
    {
      this.Refresh();
    }
  }
}
