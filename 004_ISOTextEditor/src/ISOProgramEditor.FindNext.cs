/*
 * Finds the next occurrence of a search text in a program's channel editors and selects it. With
 * all channels on, each channel is searched from a start point set by the caret line, and the
 * match on the lowest line number wins. Otherwise only the remembered editor in m_SelectedEditor
 * is searched, from its caret. A match inside a collapsed section is not shown, and the call
 * returns false. A shown match becomes the remembered editor, gets caret, selection and scroll,
 * and every other channel's selection is cleared; the shorter overload only picks the starting
 * editor and forwards.
 */
using DNCLib;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ISIS.ISOAnalyzer.Data;
using Logger;
using TISIS.ISOAnalyzer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Shapes;
using System.Windows.Threading;
using TISIS.Common;

namespace ISOTextEditor
{
    public partial class ISOProgramEditor : UserControl, INotifyPropertyChanged, IDisposable
    {

        /// <summary>
        /// Returns true only when a match was found and shown; a match hidden in a collapsed
        /// section returns false.
        /// </summary>
        public bool FindNext(string _ToFind, ICSharpCode.AvalonEdit.TextEditor _TextEditor, IList<ProgramEditor> _Editors, bool _CaseSensitive = false, bool _WholeWord = true, bool _DoFocus = true, bool _AllChannels = true)
        {
            bool didFind = false;

            if (_AllChannels)
            {
                ProgramEditor selectedEditor = null;
                // Whole-word searches on this path build their pattern from this field, so it is
                // set before the loop.
                m_LastFindString = _ToFind;
                int caretLine = _TextEditor.Document.GetLineByOffset(_TextEditor.CaretOffset).LineNumber;
                // First throws if no entry in _Editors owns _TextEditor, so the given editor must
                // belong to the list.
                int channelIndex = (from _TextEditor2 in _Editors where _TextEditor2.SelectedEditor == _TextEditor select _TextEditor2.Channel.Index).First();

                selectedEditor = null;
                // bestYOffset holds a line number, not a pixel offset; int.MaxValue lets the first
                // hit win.
                int findOffset = 0, bestYOffset = int.MaxValue;

                foreach (ProgramEditor editor in _Editors)
                {
                    // Only channels that contain the caret line are searched. Shorter
                    // channels are skipped entirely.
                    if (caretLine <= editor.SelectedEditor.Document.LineCount)
                    {
                        int offset;
                        if (channelIndex == editor.Channel.Index)
                        {
                            offset = _TextEditor.CaretOffset;
                        }
                        else if (channelIndex < editor.Channel.Index)
                        {
                            offset = editor.SelectedEditor.Document.GetLineByNumber(caretLine).Offset;
                        }
                        else
                        {
                            offset = editor.SelectedEditor.Document.GetLineByNumber(caretLine).EndOffset;
                        }

                        StringComparison stringComparisonType = _CaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
                        int found = -1;
                        // The search text is regex-escaped and wrapped in \b, so it matches
                        // literally as a whole word.
                        if (_WholeWord)
                        {
                            RegexOptions regexOptions = RegexOptions.CultureInvariant;
                            if (!_CaseSensitive)
                            {
                                regexOptions = RegexOptions.CultureInvariant | RegexOptions.IgnoreCase;
                            }
                            // The full text is passed with a start offset, so \b also sees the
                            // character before the offset and will not accept a hit that begins
                            // mid-word at the start point.
                            System.Text.RegularExpressions.MatchCollection matches = new System.Text.RegularExpressions.Regex(@"\b" + System.Text.RegularExpressions.Regex.Escape(m_LastFindString ?? string.Empty) + @"\b", regexOptions).Matches(editor.SelectedEditor.Document.Text, offset);
                            if (matches.Count > 0)
                            {
                                found = matches[0].Index;
                            }
                        }
                        else
                        {
                            // Without whole-word matching, a plain culture-aware IndexOf is used
                            // from the same start offset.
                            found = editor.SelectedEditor.Document.Text.IndexOf(_ToFind, offset, stringComparisonType);
                        }

                        if (found != -1)
                        {
                            var foundLine = editor.SelectedEditor.Document.GetLineByOffset(found);
                            if (foundLine.LineNumber < bestYOffset || selectedEditor == null)
                            {
                                selectedEditor = editor;
                                findOffset = found;
                                bestYOffset = foundLine.LineNumber;
                            }
                        }
                    }
                }

                if (selectedEditor != null)
                {
                    // Start and end lines of a section are both inclusive when testing whether the
                    // match line is folded away.
                    bool foundCollapsed = false;
                    foreach (var t in selectedEditor.CollapsedSections)
                    {
                        if (t.Start.LineNumber <= bestYOffset)
                        {
                            if (t.End.LineNumber >= bestYOffset)
                            {
                                foundCollapsed = true;
                                break;
                            }
                        }
                    }

                    if (!foundCollapsed)
                    {
                        // The winning editor is remembered so that a later search with all
                        // channels off continues in it.
                        m_SelectedEditor = selectedEditor.SelectedEditor;
                        m_SelectedEditor.TextArea.Caret.Line = bestYOffset;
                        if (_DoFocus)
                        {
                            selectedEditor.SelectedEditor.Focus();
                        }

                        selectedEditor.SelectedEditor.Select(findOffset, _ToFind.Length);
                        selectedEditor.SelectedEditor.ScrollToLine(bestYOffset);
                        // A zero-length selection at each other editor's caret removes earlier
                        // highlights there, leaving one selection in view.
                        foreach (ProgramEditor editor in from _TextEditor2 in _Editors where _TextEditor2 != selectedEditor select _TextEditor2)
                        {
                            editor.SelectedEditor.Select(editor.SelectedEditor.CaretOffset, 0);
                        }

                        didFind = true;
                    }
                }
            }
            else if (m_SelectedEditor != null)
            {
                ProgramEditor selectedEditor = null;

                // Single-channel search begins at the caret of the remembered editor, not of the
                // editor passed in.
                int offset = m_SelectedEditor.CaretOffset;

                StringComparison stringComparisonType = _CaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
                int found = -1;
                if (_WholeWord)
                {
                    RegexOptions regexOptions = RegexOptions.CultureInvariant;
                    if (!_CaseSensitive)
                    {
                        regexOptions = RegexOptions.CultureInvariant | RegexOptions.IgnoreCase;
                    }
                    System.Text.RegularExpressions.MatchCollection matches = new System.Text.RegularExpressions.Regex(@"\b" + System.Text.RegularExpressions.Regex.Escape(_ToFind ?? string.Empty) + @"\b", regexOptions).Matches(m_SelectedEditor.Document.Text, offset);
                    if (matches.Count > 0)
                    {
                        found = matches[0].Index;
                    }
                }
                else
                {
                    found = m_SelectedEditor.Document.Text.IndexOf(_ToFind, offset, stringComparisonType);
                }

                DocumentLine foundLine = null;
                if (found != -1)
                {
                    // If the remembered editor is not in _Editors, selectedEditor stays null and
                    // nothing is shown even though text was found.
                    selectedEditor = _Editors.FirstOrDefault(_E => _E.SelectedEditor == m_SelectedEditor);
                    foundLine = m_SelectedEditor.Document.GetLineByOffset(found);
                }

                // selectedEditor is only non-null when found != -1, so foundLine is set whenever
                // it is read below.
                if (selectedEditor != null)
                {
                    bool foundCollapsed = false;
                    foreach (var t in selectedEditor.CollapsedSections)
                    {
                        if (t.Start.LineNumber <= foundLine.LineNumber)
                        {
                            if (t.End.LineNumber >= foundLine.LineNumber)
                            {
                                foundCollapsed = true;
                                break;
                            }
                        }
                    }

                    if (!foundCollapsed)
                    {
                        // Assigning the same editor back keeps m_SelectedEditor unchanged on this
                        // path.
                        m_SelectedEditor = selectedEditor.SelectedEditor;
                        m_SelectedEditor.TextArea.Caret.Line = foundLine.LineNumber;
                        if (_DoFocus)
                        {
                            selectedEditor.SelectedEditor.Focus();
                        }
                        selectedEditor.SelectedEditor.Select(found, _ToFind.Length);
                        selectedEditor.SelectedEditor.ScrollToLine(foundLine.LineNumber);

                        foreach (ProgramEditor editor in _Editors.Where(_E => _E != selectedEditor))
                        {
                            editor.SelectedEditor.Select(editor.SelectedEditor.CaretOffset, 0);
                        }
                        didFind = true;
                    }
                }
            }

            return didFind;
        }

        public bool FindNext(string _ToFind, IList<ProgramEditor> _Editors, bool _CaseSensitive = false, bool _WholeWord = true, bool _DoFocus = true, bool _AllChannels = true)
        {
            // Reuses the remembered editor while it still belongs to ProgramEditors; otherwise
            // starts from the first one, and First throws if ProgramEditors is empty.
            var selectedEditor = m_SelectedEditor != null && ProgramEditors.Any(_E => _E.SelectedEditor == m_SelectedEditor) ? m_SelectedEditor : ProgramEditors.First().SelectedEditor;
            return FindNext(_ToFind, selectedEditor, _Editors, _CaseSensitive, _WholeWord, _DoFocus, _AllChannels);
        }

    }
}
