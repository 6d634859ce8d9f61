using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ISOTextEditor.Commands;
using ISOTextEditor.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.Editor;
using Obnotec.DNCLib.Part.Manual;
using Obnotec.DNCLib.Part.Simulation;
using Obnotec.TISIS.CommandManager;

namespace ISOTextEditor
{
    public partial class ProgramEditor : INotifyPropertyChanged, IDisposable
    {
        #region Move methods

        /// <summary>
        ///     Déplace une opération à l'offset passé en paramètre.
        /// </summary>
        /// <param name="_OperationToMove"></param>
        /// <param name="_Offset"></param>
        public TextAnchor MoveOperation(Operation _OperationToMove, int _Offset)
        {
            TextAnchor op0EndAnchor = null;

            if (_OperationToMove != null)
            {
                // BeginUpdate and EndUpdate bracket every edit of the move so the document treats
                // it as one change.
                Document.BeginUpdate();

                ObservableTrackableCollection<TextZoneGroup> oTextZoneGroupCol = TextZoneGroupCol;

                // Takes the first zone across all groups whose operation is the one being moved;
                // when none matches, the start and end bounds stay at zero.
                var oOperationTextZone =
                    (from ev in oTextZoneGroupCol from l in ev select l).FirstOrDefault(
                        e => e.Operation == _OperationToMove);

                int iTextZoneStart = 0;
                int iTextZoneEnd = 0;
                if (oOperationTextZone != null)
                {
                    iTextZoneStart = oOperationTextZone.TextAnchor.Offset;
                    iTextZoneEnd = oOperationTextZone.TextAnchor.EndOffset;
                }

                // When the operation sits after the target, it is removed first so that removing
                // it cannot shift the target offset; when it sits before, it is written first and
                // then removed.
                if (_OperationToMove.Position > _Offset)
                {
                    RemoveOperation(_OperationToMove);
                    int iSummaryWriteOffset = WriteOperation(_OperationToMove, _Offset);
                    // The anchor returned is created on the offset where the summary was written,
                    // so later edits in this update move it along with the text.
                    op0EndAnchor = Document.CreateAnchor(iSummaryWriteOffset);
                }
                else
                {
                    int iSummaryWriteOffset = WriteOperation(_OperationToMove, _Offset);
                    op0EndAnchor = Document.CreateAnchor(iSummaryWriteOffset);
                    RemoveOperation(_OperationToMove);
                }

                // This runs after both the write and the remove, so the anchor offset already
                // reflects the final layout; the old zone bounds were read before any edit.
                UpdateReadonlyZone(oOperationTextZone, op0EndAnchor.Offset,
                    _OperationToMove.Summary.Length - 1, iTextZoneStart, iTextZoneEnd);

                Document.EndUpdate();
            }

            return op0EndAnchor;
        }

        /// <summary>
        /// Déplace une opération par rapport à une autre opération de référence.
        /// </summary>
        /// <param name="_OperationToMove"></param>
        /// <param name="_ReferenceOperation"></param>
        /// <param name="_Placement">
        /// Placé simplement après l'opération de référence (l'opération suivant l'opération de référence sera décalée), ou replace l'opération de référence (l'opération de référence sera supprimée).
        /// </param>
        public TextAnchor MoveOperation(Operation _OperationToMove, Operation _ReferenceOperation, EnumOperationPlacement _Placement)
        {
            TextAnchor op0EndAnchor = null;

            if (_OperationToMove != null)
            {
                // Moving an operation relative to itself, or to a null reference, returns null and
                // leaves the document untouched.
                if (_ReferenceOperation != null && _OperationToMove != _ReferenceOperation)
                {
                    Document.BeginUpdate();

                    if (_Placement == EnumOperationPlacement.After)
                    {
                        // With After, an operation placed before the reference is written first
                        // and removed second, so the reference position is still valid while
                        // writing.
                        if (_OperationToMove.Position < _ReferenceOperation.Position)
                        {
                            int iSummaryWriteOffset = WriteOperation(_OperationToMove, _ReferenceOperation, _Placement);
                            op0EndAnchor = Document.CreateAnchor(iSummaryWriteOffset);
                            RemoveOperation(_OperationToMove);
                        }
                        else
                        {
                            // An operation placed after the reference is removed first; its
                            // removal cannot shift text that lies before it.
                            RemoveOperation(_OperationToMove);
                            int iSummaryWriteOffset = WriteOperation(_OperationToMove, _ReferenceOperation, _Placement);
                            op0EndAnchor = Document.CreateAnchor(iSummaryWriteOffset);
                        }
                    }
                    else if (_Placement == EnumOperationPlacement.Replace)
                    {
                        // Replace uses the opposite test to After: a move from behind the
                        // reference removes first, a move from before it writes first.
                        if (_OperationToMove.Position > _ReferenceOperation.Position)
                        {
                            RemoveOperation(_OperationToMove);
                            int iSummaryWriteOffset = WriteOperation(_OperationToMove, _ReferenceOperation, _Placement);
                            op0EndAnchor = Document.CreateAnchor(iSummaryWriteOffset);
                        }
                        else
                        {
                            int iSummaryWriteOffset = WriteOperation(_OperationToMove, _ReferenceOperation, _Placement);
                            op0EndAnchor = Document.CreateAnchor(iSummaryWriteOffset);
                            RemoveOperation(_OperationToMove);
                        }
                    }

                    // Placements other than After and Replace open and close an update without any
                    // edit and return null.
                    Document.EndUpdate();
                }
            }
            return op0EndAnchor;
        }

