// The main program's zone-catalog and sub-program views ask the history
// whether there are unsaved changes under these names; joined to IsModified.
namespace Obnotec.TISIS.CommandManager
{
  public partial class CommandManager
  {
    /// <summary>True when there are unsaved changes (<see cref="IsModified"/>).</summary>
    public bool IsDirty => IsModified;

    /// <summary>True when there are unsaved changes (<see cref="IsModified"/>).</summary>
    public bool HasUnsavedChanges => IsModified;
  }
}
