/*
 * Keeps the editors of a program's channels aligned line by line. The public entry points reach
 * Synchronize, which asks MultiChannelSynchronizer to rebuild each editor's tracking, sync and
 * probing data from SynchronizationData. Synchronize then pads every document with newlines up to
 * the longest line count. SynchronizeAll first reloads each document inside an update block with
 * the Changed and UpdateFinished handlers detached. SynchronizeProgramEditors also pushes the
 * results back into each ProgramChannel. NeedResynchronization decides whether a single edit calls
 * for that full pass.
 */
using ICSharpCode.AvalonEdit.Document;
using ISOTextEditor.Data;
using ISOTextEditor.Synchronizer.MultiChannel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;

namespace ISOTextEditor
{
   /// <summary>
   /// Interaction logic for ISOProgramEditor.xaml
   /// </summary>
   public partial class ISOProgramEditor : UserControl, INotifyPropertyChanged
   {
      #region Properties
      /// <summary>
      /// Every set raises PropertyChanged, even when the value is unchanged.
      /// </summary>
      public Guid AnalyzeCheckPointId
      {
         get { return m_AnalyzeCheckPointId; }
         set
         {
            m_AnalyzeCheckPointId = value;
            NotifyPropertyChanged("AnalyzeCheckPointId");
         }
      }
      #endregion

      #region Dependency properties
      public PartFile File
      {
         get { return (PartFile)GetValue(FileProperty); }
         set { SetValue(FileProperty, value); }
      }

      public Program Program
      {
         get { return (Program)GetValue(ProgramProperty); }
         set { SetValue(ProgramProperty, value); }
      }
      #endregion

      #region Public methods
      /// <summary>
      /// If no editor holds the given channel, nothing happens; otherwise the editor is made
      /// visible and all editors are resynchronized.
      /// </summary>
      public void ShowProgram(ProgramChannel _ProgramChannel)
      {
         ProgramEditor programEditor = m_ProgramEditors.FirstOrDefault(p =>
            p.ProgramChannel == _ProgramChannel
         );
         if (programEditor != null)
         {
            programEditor.Visible = true;
            SynchronizeAll();
         }
      }

      /// <summary>
      /// Same lookup as ShowProgram, but hides the editor before resynchronizing.
      /// </summary>
      public void HideProgram(ProgramChannel _ProgramChannel)
      {
         ProgramEditor programEditor = m_ProgramEditors.FirstOrDefault(p =>
            p.ProgramChannel == _ProgramChannel
         );
         if (programEditor != null)
         {
            programEditor.Visible = false;
            SynchronizeAll();
         }
      }

      /// <summary>
      /// Always takes the full path with _IsInUpdate false, so handlers are detached and documents
      /// are reloaded.
      /// </summary>
      public void SynchronizeAll(TextAnchor _CaretAnchor = null)
      {
         SynchronizeAll(_CaretAnchor, false);
      }

      /// <summary>
      /// Works on the passed collection rather than ProgramEditors and leaves event handlers
      /// attached. After synchronizing, it commits the result into each editor's channel.
      /// </summary>
      public void SynchronizeProgramEditors(ObservableCollection<ProgramEditor> _ProgramEditors)
      {
         foreach (ProgramEditor programEditor in _ProgramEditors)
         {
            // EndUpdate runs only after every editor has been padded, so no update group closes on
            // a half-synchronized set.
            programEditor.Document.BeginUpdate();
            ReloadDocument(programEditor.Document, null);
            // The collections are emptied here so that Synchronize rebuilds them from scratch
            // instead of adding to stale entries.
            programEditor.TrackingLines.Clear();
            programEditor.TrackingIdentifiers.Clear();
            programEditor.SyncLines.Clear();
            programEditor.ProbingLines.Clear();
            programEditor.SyncChains.Clear();
            programEditor.ProbingChains.Clear();
         }
         Synchronize(_ProgramEditors);
         foreach (ProgramEditor programEditor in _ProgramEditors)
         {
            programEditor.Document.EndUpdate();
         }
         foreach (ProgramEditor programEditor in _ProgramEditors)
         {
            // The baseline is taken after padding, so the padded text counts as unmodified.
            programEditor.OriginalText = programEditor.Document.Text;
            CommandManager commandManager = programEditor.ProgramChannel.CommandManager;
            if (commandManager != null)
            {
               commandManager.Clear();
            }
            List<CodeLine> lCodeLinesToUpdateOld = new List<CodeLine>();
            foreach (int iLineOld in programEditor.TrackingLines)
            {
               DocumentLine dline = programEditor.Document.GetLineByNumber(iLineOld + 1);
               lCodeLinesToUpdateOld.Add(new CodeLine()
               {
                  LineNumber = dline.LineNumber,
                  Offset = dline.Offset,
                  Length = dline.Length + dline.DelimiterLength
               });
            }
            programEditor.ProgramChannel.TrackingCodeLines = lCodeLinesToUpdateOld;
            List<CodeLine> lCodeLinesToUpdate = new List<CodeLine>();
            foreach (int iLine in programEditor.SyncLines)
            {
               DocumentLine dline = programEditor.Document.GetLineByNumber(iLine + 1);
               lCodeLinesToUpdate.Add(new CodeLine()
               {
                  LineNumber = dline.LineNumber,
                  Offset = dline.Offset,
                  Length = dline.Length + dline.DelimiterLength
               });
            }
            programEditor.ProgramChannel.SyncCodeLines = lCodeLinesToUpdate;
            // The channel receives the padded text, matching the offsets stored in the CodeLines
            // above.
            programEditor.ProgramChannel.Text = programEditor.Document.Text;
            CommandManager commandManager1 = programEditor.ProgramChannel.CommandManager;
            if (commandManager1 != null)
            {
               commandManager1.Refresh();
            }
            // The document now equals the channel text, so the modified flag is cleared.
            programEditor.IsModified = false;
         }
      }
      #endregion

