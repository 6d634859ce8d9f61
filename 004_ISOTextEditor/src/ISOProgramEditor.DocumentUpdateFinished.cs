/*
 * Runs when an AvalonEdit document finishes an update and keeps the program editors' validation,
 * highlighting and line lists current. It looks up the editor that owns the changed document and
 * feeds its text to that editor's ProgramValidation. The first time validation settings need it,
 * the method creates a Schedule for the editor. In the normal mode that Schedule's action copies
 * the lines and analyzes them on a low-priority thread, then refreshes the editor on the UI
 * thread. When m_ProductArticleItemList is set, every document is instead padded at its end inside
 * one update, with this handler and Document_Changed detached while that happens.
 */
namespace ISOTextEditor
{
    using TISIS.Localization;
    using Obnotec.EventLogger;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Threading;
    using System.Threading;
    using System.Timers;
    using System.Windows.Controls.Primitives;
    using ISIS.ISOAnalyzer.Data;
    using ISIS.ISOAnalyzer;
    using ISIS.ISOAnalyzer.Data.Validation;
    using Obnotec.DNCLib.Part.Data;
    using ICSharpCode.AvalonEdit;
    using ICSharpCode.AvalonEdit.Document;
    using ICSharpCode.AvalonEdit.Rendering;
    using TISIS.CommandManager;
    using TISIS.Common;
    using ICSharpCode.AvalonEdit.CodeCompletion;
    using Singletons;
    using static TISIS.ISOAnalyzer.ISOAnalyzer;

