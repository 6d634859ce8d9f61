/*
 * Aligns several program documents so that matching synchronization markers end up on the same
 * line, and reports markers that cannot be paired or aligned. Synchronize finds each document's
 * markers with SearchAllSynchronizations and pairs them across documents into groups. It then pads
 * documents with blank lines down to each group's furthest-down marker, checks that every group
 * landed on one line, and pads documents to equal length. Finally it drops padding rows that every
 * document shares, via DeleteUnnecessaryEmptyLines. Inserted blank rows are recorded as zero-based
 * indexes in each editor's SynchronizedZones or SynchronizedZonesLast lists, which that cleanup
 * reads and adjusts. SynchronizationControl separately uses SearchAndControlNotEmptyLine to check
 * that lines matched by neighbour-rule groups sit next to a marker line, and any problems become
 * SynchronizationError entries in the editor's ErrorsControl.
 */
using ISOTextEditor.Data;
using ISOTextEditor.Errors;
using ICSharpCode.AvalonEdit.Document;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ISOTextEditor.Synchronizer.Advanced
{
    public class AdvancedSynchronizer : ISynchronizer
    {
        /// <summary>
        /// Markers found in each editor by the current Synchronize call, keyed by their string key;
        /// cleared at the start of every call and used while pairing markers across editors.
        /// </summary>
        private IDictionary<ProgramEditor, SynchronizationData> m_SynchronizationDatas;
        /// <summary>
        /// Lines this pattern matches count as filler and are passed over when
        /// SearchAndControlNotEmptyLine looks for the nearest meaningful line above or below.
        /// </summary>
        private Regex m_RegexEmptyLine = new Regex("^((?'not'\")(?![\\r\\n])[^\"]*(?'-not'\")(?![\\r\\n])|(\\(){0,1}(?![\\r\\n;])[^\"(]+(?![\\r\\n])(\\){0,1}){0,1})\\s*;{1}[\\r]{0,1}$");


        #region Constructor

        public AdvancedSynchronizer()
        {
            m_SynchronizationDatas = new Dictionary<ProgramEditor, SynchronizationData>();
        }

        #endregion


        #region ISynchronizer

        /// <summary>
        /// Mutates every document in _ProgramEditors by inserting and removing line breaks, and
        /// adds entries to each editor's error, zone and line lists. It runs in five passes whose
        /// order matters, because each later pass reads line positions produced by the earlier
        /// insertions.
        /// </summary>
        public void Synchronize(IList<ProgramEditor> _ProgramEditors, SynchronizationElement _SynchronizationElement)
        {
            // Name of the last marker placed in the previous group; used to find, per path, the
            // tracker entry of the marker placed just before the current one.
            string lastSynchroName = "";
            // Discards markers and DocumentLine references from a previous call so they are not
            // mixed into this one.
            m_SynchronizationDatas.Clear();
            IList<SynchronizedGroup> lsynchronizedGroups = _SynchronizationElement.SynchronizedGroups;


            // First pass: collect markers per editor and drop unbalanced zone markers.
            foreach (ProgramEditor programEditor in _ProgramEditors)
            {
                var synchronizationData = new SynchronizationData();
                bool linZone = false;
                // Ordered by line so the zone state below follows the document from top to bottom.
                var lsynchronizations = from elem in SearchAllSynchronizations(programEditor, lsynchronizedGroups) orderby elem.Value.StartLine.LineNumber ascending select elem;
                foreach (var lsynchronization in lsynchronizations)
                {
                    EnumSynchronizedCodeType lSynchronizedCodeType = lsynchronization.Value.SynchronizedCodeType;
                    // A ZoneEnd with no open zone and a ZoneBegin inside an open zone are both
                    // dropped, so kept zone markers alternate Begin, End. For example, Begin(3),
                    // Begin(7), End(9), End(12) keeps only 3 and 9.
                    if (!linZone && lSynchronizedCodeType == EnumSynchronizedCodeType.ZoneEnd) continue;
                    if (linZone && lSynchronizedCodeType == EnumSynchronizedCodeType.ZoneBegin) continue;
                    if (lSynchronizedCodeType == EnumSynchronizedCodeType.ZoneBegin)
                    {
                        linZone = true;
                    }
                    else if (lSynchronizedCodeType == EnumSynchronizedCodeType.ZoneEnd)
                    {
                        linZone = false;
                    }
                    synchronizationData.Synchronizations[lsynchronization.Key] = lsynchronization.Value;
                }
                m_SynchronizationDatas[programEditor] = synchronizationData;
            }

            // Second pass: build groups, each a map from path number to that path's marker, by
            // pairing every still-unpaired marker with one marker in each other path listed by its
            // SynchronizedGroup.
            var lsynchroDatas = new List<Dictionary<int, SynchronizationData>>();
            foreach (ProgramEditor programEditor in _ProgramEditors)
            {
                ProgramEditor lprogramEditor = programEditor;
                // ToList takes a snapshot, so removing an unmatched entry below does not disturb
                // this loop; markers already claimed by an earlier editor's group are skipped by
                // the IsSynchronized filter.
                var lsynchronizations = (from elem in m_SynchronizationDatas[lprogramEditor].Synchronizations where !elem.Value.IsSynchronized orderby elem.Value.StartLine.LineNumber ascending select elem).ToList();
                foreach (var lsynchronization in lsynchronizations)
                {
                    string lsynchroName = lsynchronization.Key.ToString();
                    SynchronizationData.Synchronization synchronizationRef = lsynchronization.Value;
                    var lsynch = new Dictionary<int, SynchronizationData>();
                    var synchronizationData = new SynchronizationData();
                    synchronizationData.Synchronizations[lsynchroName] = synchronizationRef;
                    lsynch[lprogramEditor.Path.Number] = synchronizationData;
                    // Marked before searching the other paths so that a later editor never starts
                    // a second group from it.
                    synchronizationRef.IsSynchronized = true;
                    SynchronizedGroup lsynchronizedGroup = synchronizationRef.SynchronizedGroup;
                    // Only paths other than this editor's own are searched, and each contributes
                    // at most one marker.
                    foreach (SynchronizedCode synchronizedCode in lsynchronizedGroup.SynchronizedCodes.Where(_Sync => _Sync.PathNumber != lprogramEditor.Path.Number))
                    {
                        // A group code whose path has no open editor counts as a missing
                        // counterpart (else branch).
                        ProgramEditor lotherProgram = _ProgramEditors.FirstOrDefault(_Prog => _Prog.Path.Number == synchronizedCode.PathNumber);
                        if (lotherProgram != null)
                        {
                            bool ltest = false;
                            // Candidates are tried top to bottom and the first fit is taken, so
                            // repeated markers pair in order of appearance.
                            var lotherSynchronizations = (from elem in m_SynchronizationDatas[lotherProgram].Synchronizations where !elem.Value.IsSynchronized orderby elem.Value.StartLine.LineNumber ascending select elem).ToList();
                            foreach (var lotherSynchronization in lotherSynchronizations)
                            {
                                string lotherName = lotherSynchronization.Key.ToString();
                                // With NameDependent the keys must be equal, including any
                                // -PATTERN suffix from SearchAllSynchronizations; otherwise any
                                // unpaired marker is a candidate, but the other path's regex must
                                // still match its unsuffixed Name.
                                if (lsynchroName == lotherName || !lsynchronizedGroup.NameDependent)
                                {
                                    if (synchronizedCode.Regex.Match(lotherSynchronization.Value.Name).Success)
                                    {
                                        var lotherData = new SynchronizationData();
                                        lotherData.Synchronizations[lotherName] = lotherSynchronization.Value;
                                        lsynch[lotherProgram.Path.Number] = lotherData;
                                        lotherSynchronization.Value.IsSynchronized = true;
                                        ltest = true;
                                        break;
                                    }
                                }
                            }
                            // No counterpart: the error is raised on the editor that owns the
                            // reference marker, at the line holding the 'res' capture (StartLine
                            // offset plus Length), spanning NameLength characters.
                            if (!ltest)
                            {
                                var lerrors = lprogramEditor.ErrorsControl;
                                SynchronizationError lSynchronizationError = new SynchronizationError();
                                lSynchronizationError.SynchronizationCheck = "SynchronizationMissing";
                                lSynchronizationError.Path = lprogramEditor.Path;
                                lSynchronizationError.Line = lprogramEditor.Document.GetLineByOffset(synchronizationRef.StartLine.Offset + synchronizationRef.Length);
                                lSynchronizationError.Length = synchronizationRef.NameLength;
                                lerrors.Add(lSynchronizationError);
                                // The marker leaves this editor's map; the group being built keeps
                                // it and is still added to lsynchroDatas below.
                                m_SynchronizationDatas[lprogramEditor].Synchronizations.Remove(lsynchronization);
                            }
                        }
                        else
                        {
                            // Same error as above, raised for a group code whose path has no
                            // matching editor.
                            var lerrors = lprogramEditor.ErrorsControl;
                            SynchronizationError lSynchronizationError = new SynchronizationError();
                            lSynchronizationError.SynchronizationCheck = "SynchronizationMissing";
                            lSynchronizationError.Path = lprogramEditor.Path;
                            lSynchronizationError.Line = lprogramEditor.Document.GetLineByOffset(synchronizationRef.StartLine.Offset + synchronizationRef.Length);
                            lSynchronizationError.Length = synchronizationRef.NameLength;
                            lerrors.Add(lSynchronizationError);
                            m_SynchronizationDatas[lprogramEditor].Synchronizations.Remove(lsynchronization);
                        }
                    }
                    // One entry per group is added once every other path has been searched.
                    lsynchroDatas.Add(lsynch);
                }
            }

            // Third pass: pad each group's markers down to a common line, using trackers that
            // record each marker's current line by path and name.
            var lsynchroLineNumbers = InitializeSynchroLineNumber(lsynchroDatas);
            foreach (var synchroData in lsynchroDatas)
            {
                SynchronizationData.Synchronization lsynchronization = null;
                // The target row is the group's furthest-down marker; it is read here, after
                // earlier groups were padded, so it already counts their inserted lines. For
                // example, markers at 5 and 8 give 8.
                int lmaxLine = synchroData.Max(s => s.Value.Synchronizations.Max(a => a.Value.StartLine.LineNumber));
                foreach (var lsynchronizationData in synchroData)
                {
                    ProgramEditor lprogramEditor = _ProgramEditors.FirstOrDefault(_Prog => _Prog.Path.Number == lsynchronizationData.Key);
                    if (lprogramEditor != null)
                    {
                        foreach (var lsynchronizationElem in lsynchronizationData.Value.Synchronizations)
                        {
                            lsynchronization = lsynchronizationElem.Value;
                            // Tracker for this path's previously placed marker (looked up by name)
                            // and tracker for this marker; either lookup can return null.
                            SynchroLineNumber lpreviousLine = lsynchroLineNumbers.FirstOrDefault(_Sync => _Sync.PathNumber == lsynchronizationData.Key && _Sync.Name == lastSynchroName);
                            SynchroLineNumber lcurrentLine = lsynchroLineNumbers.FirstOrDefault(_Sync => _Sync.PathNumber == lsynchronizationData.Key && _Sync.Name == lsynchronization.Name);
                            int lbeginIndex = lsynchronization.StartLine.LineNumber;
                            int lcount = lmaxLine - lbeginIndex;
                            int lbeginOffset = lsynchronization.StartLine.Offset;
                            StringBuilder lAugmentedString = new StringBuilder();
                            bool lAdd = lcurrentLine == null
                                || (lpreviousLine == null && lcurrentLine.Line.LineNumber == 1)
                                || (lpreviousLine != null && lcurrentLine.Line.LineNumber - lpreviousLine.Line.LineNumber <= 1);
                            // A gap between the previous marker and this one still counts as
                            // adjacent when its text is only whitespace; the gap runs from the
                            // line after the previous marker (or from the document start) to the
                            // start of this marker's line.
                            if (lcount > 0 && !lAdd && lcurrentLine != null)
                            {
                                int sourceBegin = 0;
                                int sourceCount = 0;
                                if (lpreviousLine == null)
                                {
                                    sourceCount = lprogramEditor.Document.GetOffset(lcurrentLine.Line.LineNumber, 1);
                                }
                                else
                                {
                                    sourceBegin = lprogramEditor.Document.GetOffset(lpreviousLine.Line.LineNumber + 1, 1);
                                    sourceCount = lprogramEditor.Document.GetOffset(lcurrentLine.Line.LineNumber, 1) - sourceBegin;
                                }
                                // The clamp avoids a negative length when the previous marker's
                                // line is at or below this one.
                                if (sourceCount <= 0)
                                {
                                    sourceCount = 0;
                                }
                                if (lprogramEditor.Document.GetText(sourceBegin, sourceCount).Trim().Length == 0)
                                {
                                    lAdd = true;
                                }
                            }

                            // Each line break adds one document line; zone indexes are
                            // zero based, hence the minus one.
                            for (int i = 0; i < lcount; i += 1)
                            {
                                lAugmentedString.Append("\r\n");
                                if (lAdd)
                                {
                                    lprogramEditor.SynchronizedZones.Add(lbeginIndex + i - 1);
                                }
                                else
                                {
                                    lprogramEditor.SynchronizedZonesLast.Add(lbeginIndex + i - 1);
                                }
                            }

                            // Taken before inserting so that tracker entries referencing this line
                            // object can be found again.
                            DocumentLine onlyLine = lprogramEditor.Document.GetLineByOffset(lbeginOffset);
                            // Padding is inserted at the start of the code's line, pushing the
                            // code down to the target line; the code's line is then taken again
                            // at its new offset so StartLine reflects the shift.
                            lprogramEditor.Document.Insert(onlyLine.Offset, lAugmentedString.ToString());
                            lsynchronization.StartLine = lprogramEditor.Document.GetLineByOffset(onlyLine.Offset + lAugmentedString.Length);
                            // Keeps later previous/current lookups pointing at the marker's line
                            // after the shift.
                            foreach (var lsynchroLine in lsynchroLineNumbers.Where(_Sync => _Sync.Line == onlyLine)) lsynchroLine.Line = lsynchronization.StartLine;
                            // Zero-based index of the aligned marker row.
                            lprogramEditor.SynchronizedLines.Add(lsynchronization.StartLine.LineNumber - 1);

                            // Each previous tracker is used only once; since trackers store
                            // unsuffixed names, removing it lets the next lookup with the same
                            // name reach the next occurrence.
                            if (lpreviousLine != null)
                            {
                                lsynchroLineNumbers.Remove(lpreviousLine);
                            }
                            // Opens a zone at the marker's aligned line, with End -1 meaning open,
                            // but only if no zone is currently open; a ZoneBegin while a zone is
                            // open adds nothing.
                            if (lsynchronization.SynchronizedGroup.SynchronizedCodeType == EnumSynchronizedCodeType.ZoneBegin)
                            {
                                if (lprogramEditor.SynchroZones.Count > 0)
                                {
                                    if (lprogramEditor.SynchroZones.Last<SwitchZone>().End >= 0)
                                    {
                                        lprogramEditor.SynchroZones.Add(new SwitchZone(lsynchronization.StartLine.LineNumber, -1));
                                    }
                                }
                                else
                                {
                                    lprogramEditor.SynchroZones.Add(new SwitchZone(lsynchronization.StartLine.LineNumber, -1));
                                }
                            }
                            // Closes the most recent zone if it is still open; a ZoneEnd when no
                            // zone is open changes nothing.
                            if (lsynchronization.SynchronizedGroup.SynchronizedCodeType == EnumSynchronizedCodeType.ZoneEnd)
                            {
                                if (lprogramEditor.SynchroZones.Count > 0)
                                {
                                    SwitchZone discription = lprogramEditor.SynchroZones.Last();
                                    if (discription.End < 0)
                                    {
                                        discription.End = lsynchronization.StartLine.LineNumber;
                                    }
                                }
                            }
                        }
                    }
                }
                // The last marker placed in this group becomes the previous marker for the next
                // group.
                if (lsynchronization != null)
                {
                    lastSynchroName = lsynchronization.Name;
                }
            }

            // Fourth pass: every member of a group must now share the first member's line. For
            // example, with members at 10, 10 and 12, reaching the third raises
            // SynchronizationMismatch on all three, because errors go to every member checked so
            // far.
            foreach (var synchroData in lsynchroDatas)
            {
                var lfirstData = synchroData.FirstOrDefault();
                var lfirstSynchronization = lfirstData.Value.Synchronizations.FirstOrDefault();
                int lreferenceLine = lfirstSynchronization.Value.StartLine.LineNumber;
                var lcheckedDatas = new List<KeyValuePair<int, SynchronizationData>>();
                foreach (var lsynchronizationData in synchroData)
                {
                    lcheckedDatas.Add(lsynchronizationData);
                    foreach (var lsynchronization in lsynchronizationData.Value.Synchronizations)
                    {
                        int line = lsynchronization.Value.StartLine.LineNumber;
                        if (lreferenceLine != line)
                        {
                            foreach (var failedSynchro in lcheckedDatas)
                            {
                                ProgramEditor lfailedProgram = _ProgramEditors.FirstOrDefault(_Prog => _Prog.Path.Number == failedSynchro.Key);
                                foreach (var lfailedSynchronization in failedSynchro.Value.Synchronizations)
                                {
                                    var lerrors = lfailedProgram.ErrorsControl;
                                    SynchronizationError lSynchronizationError = new SynchronizationError();
                                    lSynchronizationError.SynchronizationCheck = "SynchronizationMismatch";
                                    lSynchronizationError.Path = lfailedProgram.Path;
                                    lSynchronizationError.Line = lfailedProgram.Document.GetLineByOffset(lfailedSynchronization.Value.StartLine.Offset + lfailedSynchronization.Value.Length);
                                    lSynchronizationError.Length = lfailedSynchronization.Value.NameLength;
                                    lerrors.Add(lSynchronizationError);
                                }
                            }
                        }
                    }
                }
            }

            // Fifth pass: append blank lines so all documents reach the same line count, recording
            // each one as a padding row. For example, 5 lines against a maximum of 8 appends 3
            // breaks and records 4, 5 and 6.
            var lIndex = _ProgramEditors.Max(p => p.Document.LineCount);
            foreach (var program in _ProgramEditors)
            {
                if (program.Document.LineCount != lIndex)
                {
                    var lLineCount = program.Document.LineCount;
                    var lLength = lIndex - lLineCount;
                    StringBuilder lString = new StringBuilder();
                    for (int i = 0; i < lLength; i += 1)
                    {
                        lString.Append("\r\n");
                        program.SynchronizedZones.Add(lLineCount + i - 1);
                    }
                    // Appended at the very end so no existing line number changes.
                    program.Document.Insert(program.Document.TextLength, lString.ToString());
                }
            }
            // Removes padding rows that sit at the same index in every editor.
            DeleteUnnecessaryEmptyLines(_ProgramEditors);
        }

        /// <summary>
        /// Checks lines matched by neighbour-rule groups (any type other than Synchronized,
        /// ZoneBegin and ZoneEnd) against the nearest meaningful lines around them. It stops at the
        /// first failure: one SynchronizationCheck error is added and the method returns, leaving
        /// any remaining lines, editors and groups unchecked.
        /// </summary>
        public void SynchronizationControl(IList<ProgramEditor> _ProgramEditors, SynchronizationElement _SynchronizationElement)
        {
            IList<SynchronizedGroup> synchronizedGroups = _SynchronizationElement.SynchronizedGroups;
            var synchronizedSynchronizedGroupzone = synchronizedGroups.Where(_Sync => _Sync.SynchronizedCodeType != EnumSynchronizedCodeType.Synchronized
                && _Sync.SynchronizedCodeType != EnumSynchronizedCodeType.ZoneBegin
                && _Sync.SynchronizedCodeType != EnumSynchronizedCodeType.ZoneEnd);
            foreach (SynchronizedGroup synchronizedGroup in synchronizedSynchronizedGroupzone)
            {
                foreach (var programEditor in _ProgramEditors)
                {
                    TextDocument document = programEditor.Document;
                    var synchronization = synchronizedGroup.SynchronizedCodes.FirstOrDefault(_SYNC => _SYNC.PathNumber == programEditor.Path.Number);
                    if (synchronization != null)
                    {
                        Regex lregex = synchronization.Regex;
                        int i = 0;
                        // The last document line is never tested as a candidate.
                        while (i < (document.LineCount - 1))
                        {
                            string line = document.GetText(document.Lines[i].Offset, document.Lines[i].Length);
                            if (lregex.IsMatch(line))
                            {
                                if (!SearchAndControlNotEmptyLine(i, synchronizedGroups, synchronizedGroup, document, programEditor.Path.Number))
                                {
                                    var lsynchroLineNumbers = programEditor.ErrorsControl;
                                    SynchronizationError lSynchronizationError = new SynchronizationError();
                                    lSynchronizationError.SynchronizationCheck = "SynchronizationCheck";
                                    lSynchronizationError.Path = programEditor.Path;
                                    lSynchronizationError.Line = document.GetLineByOffset(document.Lines[i].Offset);
                                    lSynchronizationError.Length = document.Lines[i].Length;
                                    lsynchroLineNumbers.Add(lSynchronizationError);
                                    return;
                                }
                            }

                            i = i + 1;
                        }
                    }
                }
            }
        }
        #endregion

        #region Privata methods
        /// <summary>
        /// Flattens all groups into one tracker per marker, holding its path number, its unsuffixed
        /// Name and the DocumentLine it starts on; these Line references are later compared by
        /// identity and replaced as markers move.
        /// </summary>
        private List<SynchroLineNumber> InitializeSynchroLineNumber(List<Dictionary<int, SynchronizationData>> _SynchroData)
        {
            var lsynchronizeLineNumbers = new List<SynchroLineNumber>();
            foreach (var synchroData in _SynchroData)
            {
                foreach (var syn in synchroData)
                {
                    var synchronizations = syn.Value.Synchronizations;
                    foreach (var synchronization in synchronizations)
                    {
                        SynchronizationData.Synchronization lref = synchronization.Value;
                        SynchroLineNumber lsynchroLineNumber = new SynchroLineNumber();
                        lsynchroLineNumber.PathNumber = syn.Key;
                        lsynchroLineNumber.Line = lref.StartLine;
                        lsynchroLineNumber.Name = lref.Name;
                        lsynchronizeLineNumbers.Add(lsynchroLineNumber);
                    }
                }
            }

            return lsynchronizeLineNumbers;
        }

        /// <summary>
        /// Returns whether the nearest meaningful line above and/or below _FirstIndex is a marker
        /// of this path, as the group's type flags demand. Marker patterns are the regexes of every
        /// Synchronized, ZoneBegin and ZoneEnd code for _PathNumber.
        /// </summary>
        private bool SearchAndControlNotEmptyLine(int _FirstIndex, IList<SynchronizedGroup> _SynchronizedGroups, SynchronizedGroup _SynchronizedGroup, TextDocument _Document, int _PathNumber)
        {
            string lStr = "";
            bool ltest = false;
            bool lSearchFinished = false;
            bool lreturn = false;
            var loperPath = new List<Regex>();
            foreach (var synchronizedGroup in _SynchronizedGroups.Where(_Sync => _Sync.SynchronizedCodeType == EnumSynchronizedCodeType.Synchronized
                || _Sync.SynchronizedCodeType == EnumSynchronizedCodeType.ZoneBegin
                || _Sync.SynchronizedCodeType == EnumSynchronizedCodeType.ZoneEnd))
            {
                var lsynchronizedCode = synchronizedGroup.SynchronizedCodes.Where(_Sync => _Sync.PathNumber == _PathNumber);
                foreach (var synchronization in lsynchronizedCode)
                {
                    loperPath.Add(synchronization.Regex);
                }
            }

            // PreviousLine flag: walk up from the line above, skipping lines that match
            // m_RegexEmptyLine, and test the first other line found; if the top is reached first,
            // lStr keeps its earlier value and that is tested instead.
            if (((int)_SynchronizedGroup.SynchronizedCodeType & (int)EnumSynchronizedCodeType.PreviousLine) != 0)
            {
                bool llocalSearchEnded = false;
                for (int l = _FirstIndex - 1; !llocalSearchEnded && l >= 0; l -= 1)
                {
                    string lonLyLine = _Document.GetText(_Document.Lines[l].Offset, _Document.Lines[l].Length);
                    if ((!m_RegexEmptyLine.IsMatch(lonLyLine)))
                    {
                        lStr = lonLyLine;
                        llocalSearchEnded = true;
                    }
                }
                foreach (var synch in loperPath)
                {
                    if (synch.IsMatch(lStr))
                    {
                        ltest = true;
                        lreturn = true;
                        break;
                    }
                }
            }
            // NextLine flag: the same search, run downwards to the last line.
            if (((int)_SynchronizedGroup.SynchronizedCodeType & (int)EnumSynchronizedCodeType.NextLine) != 0)
            {
                bool isEndOfTour = false;
                int l = _FirstIndex + 1;
                while (!isEndOfTour && l < _Document.LineCount)
                {
                    string lonLyLine = _Document.GetText(_Document.Lines[l].Offset, _Document.Lines[l].Length);
                    if ((!m_RegexEmptyLine.IsMatch(lonLyLine)))
                    {
                        lStr = lonLyLine;
                        isEndOfTour = true;
                    }
                    l += 1;
                }
                foreach (var synch in loperPath)
                {
                    if (synch.IsMatch(lStr))
                    {
                        lreturn = true;
                        lSearchFinished = true;
                        break;
                    }
                }
            }
            // For a type of exactly PreviousAndNextLine both sides must match; otherwise a match
            // on any searched side is enough.
            if (_SynchronizedGroup.SynchronizedCodeType == EnumSynchronizedCodeType.PreviousAndNextLine)
            {
                lreturn = ltest & lSearchFinished;
            }
            return lreturn;
        }

        /// <summary>
        /// Finds every marker in the document text for each Synchronized, ZoneBegin and ZoneEnd
        /// group that has a code for this editor's path. The key joins the regex's named 'res' and
        /// 'name' captures, and a key already present gets a '-PATTERN' suffix; for example, three
        /// matches of X give X, X-PATTERN1 and X-PATTERN2. Name always holds the unsuffixed text.
        /// </summary>
        private IDictionary<string, SynchronizationData.Synchronization> SearchAllSynchronizations(ProgramEditor _ProgramEditor, IList<SynchronizedGroup> _SynchronizedGroups)
        {
            IDictionary<string, SynchronizationData.Synchronization> lsynchronizationData = new Dictionary<string, SynchronizationData.Synchronization>();
            string lrawMainProgram = _ProgramEditor.Document.Text;
            foreach (var synchronizedGroup in _SynchronizedGroups.Where(_Sync => _Sync.SynchronizedCodeType == EnumSynchronizedCodeType.Synchronized
                || _Sync.SynchronizedCodeType == EnumSynchronizedCodeType.ZoneBegin
                || _Sync.SynchronizedCodeType == EnumSynchronizedCodeType.ZoneEnd))
            {
                var synchronizedCode = synchronizedGroup.SynchronizedCodes.FirstOrDefault(_Sync => _Sync.PathNumber == _ProgramEditor.Path.Number);
                if (synchronizedCode != null)
                {
                    Regex lregex = synchronizedCode.Regex;
                    // Counter for repeated keys; restarts at 1 for each group.
                    int i = 1;
                    foreach (Match match in lregex.Matches(lrawMainProgram))
                    {
                        Group lsynchro = match.Groups["res"];
                        Group lname = match.Groups["name"];
                        // Matches without a 'res' capture are ignored.
                        if (lsynchro.Success)
                        {
                            string lnameSyn = lsynchro?.Value + lname.Value;
                            if (!lsynchronizationData.ContainsKey(lnameSyn))
                            {
                                lsynchronizationData[lnameSyn] = new SynchronizationData.Synchronization();
                                lsynchronizationData[lnameSyn].StartLine = _ProgramEditor.Document.GetLineByOffset(match.Index);
                                // Length is the distance from the match start to the 'res'
                                // capture; StartLine.Offset plus Length is later used to locate
                                // the error line.
                                lsynchronizationData[lnameSyn].Length = lsynchro.Index - match.Index;
                                lsynchronizationData[lnameSyn].NameLength = lnameSyn.Length;
                                lsynchronizationData[lnameSyn].NameDependent = synchronizedGroup.NameDependent;
                                lsynchronizationData[lnameSyn].SynchronizedCodeType = synchronizedGroup.SynchronizedCodeType;
                                lsynchronizationData[lnameSyn].SynchronizedGroup = synchronizedGroup;
                                lsynchronizationData[lnameSyn].IsSynchronized = false;
                                lsynchronizationData[lnameSyn].Name = lnameSyn;
                            }
                            else
                            {
                                string lnumber = "-PATTERN" + i;
                                i += 1;
                                lsynchronizationData[lnameSyn + lnumber] = new SynchronizationData.Synchronization();
                                lsynchronizationData[lnameSyn + lnumber].StartLine = _ProgramEditor.Document.GetLineByOffset(match.Index);
                                lsynchronizationData[lnameSyn + lnumber].Length = lsynchro.Index - match.Index;
                                lsynchronizationData[lnameSyn + lnumber].NameLength = lnameSyn.Length;
                                lsynchronizationData[lnameSyn + lnumber].NameDependent = synchronizedGroup.NameDependent;
                                lsynchronizationData[lnameSyn + lnumber].SynchronizedCodeType = synchronizedGroup.SynchronizedCodeType;
                                lsynchronizationData[lnameSyn + lnumber].SynchronizedGroup = synchronizedGroup;
                                lsynchronizationData[lnameSyn + lnumber].IsSynchronized = false;
                                lsynchronizationData[lnameSyn + lnumber].Name = lnameSyn;
                            }
                        }
                    }
                }
            }
            return lsynchronizationData;
        }

        /// <summary>
        /// Removes blank rows that every editor has at the same zero-based index in
        /// SynchronizedZones or SynchronizedZonesLast; taking them out of all editors together
        /// keeps the rows aligned. It collects one-based line numbers first, adjusting the index
        /// lists as it goes, and then deletes the text lines from each document.
        /// </summary>
        private void DeleteUnnecessaryEmptyLines(IList<ProgramEditor> _ProgramEditors)
        {
            var ldeletedLineNumber = new List<int>();

            foreach (var programEditor in _ProgramEditors)
            {
                // Both padding lists merged and sorted; duplicate indexes collapse through Union.
                var lsynchroZones = programEditor.SynchronizedZones.Union(programEditor.SynchronizedZonesLast).OrderBy(i => i).ToList();
                for (int i = 0; i < lsynchroZones.Count; i++)
                {
                    var lline = lsynchroZones[i];
                    var lprograms = _ProgramEditors.Where(_Prog => _Prog != programEditor 
                        && (_Prog.SynchronizedZones.Contains(lline)
                        || _Prog.SynchronizedZonesLast.Contains(lline)));
                    // Every other editor pads this row too. With a single editor the required
                    // count is zero, so every padding row qualifies.
                    if (lprograms.Count() == _ProgramEditors.Count() - 1)
                    {
                        if (programEditor.SynchronizedZones.Contains(lline))
                        {
                            // The entry is removed and the entries after it in the list move up
                            // one row, matching the line that will be deleted. For example, [3, 4,
                            // 7] with 4 removed becomes [3, 6].
                            int ll = programEditor.SynchronizedZones.IndexOf(lline);
                            programEditor.SynchronizedZones.Remove(lline);
                            while (ll < programEditor.SynchronizedZones.Count)
                            {
                                programEditor.SynchronizedZones[ll] = programEditor.SynchronizedZones[ll] - 1;
                                ll = ll + 1;
                            }
                        }
                        else if (programEditor.SynchronizedZonesLast.Contains(lline))
                        {
                            int ll = programEditor.SynchronizedZonesLast.IndexOf(lline);
                            programEditor.SynchronizedZonesLast.Remove(lline);
                            while (ll < programEditor.SynchronizedZonesLast.Count)
                            {
                                programEditor.SynchronizedZonesLast[ll] = programEditor.SynchronizedZonesLast[ll] - 1;
                                ll = ll + 1;
                            }
                        }
                        // Stored one-based for Document.GetOffset below.
                        ldeletedLineNumber.Add(lline + 1);
                    }
                    if (lprograms.Count() != _ProgramEditors.Count() - 1) continue;
                    // Applies the same removal and shift to each other editor's copy of the row.
                    foreach (var program in lprograms)
                    {
                        if (program.SynchronizedZones.Contains(lline))
                        {
                            int lcount = program.SynchronizedZones.IndexOf(lline);
                            program.SynchronizedZones.Remove(lline);
                            int ll = lcount;
                            while (ll < program.SynchronizedZones.Count)
                            {
                                program.SynchronizedZones[ll] = program.SynchronizedZones[ll] - 1;
                                ll = ll + 1;
                            }
                        }
                        else if (program.SynchronizedZonesLast.Contains(lline))
                        {
                            int lcount = program.SynchronizedZonesLast.IndexOf(lline);
                            program.SynchronizedZonesLast.Remove(lline);
                            int ll = lcount;
                            while (ll < program.SynchronizedZonesLast.Count)
                            {
                                program.SynchronizedZonesLast[ll] = program.SynchronizedZonesLast[ll] - 1;
                                ll = ll + 1;
                            }
                        }
                    }
                }
            }

            var lindex = 0;
            foreach (var programEditor in _ProgramEditors)
            {
                int lstartLine = 0;
                foreach (var lnumberIndex in ldeletedLineNumber)
                {
                    // Only line numbers within the current line count lead to a removal.
                    if (lnumberIndex <= programEditor.Document.LineCount)
                    {
                        if (lindex != lnumberIndex - 1)
                        {
                            lstartLine = programEditor.Document.GetOffset(lnumberIndex, 1);
                        }
                        IDocumentLine line = programEditor.Document.GetLineByOffset(lstartLine);
                        string lstring = programEditor.Document.GetText(line);
                        // Removes the row's text plus two characters, assuming the row ends with
                        // the two-character \r\n break that the padding uses.
                        programEditor.Document.Remove(lstartLine, lstring.Length + 2);
                        lindex = lnumberIndex;
                    }
                }
            }
        }
        #endregion
    }
}