      #region Private methods
      /// <summary>
      /// With _IsInUpdate true, the reload, the clearing and the handler swap are skipped and only
      /// Synchronize runs on the current state. The caller must then already be inside an update.
      /// The ToList snapshot keeps all three loops on the same editors.
      /// </summary>
      private void SynchronizeAll(TextAnchor _CaretAnchor, bool _IsInUpdate)
      {
         IList<ProgramEditor> lProgramEditors = ProgramEditors.ToList();
         if (!_IsInUpdate)
         {
            foreach (ProgramEditor programEditor in lProgramEditors)
            {
               // Detaching before the reload and the padding inserts keeps those changes from
               // reaching Document_Changed. UpdateFinished is reattached only after EndUpdate, so
               // the update finished here is not handled.
               programEditor.Document.Changed -= Document_Changed;
               programEditor.Document.UpdateFinished -= Document_UpdateFinished;
               programEditor.Document.BeginUpdate();
               ReloadDocument(programEditor.Document, _CaretAnchor);
               programEditor.TrackingLines.Clear();
               programEditor.TrackingIdentifiers.Clear();
               programEditor.SyncLines.Clear();
               programEditor.ProbingLines.Clear();
               programEditor.SyncChains.Clear();
               programEditor.ProbingChains.Clear();
            }
         }
         
         Synchronize(lProgramEditors);

         if (!_IsInUpdate)
         {
            foreach (ProgramEditor programEditor in lProgramEditors)
            {
               programEditor.Document.EndUpdate();
               programEditor.Document.UpdateFinished += Document_UpdateFinished;

               programEditor.Document.Changed += Document_Changed;
            }
         }
         // Cleared in both modes, so a forced pass affects only the next check.
         m_ForceSynchronization = false;
      }

      private void Synchronize(IList<ProgramEditor> _ProgramEditors)
      {
         MultiChannelSynchronizer mscSynchronizer = new MultiChannelSynchronizer();
         // Tracking identifiers are adjusted before the sync and probing chains.
         mscSynchronizer.AdjustTrackingIdentifiers(_ProgramEditors, SynchronizationData);
         mscSynchronizer.AdjustSyncAndProbingChains(_ProgramEditors, SynchronizationData);

         // Max throws on an empty list, so at least one editor is required. For example, with line
         // counts 10, 7 and 10 the second document gets three '\n' appended and reaches 10.
         int iMax = _ProgramEditors.Select(ed => ed.Document).Max(d => d.LineCount);
         foreach (ProgramEditor programEditor in _ProgramEditors)
         {
            int iDifference = iMax - programEditor.Document.LineCount;
            string sLinesToAdd = new string('\n', iDifference);
            programEditor.Document.Insert(programEditor.Document.TextLength, sLinesToAdd);
         }
      }

      /// <summary>
      /// Returns true when forced or when no change is given. Otherwise it returns true when the
      /// edit touched a line break, a sync line or a tracking line, or when the edited line equals
      /// the text of some synchronized code.
      /// </summary>
      private bool NeedResynchronization(DocumentChangeEventArgs _LastChange, ProgramEditor _Editor)
      {
         if (m_ForceSynchronization)
         {
            return true;
         }
         bool bNeedResynchronization = false;
         if (_LastChange == null)
         {
            bNeedResynchronization = true;
         }
         else
         {
            DocumentLine line = _Editor.Document.GetLineByOffset(_LastChange.Offset);
            // TotalLength includes the delimiter, so the later comparison with SynchronizedCode
            // text includes the line break, and it reads the text as it is after the edit.
            string sLine = _Editor.Document.GetText(line.Offset, line.TotalLength);
            // Any inserted or removed '\n' changes the line count, which breaks alignment.
            // SyncLines is zero-based, hence the LineNumber - 1 in the next check.
            if ((_LastChange.InsertedText != null && _LastChange.InsertedText.Text.Any(c => { return c == '\n'; })) ||
               (_LastChange.RemovedText != null && _LastChange.RemovedText.Text.Any(c => { return c == '\n'; })))
            {
               bNeedResynchronization = true;
            }
            else if (_Editor.SyncLines.Contains(line.LineNumber - 1))
            {
               bNeedResynchronization = true;
            }
            else
            {
               DocumentLine changedLine = _Editor.Document.GetLineByOffset(_LastChange.Offset);
               // TrackingLines is zero-based, so 1 is added before comparing with the one-based
               // LineNumber.
               if (_Editor.TrackingLines.Any(iLine => { return iLine + 1 == changedLine.LineNumber; }))
               {
                  bNeedResynchronization = true;
               }
               else
               {
                  // Both loops stop at the first matching SynchronizedCode.
                  foreach (SynchronizedGroup synchronizedGroup in SynchronizationData.SynchronizedGroups)
                  {
                     foreach (SynchronizedCode synchronizedBlock in synchronizedGroup.SynchronizedCodes)
                     {
                        if (synchronizedBlock.Text.Equals(sLine))
                        {
                           bNeedResynchronization = true;
                           break;
                        }
                     }
                     if (bNeedResynchronization)
                     {
                        break;
                     }
                  }
               }
            }
         }
         return bNeedResynchronization;
      }
      #endregion
   }
}