        #endregion

        #region Text Zone

        /// <summary>
        /// Récupère toutes les zone de textes de chaque groupe.
        /// </summary>
        /// <returns></returns>
        public IList<TextZoneState> GetTextZoneStates()
        {
            IList<TextZoneState> oAllStates = new List<TextZoneState>();
            // Only zones of groups whose status is Editable are reported; zones in other groups
            // are left out.
            foreach (TextZoneGroup oTextZoneGroup in from g in TextZoneGroupCol
                                                     where g.Status == EnumReadOnlyZoneStatus.Editable
                                                     select g)
            {
                foreach (TextZone oTextZone in from l in oTextZoneGroup
                                               select l)
                {
                    var oEL = new TextZoneState();
                    oEL.Content = oTextZone;
                    // FirstLine and LastLine receive character offsets of the anchor, not line
                    // numbers.
                    oEL.FirstLine = oTextZone.TextAnchor.Offset;
                    oEL.LastLine = oTextZone.TextAnchor.EndOffset;
                    oAllStates.Add(oEL);
                }
            }
            return oAllStates;
        }

        /// <summary>
        /// Ajoute une zone de texte dans le document.
        /// </summary>
        /// <param name="_Text"></param>
        /// <param name="_InsertOffset"></param>
        /// <param name="_Name"></param>
        /// <param name="_IsReadOnly"></param>
        public TextZone InsertTextZone(string _Text, int _InsertOffset, string _Name, bool _IsReadOnly, bool _IsCAMEditable)
        {
            // The insert runs while the update counter is suspended, which is released at the end
            // of the using block even if the insert throws.
            using (TemporarySuspendHelper oSuspendHelper = SuspendUpdateCounter())
            {
                Document.Insert(_InsertOffset, _Text);
            }

            // Mémorise les zone read only à l'initialisation de la page.
            var oTextZone = new TextZone();
            oTextZone.IsCAMEditable = _IsCAMEditable;
            oTextZone.IsReadOnly = _IsReadOnly;
            // The anchor spans exactly the inserted text, so an empty text gives a zero-length
            // zone at the insert offset.
            oTextZone.TextAnchor = Document.CreateAnchor(_InsertOffset, _Text.Length);
            oTextZone.TextZoneName = _Name;
            oTextZone.Document = Document;
            oTextZone.OriginalText = _Text;
            return oTextZone;
        }

        /// <summary>
        /// Met à jour le contenu d'une zone de texte suite à un appel sur <see cref="GetTextZoneStates"/>
        /// </summary>
        /// <param name="_Text"></param>
        public void UpdateTextZone(TextZone _TextZone, string _Text)
        {
            int iStartOffset = _TextZone.TextAnchor.Offset;
            int iEndOffset = _TextZone.TextAnchor.EndOffset;
            // This is the end offset of the new text, not its length: a zone starting at 100 with
            // 20 new characters gives 120.
            int iNewLength = iStartOffset + _Text.Length;

            using (TemporarySuspendHelper oSuspendHelper = SuspendUpdateCounter())
            {
                // The replace must read both offsets before the edit, because the anchor moves
                // once the text changes.
                Document.Replace(iStartOffset, iEndOffset - iStartOffset, _Text);
            }

            DocumentLine oStartLine = Document.GetLineByOffset(iStartOffset);
            DocumentLine oEndLine = Document.GetLineByOffset(iNewLength);
            // The zone is widened to whole lines, from the start of the first line to the end of
            // the line holding the new end offset, line break excluded.
            _TextZone.TextAnchor = Document.CreateAnchor(oStartLine.Offset, oEndLine.EndOffset - oStartLine.Offset);

            // Notification du changement.
            if (!string.IsNullOrWhiteSpace(_Text))
            {
                NotifyTextZoneContentChange(_TextZone);
            }
        }

        #endregion

        #region Read Only Zone

        #region Methods

        /// <summary>
        /// Retourne si la ligne en question est en zone de lecture seule (readonly).
        /// Si aucune ligne n'est retournée, ça signifie que la
        /// ligne est en dehors de toute zone de lecture seule.
        /// </summary>
        /// <param name="_Line"></param>
        /// <returns></returns>
        public bool IsLineInReadOnlyZone(int _Line)
        {
            return GetReadOnlyZoneOnLine(_Line) != null;
        }
        /// <summary>
        /// Indique si le caret est dans une zone en lecture seule.
        /// </summary>
        /// <returns></returns>
        public bool IsCaretInReadOnlyZone()
        {
            return GetReadOnlyZoneOnCaret() != null;
        }

