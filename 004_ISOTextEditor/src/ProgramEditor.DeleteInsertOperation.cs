namespace ISOTextEditor
{
  using ISOTextEditor.Commands;
  using ISOTextEditor.Data;
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows;
  using Obnotec.DNCLib.Part.Data;
  using Obnotec.TISIS.CommandManager;
  using EL = Obnotec.EventLogger;

  /// <summary>
  /// Classe di utilità contenente le operazioni di modifica del programma (inserimento/eliminazione)
  /// </summary>
  public partial class ProgramEditor
  {
    #region Methods

    // Metodo che elimina (senza generare comandi di UNDO) un'operazione (un settore di 
    // codice che inizia con % in fondo e finisce con % all'inizio dell'operazione successiva)
    public void DeleteOperationInternal( Operation _Operation )
    {
      if ( _Operation == null )
      {
        return;
      }

      // An operation with an option stop is never deleted and the call returns without changes.
      if ( _Operation.hasOptionStop() )
      {
        return;
      }

      // The operation's last line is the one before the line holding EndOffset, because EndOffset
      // sits on the next operation's opening %; that next line is left in the document.
      var LineAtOperationEnd = Document.GetLineByOffset( _Operation.EndOffset ).PreviousLine; // Ultima riga dell'operazione

      // ZonesOffset holds line numbers shifted by NbLineFirstAndEndForbidden. When the last line
      // is recorded there as a zone line, the deletion stops one line earlier and that line stays.
      if ( ZonesOffset.Contains( LineAtOperationEnd.LineNumber - NbLineFirstAndEndForbidden ) )
        LineAtOperationEnd = LineAtOperationEnd.PreviousLine;

      // A zero or negative span means there is nothing to remove, and the document and the
      // operation cache stay as they are.
      if ( LineAtOperationEnd.EndOffset - _Operation.Offset > 0 )
      {
        // The length includes the final line's delimiter so no empty line is left behind. For
        // example, Offset 100, line end 180 and delimiter 2 remove 82 characters starting at 100.
        int NMax = LineAtOperationEnd.EndOffset - _Operation.Offset + LineAtOperationEnd.DelimiterLength;
        Document.Remove( _Operation.Offset, NMax );
        // The cache is cleared only after the removal, so cached data never refers to text that
        // has already been deleted.
        _Operation.ClearCache( true );
      }
    }

    // Metodo che elimina (tramite comandi di UNDO) una o più operazioni (settori di
    // codice che iniziano con % in fondo e terminano con % all'inizio dell'operazione successiva)
    public void DeleteOperation( Operation _Operation )
    {
      // The deletion is refused when any zone in the document belongs to an operation other than
      // this one. The dialog's result is not used, so OK and Cancel both end the call.
      if ( GetZoneGroupsInDocument().SelectMany( g => g.TextZones ).Any( z => z._Operation != null && z._Operation != _Operation ) )
      {
        var msg_collezione1 = new string[ ] { StringsResources.DeleteSynchOpNotAllowed1, StringsResources.DeleteSynchOpNotAllowed2 };
        var msgRes = MessageBox.Show( string.Join( Environment.NewLine, msg_collezione1 ), StringsResources.DeleteSynchOpNotAllowedTitle, MessageBoxButton.OKCancel, MessageBoxImage.Warning );
        return;
      }

      // Raggruppo le modifiche successive in un unico blocco di UNDO/REDO
      Document.BeginUpdate();

      DeleteOperationAndReadOnlyZone( _Operation );

      // Chiudo il blocco di modifiche
      Document.EndUpdate();
    }

    // Metodo che elimina dal programma un'operazione
    public void DeleteOperationAndReadOnlyZone( Operation _Operation )
    {
      DeleteOperationInternal( _Operation );
    }

    /// <summary>
    /// Metodo che elimina una porzione di testo dal documento caricato, cercando le eventuali zone sincronizzate
    /// e creando (se necessario) un'adeguato comando di UNDO
    /// </summary>
    /// <param name="_StartOffset">
    /// Offset iniziale da cui eliminare il testo
    /// </param>
    /// <param name="_Length">
    /// Numero di caratteri da eliminare
    /// </param>
    /// <remarks>
    /// Non cancella l'eventuale gruppo di zone sincronizzate relativo al testo selezionato
    /// </remarks>
    public void DeleteTextSegment( int _StartOffset, int _Length )
    {
      TextZone tzBegin = null;
      var myLine = Document.GetLineByOffset( _StartOffset );
      IList<TextZoneState> tzsState = this.GetTextZonesState();
      if ( myLine != null )
      {
        tzBegin = this.GetTextZoneInLine( myLine.LineNumber );
      }

      var statoInizialeDocumento = this.Document.Text;

      CommandBase newCommand;

      // Identificazione operazione Undo/Redo
      //... 1. Se alla riga iniziale non c'è una Text-Zone, oppure se la Text-Zone è vuota
      //    e contiene l'intestazione del programma, elimino direttamente il testo
      if ( tzBegin == null || ( tzBegin.IsEmpty && SimpleRegexes.IsMatch( tzBegin.Text, SimpleRegexes.Mnemonics.HeaderABB_G54 ) ) )
      {
        // The current undo command is suspended so the raw Replace is not recorded on its own. The
        // single DocumentUndoOperation that follows holds the full before and after text.
        using ( var currentUndoSuspender = this.undoManager.SuspendCurrentCommand() )
        {
          this.Document.Replace( _StartOffset, _Length, "" );
        }
        // Zone states are saved in the undo record only when there was a zone at the start line.
        newCommand = tzBegin == null ? new DocumentUndoOperation( this, statoInizialeDocumento, this.Document.Text ) : new DocumentUndoOperation( this, statoInizialeDocumento, this.Document.Text, tzsState, this.GetTextZonesState() );
        this.undoManager.ForceNewUndoCommandBlock( newCommand );
        // SetTextZonesState receives null when there was no zone at the start line.
        this.SetTextZonesState( tzBegin );
        return;
      }
      //... 2. Altrimenti elimino tutte le Text-Zone del gruppo a cui appartiene la prima Text-Zone
      foreach ( TextZone tzRip in tzBegin.ZoneGroup.TextZones )
      {
        // This line is taken before Remove, so its delimiter length belongs to the zone's own last
        // line.
        var lRip = this.Document.GetLineByOffset( tzRip.Segment.EndOffset ); //...... Memorizzo l'ultima riga di tzRip
        using ( var currentUndoSuspender = this.undoManager.SuspendCurrentCommand() )
        {
          // The delimiter of the last line is removed too, so each zone leaves no blank line.
          this.Document.Remove( tzRip.Segment.Offset, tzRip.Segment.Length + lRip.DelimiterLength );
        }
      }
      //... 3. Registro il comando di UNDO ed aggiorno il gruppo di zone
      newCommand = new DocumentUndoOperation( this, statoInizialeDocumento, this.Document.Text, tzsState, this.GetTextZonesState() );
      this.undoManager.ForceNewUndoCommandBlock( newCommand );
      // The group is refreshed after the undo command is registered, and the command records the
      // zone state before the refresh.
      this.RefreshZoneGroup( tzBegin.ZoneGroup );
    }




    /// <summary>
    /// Metodo che memorizza l'operazione nell'editor di testo ( senza modificare la Text Zones associata )
    /// </summary>
    /// <param name="_OperationToInsert">L'operazione da caricare nell'editor di testo</param>
    /// <param name="_ReferenceOperation">L'operazione di riferimento per il posizionamento della nuova operazione</param>
    /// <param name="_Placement">Il posizionamento prima o dopo l'operazione di riferimento</param>
    /// <returns>L'offset in cui la nuova operazione è stata inserita</returns>
    /// <remarks>
    /// Può essere utilizzato per caricare un programma operazione per operazione. Utilizzare il metodo 
    /// PostInsertOperation per l'assegnazione delle Text Zone alle operazioni.
    /// </remarks>
    public int InsertOperationInternal( Operation _OperationToInsert, Operation _ReferenceOperation, EnumOperationPlacement _Placement )
    {
      string formattedISOCode = _OperationToInsert.GetISOCode();


      // I codici sorgenti hanno la precedenza sullo stampaggio dei testi formattati
      //... allora, leggendo da internal DB, vedo se l'operazione che voglio inserire è sincrona con altre
      foreach ( var current_SyncGroup in this.isoAnalyzer.DocumentSynchronizedGroups.SynchronizedGroups )
      {
        var source_codes = current_SyncGroup.SynchronizedCodes.Where( s => _OperationToInsert.Equals( s.SourceOperation ) );
        foreach ( var source_code in source_codes )
        {
          formattedISOCode = EditorFormatting.ReplaceTagsWithGivenValues( source_code.formattedText, formattedISOCode, "" );
        }
      }

      return InsertOperationInternal( formattedISOCode, _ReferenceOperation, _Placement );
    }

    /// <summary>
    /// Metodo che memorizza l'operazione nell'editor di testo ( senza modificare la Text Zone associata ) all'offset indicato
    /// </summary>
    /// <param name="_OperationToInsert">L'operazione da caricare nell'editor di testo</param>
    /// <param name="_Offset">L'offset all'interno del documento in cui caricare l'operazione</param>    
    /// <returns>L'offset in cui la nuova operazione è stata inserita</returns>
    /// <remarks>
    /// Può essere utilizzato per caricare un programma operazione per operazione. Utilizzare il metodo 
    /// PostInsertOperation per l'assegnazione delle Text Zone alle operazioni.
    /// </remarks>
    public int InsertOperationInternal( Operation _OperationToInsert, int _Offset )
    {
      string formattedISOCode = _OperationToInsert.GetISOCode();


      // I codici sorgenti hanno la precedenza sullo stampaggio dei testi formattati
      foreach ( var current_SyncGroup in this.isoAnalyzer.DocumentSynchronizedGroups.SynchronizedGroups )
      {
        var source_codes = current_SyncGroup.SynchronizedCodes.Where( s => _OperationToInsert.Equals( s.SourceOperation ) );
        foreach ( var source_code in source_codes )
        {
          formattedISOCode = EditorFormatting.ReplaceTagsWithGivenValues( source_code.formattedText, formattedISOCode, "" );
        }
      }

      return InsertOperationInternal( formattedISOCode, _Offset );
    }




    /// <summary>
    /// Metodo di utilità per inserire codice ISO in un'operazione
    /// </summary>
    /// <param name="_ISOCodeToInsert">Codice ISO da inserire</param>
    /// <param name="_ReferenceOperation">L'operazione di riferimento per il posizionamento del codice ISO</param>
    /// <param name="_Placement">Il posizionamento prima o dopo l'operazione di riferimento</param>
    /// <returns>l'offset in cui è stata inserita l'operazione.</returns>
    public int InsertOperationInternal( string _ISOCodeToInsert, Operation _ReferenceOperation, EnumOperationPlacement _Placement )
    {
      // With a placement that is neither BEFORE nor AFTER the offset stays -1. It is still
      // returned, and it is passed to Insert when the analyzer is present.
      int _Offset = -1;

      if ( _Placement == EnumOperationPlacement.OPERATION_INSERT_BEFORE )
      {
        // prima del segno %
        _Offset = _ReferenceOperation.Offset;
      }
      else if ( _Placement == EnumOperationPlacement.OPERATION_INSERT_AFTER )
      {
        var _Block = new { operationStartLine = Document.GetLineByOffset( _ReferenceOperation.Offset ), operationEndLine = Document.GetLineByOffset( _ReferenceOperation.EndOffset ) };
        // These are zone line numbers that fall within the reference operation's lines, from its
        // start line through the line holding EndOffset.
        var BlockLines = ZonesOffset.Where( x => ( x >= _Block.operationStartLine.LineNumber ) && ( x <= _Block.operationEndLine.LineNumber ) ).ToList();
        if ( BlockLines.Any() )
        {
            // Last() is the last match in ZonesOffset order, so it is the highest line only when
            // the list is sorted.
            var _end = BlockLines.Last();
            // Insertion goes after the zone's trailing protected lines. For example, zone line 40
            // with NbLineFirstAndEndForbidden 2 inserts at the start of line 42.
            _Offset = Document.GetLineByNumber( _end + NbLineFirstAndEndForbidden ).Offset ;
        }
        else
        {
          // Without zones the code goes at EndOffset, which is where the next operation's %
          // begins.
          _Offset = _ReferenceOperation.EndOffset;
        }
      }

      // Without an analyzer nothing is inserted, but the computed offset is still returned.
      if ( this.isoAnalyzer != null )
      {
        this.Document.Insert( _Offset, _ISOCodeToInsert );
      }
      return _Offset;
    }

    /// <summary>
    /// Metodo di utilità per inserire codice ISO
    /// </summary>
    /// <param name="_ISOCodeToInsert">Codice ISO da inserire</param>
    /// <param name="_Offset">Offset in cui inserire il codice</param>
    /// <returns>
    /// Offset in cui è stata inserita l'operazione (corrisponde al parametro del metodo)
    /// </returns>
    public int InsertOperationInternal( string _ISOCodeToInsert, int _Offset )
    {
      if ( this.isoAnalyzer != null )
      {
        this.Document.Insert( _Offset, _ISOCodeToInsert );
      }
      return _Offset;
    }


    /// <summary>
    /// Metodo che inserisce nell'editor di testo l'operazione indicata utilizzando i comandi di UNDO/REDO
    /// </summary>
    /// <param name="_OperationToInsert">L'operazione da caricare nell'editor di testo</param>
    /// <param name="_ReferenceOperation">L'operazione di riferimento per il posizionamento della nuova operazione</param>
    /// <param name="_Placement">Il posizionamento prima o dopo l'operazione di riferimento</param>
    /// <returns>L'offset in cui la nuova operazione è stata inserita</returns>
    public int InsertOperation( Operation _OperationToInsert, Operation _ReferenceOperation, EnumOperationPlacement _Placement )
    {
      // This makes one undo step. Zone texts are not reassigned here, which is
      // PostInsertOperation's job according to the overloads' remarks.
      Document.BeginUpdate();

      //... Inserisco l'operazione nel testo
      int _Val = this.InsertOperationInternal( _OperationToInsert, _ReferenceOperation, _Placement );

      Document.EndUpdate();
      return _Val;
    }

    /// <summary>
    /// Metodo che inserisce l'operazione nell'offset indicato, utilizzando i comandi di Undo/Redo
    /// </summary>
    /// <param name="_OperationToInsert">
    /// L'operazione da inserire
    /// </param>
    /// <param name="_Offset">
    /// Offset in cui inserire l'operazione
    /// </param>    
    /// <returns>
    /// Offset in cui è stata inserita l'operazione
    /// </returns>    
    public int InsertOperation( Operation _OperationToInsert, int _Offset )
    {
      Document.BeginUpdate();
      int _Val = this.InsertOperationInternal( _OperationToInsert, _Offset );
      Document.EndUpdate();
      return _Val;
    }

    /// <summary>
    /// Metodo di utilità per inserire codice ISO in un'operazione utilizzando il comando di Undo/Redo
    /// </summary>
    /// <param name="_ISOCodeToInsert">Codice ISO da inserire</param>
    /// <param name="_ReferenceOperation">L'operazione di riferimento per il posizionamento del codice ISO</param>
    /// <param name="_Placement">Il posizionamento prima o dopo l'operazione di riferimento</param>
    /// <returns>l'offset in cui è stata inserita l'operazione.</returns>
    public int InsertOperation( string _ISOCodeToInsert, Operation _ReferenceOperation, EnumOperationPlacement _Placement )
    {

      Document.BeginUpdate();
      //... Inserisco il blocco nel testo
      int _Val = this.InsertOperationInternal( _ISOCodeToInsert, _ReferenceOperation, _Placement );

      Document.EndUpdate();
      return _Val;
    }
    #endregion
  }
}
