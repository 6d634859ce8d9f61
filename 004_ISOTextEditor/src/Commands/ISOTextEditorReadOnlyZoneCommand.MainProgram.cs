namespace ISOTextEditor.Commands
{
  using System.Collections.Generic;

  using ISOTextEditor.Data;

  // The main program's edition view records, after writing the CAM output,
  // each editor's change from its former text to its text now, with the read-only zones it locked
  // (the zones the new states describe) instead of the new text.
  public partial class ISOTextEditorReadOnlyZoneCommand
  {
    /// <summary>The change of the editor from the former text to its current text and zone states.</summary>
    public ISOTextEditorReadOnlyZoneCommand( ProgramEditor _Editor, string _OldText, IList<TextZone> _ReadOnlyZones,
                                             IList<TextZoneState> _OldTextZoneStates, IList<TextZoneState> _NewTextZoneStates ) :
      this( _Editor, _OldText, _Editor.Document.Text, _OldTextZoneStates, _NewTextZoneStates )
    {
    }
  }
}
