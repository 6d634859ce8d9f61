/*
 * Undoable command that switches read-only zones between two recorded sets of zone states without
 * touching the text. Each direction first clears the read-only background. It then matches each
 * recorded state to a zone still in the editor's collection, redraws a marker over the whole lines
 * its offsets span and sets that zone's status. Finally it reapplies read-only zones and starts an
 * asynchronous reload. States whose zone is no longer in the collection are skipped.
 */
namespace ISOTextEditor.Commands
{
  using System.Collections.Generic;
  using System.Linq;

  using ISOTextEditor.Data;

  public partial class ISOTextEditorReadOnlyZoneCommand : ISOTextEditorCommand
  {
    private IList<TextZoneState> m_OldTextZoneStates;
    private IList<TextZoneState> m_NewTextZoneStates;

    public ISOTextEditorReadOnlyZoneCommand( ProgramEditor _Editor,  string _OldText, string _NewText,
                                             IList<TextZoneState> _OldTextZoneStates, IList<TextZoneState> _NewTextZoneStates ) :
                                             base( _Editor, _OldText, _NewText )
    {
      m_OldTextZoneStates = _OldTextZoneStates;
      m_NewTextZoneStates = _NewTextZoneStates;
    }

    public override void Undo()
    {
      m_Editor.RemoveReadOnlyFromTextAreaBackground();

      // Except compares states by TextZone only and returns distinct items, so this picks each
      // zone that is in the new list but not the old one, once, and sets it to Enabled before the
      // old states are restored.
      foreach (var readOnlyZone in m_NewTextZoneStates.Except( m_OldTextZoneStates, new ReadOnlyZoneOffsetsComparer() ).ToList() )
      {
        var readOnlyZoneOffsets = readOnlyZone;

        TextZone zone = m_Editor.TextZoneGroupMemberCollection.SelectMany( g => g.TextZones ).FirstOrDefault( z => z == readOnlyZoneOffsets.TextZone );

        if (zone != null)
          zone.ReadOnlyZoneStatus = EnumReadOnlyZoneStatus.Enabled;
      }

      foreach (var readOnlyZone in m_OldTextZoneStates)
      {
        var textZoneState = readOnlyZone;

        TextZone zone = m_Editor.TextZoneGroupMemberCollection.SelectMany( g => g.TextZones ).FirstOrDefault( z => z == textZoneState.TextZone );

        if (zone != null)
        {
          // Both offsets are widened to full lines. With StartOffset 47 on a line starting at 40
          // and EndOffset 90 on a line ending at 95, the marker starts at 40 with length 55.
          var startLine = m_Editor.TextEditorControl.Document.GetLineByOffset( textZoneState.StartOffset );
          var endLine = m_Editor.TextEditorControl.Document.GetLineByOffset( textZoneState.EndOffset );
          zone.AddTextMarkerToTextArea( m_Editor.TextEditorControl, startLine.Offset, endLine.EndOffset - startLine.Offset );
          zone.ReadOnlyZoneStatus    = EnumReadOnlyZoneStatus.Disabled;
        }
      }

      m_Editor.ApplyReadOnlyZoneOnTextArea();

      m_Editor.ASyncReloadZonesForUndoableCommandsExcuted( m_Editor.TextZoneGroupMemberCollection );
    }


    public override void Redo()
    {
      m_Editor.RemoveReadOnlyFromTextAreaBackground();

      foreach (var readOnlyZone in m_NewTextZoneStates)
      {
        var textZoneState = readOnlyZone;

        TextZone zone = m_Editor.TextZoneGroupMemberCollection.SelectMany( g => g.TextZones ).FirstOrDefault( z => z == textZoneState.TextZone );

        if (zone != null)
        {
          var startLine = m_Editor.TextEditorControl.Document.GetLineByOffset( textZoneState.StartOffset );
          var endLine = m_Editor.TextEditorControl.Document.GetLineByOffset( textZoneState.EndOffset );
          zone.AddTextMarkerToTextArea( m_Editor.TextEditorControl, startLine.Offset, endLine.EndOffset - startLine.Offset );
          zone.ReadOnlyZoneStatus    = EnumReadOnlyZoneStatus.Enabled;
        }
      }

      m_Editor.ApplyReadOnlyZoneOnTextArea();

      m_Editor.ASyncReloadZonesForUndoableCommandsExcuted( m_Editor.TextZoneGroupMemberCollection );
    }


    public override bool IsUndoable
    {
      get { return true; }
    }
  }
}