        /// <summary>
        /// Retourne les zones de texte en lecture seule sur la ligne passée en paramètre.
        /// </summary>
        /// <param name="_Line"></param>
        /// <returns></returns>
        public TextZone GetReadOnlyZoneOnLine(int _Line)
        {
            // Returns the first matching zone in group order; a line covered by several zones
            // reports only one.
            return (from ev in TextZoneGroupCol from l in ev select l).FirstOrDefault(
                    e => IsLineInReadOnlyZoneInternal(e, _Line));
        }

        /// <summary>
        /// Retourne les zones de texte en lecture seule sur l'offset passé en paramètre.
        /// </summary>
        /// <param name="_Offset"></param>
        /// <returns></returns>
        public TextZone GetReadOnlyZoneOnOffset(int _Offset)
        {
            // Any zone that contains the offset matches, whatever its group status.
            return (from ev in TextZoneGroupCol from l in ev select l).FirstOrDefault(
                    e => IsOffsetInTextZone(e, _Offset));
        }

        /// <summary>
        /// Retourne les zones de texte en lecture seule sur la position du curseur.
        /// </summary>
        /// <returns></returns>
        public TextZone GetReadOnlyZoneOnCaret()
        {
            return GetReadOnlyZoneOnOffset(TextEditor.CaretOffset);
        }

        /// <summary>
        /// Ajoute une ligne vide en fin d'éditeur si le texte ne se termine pas déjà par un retour à la ligne.
        /// </summary>
        public void AddEndEmptyLine()
        {
            bool bEndsWithNewLine = false;

            // On regarde si le texte se termine par un retour à la ligne.
            if (TextEditor.Document.TextLength >= ProgramEditor.ISONewLineString.Length)
            {
                if (TextEditor.Document.GetText(TextEditor.Document.TextLength - ProgramEditor.ISONewLineString.Length, ProgramEditor.ISONewLineString.Length) == ProgramEditor.ISONewLineString)
                {
                    bEndsWithNewLine = true;
                }
            }
            if (!bEndsWithNewLine)
            {
                // On rajoute une ligne vide en fin d'éditeur.
                TextEditor.Document.Insert(TextEditor.Document.TextLength, ProgramEditor.ISONewLineString);
            }
        }

        #endregion

        #region Privates

        /// <summary>
        /// Vrai si la ligne en question appartient à la zone de lecture seule passée en paramètre.
        /// </summary>
        /// <param name="_TextZone"></param>
        /// <param name="_Line"></param>
        /// <returns></returns>
        private bool IsLineInReadOnlyZoneInternal(TextZone _TextZone, int _Line)
        {
            // Read only lines
            var iRangeStart = TextEditor.Document.GetLocation(_TextZone.TextAnchor.Offset).Line;
            var iRangeEnd = TextEditor.Document.GetLocation(_TextZone.TextAnchor.EndOffset).Line;
            TextZoneGroup oTextZoneGroup = _TextZone.TextZoneGroup;
            // A zone with no group is treated as Editable, which never counts as read-only below.
            var oStatus = oTextZoneGroup?.Status ?? EnumReadOnlyZoneStatus.Editable;

            // La ligne fait partie du range en lecture seule.
            return _Line >= iRangeStart && _Line <= iRangeEnd &&
                // et en fonction de la direction.
                   (
                     //Forward
                       oStatus == EnumReadOnlyZoneStatus.EditableForward ||
                     // Backward 
                    oStatus == EnumReadOnlyZoneStatus.EditableBackward
                       );
        }
        #endregion

        #endregion

        #region Internal Classes

        public partial class LineTime
        {
            public LineTime() { }
            public double StartTime { get; set; }
            public double EndTime { get; set; }
            public double Duration { get; set; }
            public SynchronizedStep SynchroStep { get; set; }
        }


        #endregion

        #region Methods

        #region Privates

        private bool IsLineLocked(int _Line)
        {
            // True when the line text length equals its total length, meaning the line carries no
            // delimiter; this is the case for the last line of the document.
            return TextEditor.Document.GetText(TextEditor.Document.GetLineByNumber(_Line)).Length == TextEditor.Document.GetLineByNumber(_Line).TotalLength;
        }

        private bool IsStepActive(SynchronizedStep _Step)
        {
            // The step is active when the current line falls between the values for its first and
            // last lines, both ends included.
            return GetOperation(_Step.FromLine) <= GetCurrentLine() && GetOperation(_Step.ToLine) >= GetCurrentLine();
        }

        #endregion

        public void Dispose()
        {
            // Each member is copied to a local first so the null check and the call act on the
            // same reference.
            Task oDisposeTask = m_ChangeTrackingTask;
            oDisposeTask?.Dispose();

            ISOProgramEditor oTool = Tool;
            oTool?.Dispose();

            TextEditor oTextEditor = TextEditor;
            // Both the document dispose and the clearing of the document use TextEditor without a
            // null test.
            if (oTextEditor != null) Utility.SafeDispose(oTextEditor.TextArea.TextView.ElementGenerators);

            (TextEditor.Document as IDisposable)?.Dispose();

            TextEditor.Document = null;
            // Tool is cleared after its dispose.
            Tool = null;
        }
        #endregion

    }
}