    public partial class ISOProgramEditor : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// The sender is expected to be a TextDocument. Either the cast or the editor lookup can
        /// give null, and the normal branch then does nothing; the else branch uses editor without
        /// checking it.
        /// </summary>
        void Document_UpdateFinished(object sender, EventArgs e)
        {
            TextDocument document = sender as TextDocument;
            ProgramEditor editor = m_ProgramEditors.FirstOrDefault((ed) => ed.Document == document);
            bool suspendCommandManager = CommandManager.Suspended(editor);
            // The timeout is read from EmbeddedIntReader and switched to a second value when
            // General.Instance.ProductArticleItemListEditing is set; within this method it is not
            // used after that.
            double analyzeTimeout = EmbeddedIntReader.ReadInt32(752);
            if (General.Instance.ProductArticleItemListEditing)
            {
                analyzeTimeout = EmbeddedIntReader.ReadInt32(756);
            }
            if (!m_ProductArticleItemList)
            {
                if (document != null && editor != null)
                {
                    if (editor.ProgramValidation?.Settings != null)
                    {
                        // A Schedule is created only when CreateValidationSettingsCustomProperties
                        // returns false and the editor has none yet, so later updates reuse the
                        // same Schedule.
                        if (!CreateValidationSettingsCustomProperties(editor.ProgramValidation.Settings))
                        {
                            editor.ProgramValidation.SettingsAction = new Action<Analyzer>(SettingsAction);
                            if (editor.ValidationSchedule == null)
                            {
                                editor.ValidationSchedule = new Schedule(new Action(() =>
                                    {
                                        if (!m_ProductArticleItemList)
                                        {
                                            // The line texts are copied on the calling thread
                                            // before the worker starts, so the background analysis
                                            // works on a list of strings rather than on the live
                                            // document.
                                            List<string> lines = editor.Document.Lines.Select(l => editor.Document.GetText(l)).ToList();
                                            // Exceptions thrown by Analyze are logged rather than
                                            // left to end the thread, so the refresh step after it
                                            // still runs.
                                            System.Threading.Thread thread = new System.Threading.Thread(() =>
                                            {
                                                try
                                                {
                                                    editor.ProgramValidation.Analyze(lines);
                                                }
                                                catch (Exception ex)
                                                {
                                                    Logger.Instance.LogException(LogEvents.Default, ex);
                                                }
                                                if (!m_ProductArticleItemList)
                                                Dispatcher.Invoke(() =>
                                                    {
                                                        // Dispatcher.Invoke runs RefreshEditor on the
                                                        // control's UI thread and blocks the worker until
                                                        // that refresh returns.
                                                        RefreshEditor(editor);
                                                    });
                                            });
                                            thread.Priority = ThreadPriority.Lowest;
                                            thread.Start();
                                        }
                                    }));
                                editor.ValidationSchedule.Start();
                            }
                        }
                        // The settings method is called a second time here, and its result decides
                        // near the end whether the Schedule is pinged before returning.
                        bool toAnalyze = CreateValidationSettingsCustomProperties(editor.ProgramValidation.Settings);
                        editor.ProgramValidation.CustomProperties.Add(new KeyValuePair<string, object>(K.PRODUCT_ARTICLE_ITEM_LIST, m_ProductArticleItemList));
                        // When a different document changed than last time, or IsLineCountChanged
                        // reports a change against m_LastChange, the stored error and warning
                        // lines no longer fit. They are cleared, the view is synchronized to the
                        // caret line, and m_LastChange is reset to null.
                        if (editor.Document != m_LastChangeDocument || IsLineCountChanged(m_LastChange, editor))
                        {
                            editor.ErrorLines.Clear();
                            editor.WarningLines.Clear();
                            foreach (ProgramEditor ed in m_ProgramEditors.Where((ed) => ed.IsFlagged))
                            {
                                ed.IsHighlighted = EmbeddedIntReader.ReadInt32(760) != 0;
                            }
                            SynchronizeLine(document.GetLineByOffset(editor.TextEditor.CaretOffset));
                            m_LastChange = null;
                        }
                        editor.ProgramValidation.Changed(document.Text);
                        // For each editor, the stored line indices in CodeLinesList and
                        // CodeLinesList2 are rebuilt into CodeLine values and pushed to its
                        // validation.
                        foreach (ProgramEditor ed in ProgramEditors)
                        {
                            ProgramEditor_ProgramEditing(this, ed);
                            List<CodeLine> codeLinesList = new List<CodeLine>();
                            foreach (int codeLine in ed.CodeLinesList)
                            {
                                // Indices at or past the document's line count are skipped, so
                                // lines removed by the edit drop out of the list.
                                if (codeLine < ed.Document.LineCount)
                                {
                                    DocumentLine dl = ed.Document.Lines[codeLine];
                                    // Document.Lines is zero-based and LineNumber is one-based, so
                                    // index 3 gives LineNumber 4. Offset is the end of the line: a
                                    // line at offset 40 with length 12 gives 52.
                                    codeLinesList.Add(new CodeLine()
                                    {
                                        LineNumber = dl.LineNumber,
                                        Length = dl.Length,
                                        Offset = dl.Offset + dl.Length
                                    });
                                }
                            }
                            ed.ProgramValidation.CodeLinesListUpdate(codeLinesList);
                            List<CodeLine> codeLinesList2 = new List<CodeLine>();
                            foreach (int codeLine in ed.CodeLinesList2)
                            {
                                if(codeLine < ed.Document.LineCount)
                                {
                                    DocumentLine dl = ed.Document.Lines[codeLine];
                                    codeLinesList2.Add(new CodeLine()
                                    {
                                        LineNumber = dl.LineNumber,
                                        Length = dl.Length,
                                        Offset = dl.Offset + dl.Length
                                    });
                                }
                            }
                            ed.ProgramValidation.CodeLinesList2Update(codeLinesList2);
                        }
                        // Every editor that shares the changed document receives its text again,
                        // including the editor already given it above.
                        foreach (ProgramEditor ed in m_ProgramEditors.Where((ed) => ed.Document == document))
                        {
                            ed.ProgramValidation.Changed(ed.Document.Text);
                        }
                        // The Schedule is pinged only when the second settings call returned
                        // false. In that case the method returns at once, and nothing is left to
                        // run after it anyway.
                        if (!toAnalyze)
                        {
                            editor.ValidationSchedule.Ping();
                            return;
                        }
                    }
                }
            }
            else
            {
                foreach (ProgramEditor ed in ProgramEditors)
                {
                    if (!CreateValidationSettingsCustomProperties(ed.ProgramValidation.Settings))
                    {
                        ed.ProgramValidation.SettingsAction = new Action<Analyzer>(SettingsAction);
                        if (ed.ValidationSchedule == null)
                        {
                            // In this mode the scheduled action is SettingsAction(null) instead of
                            // a background analysis.
                            ed.ValidationSchedule = new Schedule(new Action(() => SettingsAction(null)));
                            ed.ValidationSchedule.Start();
                        }
                    }
                }
                bool toAnalyze = CreateValidationSettingsCustomProperties(editor.ProgramValidation.Settings);
                editor.ProgramValidation.CustomProperties.Add(new KeyValuePair<string, object>(K.PRODUCT_ARTICLE_ITEM_LIST, m_ProductArticleItemList));
                // Both handlers are detached before the padding inserts so the edits do not
                // re-enter this method or Document_Changed, and BeginUpdate groups each document's
                // edits.
                foreach (ProgramEditor ed in ProgramEditors)
                {
                    ed.Document.Changed -= Document_Changed;
                    ed.Document.UpdateFinished -= Document_UpdateFinished;
                    ed.Document.BeginUpdate();
                }
                foreach (ProgramEditor ed in m_ProgramEditors.Where((ed) => ed.IsMarked))
                {
                    ed.IsHighlighted = EmbeddedIntReader.ReadInt32(772) != 0;
                }
                // Each document gets its shortfall from the longest line count as repeated copies
                // of one character. With 120 and 100 lines, the second document gets 20 characters
                // and the first gets none.
                int maxLineCount = ProgramEditors.Select<ProgramEditor, TextDocument>((ed) => ed.Document).Max(d => d.LineCount);
                foreach (ProgramEditor ed in ProgramEditors)
                {
                    int count = maxLineCount - ed.Document.LineCount;
                    string padding = new String((char)EmbeddedIntReader.ReadInt32(776), count);
                    ed.Document.Insert(ed.Document.TextLength, padding);
                }
                
                // EndUpdate comes before the handlers are reattached, so the UpdateFinished raised
                // by closing the update does not reach this method.
                foreach (ProgramEditor ed in ProgramEditors)
                {
                    ed.Document.EndUpdate();
                    ed.Document.UpdateFinished += Document_UpdateFinished;
                    ed.Document.Changed += Document_Changed;
                }
                // As in the normal branch, the editor's Schedule is pinged only when the settings
                // call returned false.
                if (!toAnalyze) editor.ValidationSchedule.Ping();
            }
        }
    }
}
