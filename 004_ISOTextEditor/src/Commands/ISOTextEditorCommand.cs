/*
 * Undoable command that swaps a block of editor text between a stored old and new version. Undo
 * and Redo run the same sequence of calls on the shared editor. They differ only in which text
 * goes to UpdateBlock and the flag passed with it: false on undo, true on redo.
 */
namespace ISOTextEditor.Commands
{
  using Obnotec.TISIS.CommandManager;
  using ISOTextEditor.Data;

  public partial class ISOTextEditorCommand : CommandBase
  {
    /// <summary>
    /// Protected so derived commands can drive the same editor.
    /// </summary>
    protected ProgramEditor m_Editor;
    private string m_OldText;
    private string m_NewText;

    public ISOTextEditorCommand( ProgramEditor _Editor, string _OldText, string _NewText )
    {
      m_Editor = _Editor;

      m_OldText = _OldText;
      m_NewText = _NewText;
    }


    public ProgramEditor Editor
    {
      get { return m_Editor; }
    }


    public override void Undo()
    {
      m_Editor.PrelignLine();

      m_Editor.ReleaseTextZonesFromDocument();

      m_Editor.UpdateBlock( m_OldText, false );

      m_Editor.ScrollToAndSetPointer( m_Editor.CurrentLineIndex );

      // Emptying the text control's own undo stack after the block is replaced leaves this
      // command's Undo and Redo as the only way back to the other text.
      m_Editor.TextEditorControl.Document.UndoStack.ClearAll();

      m_Editor.ApplyReadOnlyZoneOnTextArea();

      m_Editor.ASyncReloadZonesForUndoableCommandsExcuted( m_Editor.TextZoneGroupMemberCollection );
    }


    public override void Redo()
    {
      m_Editor.PrelignLine();

      m_Editor.ReleaseTextZonesFromDocument();

      m_Editor.UpdateBlock( m_NewText, true );

      m_Editor.ScrollToAndSetPointer( m_Editor.CurrentLineIndex );

      m_Editor.TextEditorControl.Document.UndoStack.ClearAll();

      m_Editor.ApplyReadOnlyZoneOnTextArea();

      m_Editor.ASyncReloadZonesForUndoableCommandsExcuted( m_Editor.TextZoneGroupMemberCollection );
    }


    public override bool IsUndoable
    {
      get { return true; }
    }
  }
}
