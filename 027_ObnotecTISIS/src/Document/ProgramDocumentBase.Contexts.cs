/*
 * Holds the private helper classes that ProgramDocumentBase uses as state-carrying callbacks and
 * predicates. FunctionLookupContext finds the function name at an editor position in the current
 * validation results and queues a RunTimeValue refresh through the context dispatcher.
 * ChannelCleanupContext and InsertSynchronizationContext remove or rewrite synchronization lines
 * across linked editors. The remaining classes keep one value each, such as a line limit, index,
 * axis entry, corrector number or tool and geometry numbers, and compare candidates against it in
 * LINQ filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

using ISOTextEditor;
using ISOTextEditor.Synchronizer.MultiChannel;

using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Equation;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

using System.Windows;
using System.Windows.Threading;
using Obnotec.TISIS.Controls.AdvancedGantt.Data;

namespace Obnotec.TISIS.Document
{
    /// <summary>
    /// Document abstract base class for
    /// program editing
    /// </summary>
    public abstract partial class ProgramDocumentBase : DocumentBase
    {
        #region Private types

        private sealed partial class FunctionLookupContext
        {
            /// <summary>Resolves the function at the given position and refreshes the display</summary>
            internal void ResolveFunctionAndRefresh()
            {
                try
                {
                    // Stays null when there are no validation results. The update test below then
                    // still passes, so the help ident is cleared and a refresh is queued.
                    string runtime = null;
                    if (this.Document.CurrentValidationResultsProvider.CurrentValidationResults != null &&
                        this.Document.CurrentValidationResultsProvider.CurrentValidationResults.Any())
                    {
                        IFunction lastFunction = null;
                        var functions = new List<IFunction>();

                        // Only results for this editor's channel number are searched, so a
                        // position in another channel's text cannot match.
                        if (this.Document.CurrentValidationResultsProvider.CurrentValidationResults.ContainsKey(this.Editor.Channel.Number))
                        {
                            foreach (var pInterpreterResult in this.Document.CurrentValidationResultsProvider.CurrentValidationResults[this.Editor.Channel.Number]
                                .SelectMany(isoanalyzerResult => isoanalyzerResult.InterpreterResults))
                            {
                                //Evaluate command line position
                                if (pInterpreterResult.Function.CommandLine != null && pInterpreterResult.Function.CommandLine.StartSegment.Offset <= this.Index && pInterpreterResult.Function.CommandLine.EndSegment.Offset + pInterpreterResult.Function.CommandLine.EndSegment.Length >= this.Index)
                                {
                                    // A command line matches when Index lies between its start
                                    // offset and its end offset plus length, both ends inclusive.
                                    // If several match, the last one visited wins, and it is not
                                    // added to the containing list.
                                    lastFunction = pInterpreterResult.Function;
                                    continue;
                                }

                                //Store functions containing the position
                                if (pInterpreterResult.Function.TextSegment.StartOffset <= this.Index && pInterpreterResult.Function.TextSegment.EndOffset >= this.Index)
                                {
                                    // Functions whose text segment contains Index are kept in
                                    // visiting order, so an outer function and the nested
                                    // functions inside it can all be listed.
                                    functions.Add(pInterpreterResult.Function);
                                }
                            }
                        }
                        // After reversing, the function found last is tried first when looking for
                        // a name.
                        functions.Reverse();

                        // The command-line function has priority. Only when it is absent, or
                        // GetFunctionName returns null for it, does the first non-null name from
                        // the reversed list get used.
                        if (lastFunction != null)
                        {
                            runtime = this.Document.GetFunctionName(lastFunction);

                            if (runtime == null)
                            {
                                if (functions.Count > 0)
                                {
                                    foreach (var function in functions)
                                    {
                                        runtime = this.Document.GetFunctionName(function);
                                        if (runtime != null)
                                            break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (functions.Count > 0)
                            {
                                foreach (var function in functions)
                                {
                                    runtime = this.Document.GetFunctionName(function);
                                    if (runtime != null)
                                        break;
                                }
                            }
                        }
                    }

                    //Update value
                    if (this.Document.RunTimeValue == null || runtime == null || this.Document.currentIsoHelpIdent != runtime)
                    {
                        // Reassigned only when the display value is unset, the name is null or the
                        // name changed, so repeated lookups at the same function queue no refresh.
                        this.Document.currentIsoHelpIdent = runtime;

                        //Ensure thread safety
                        this.Document.contextProvider.CurrentContext.BeginInvoke(this.Callback ?? (this.Callback = this.RefreshDisplay), DispatcherPriority.Input);
                    }
                }
                catch (Exception)
                {
                    //Actualy do nothing at all
                }
            }

            /// <summary>
            /// Runs on the dispatcher at Input priority. It only raises PropertyChanged for
            /// RunTimeValue, so the binding reads the new value there.
            /// </summary>
            internal void RefreshDisplay()
            {
                this.Document.OnPropertyChanged(nameof(ProgramDocumentBase.RunTimeValue));
            }
        }

        /// <summary>
        /// Removes the line of every synchronization linked to Channel. If Channel is null, nothing
        /// is done.
        /// </summary>
        private sealed class ChannelCleanupContext
        {
            public SynchronizationBase Channel;

            internal void ResetChannelPositions()
            {
                if (this.Channel != null)
                {
                    foreach (var sync in this.Channel.LinkedSynchronizations)
                    {
                        // GetLineByOffset takes the whole line holding the synchronization offset,
                        // so the entire line is removed, not just the marker text.
                        sync.ProgramEditor.Document.Remove(sync.ProgramEditor.Document.GetLineByOffset(sync.Offset));
                    }
                }
            }
        }

        /// <summary>
        /// Writes a synchronization into the editors described by InsertData, either as a vertical
        /// description shared by linked editors or as a pair of placements that refer to each
        /// other.
        /// </summary>
        private sealed class InsertSynchronizationContext
        {
            public SynchronizationInsertData InsertData;
            public ProgramDocumentBase Owner;
            /// <summary>
            /// Passed unchanged to both AddSynchronizationAtPlacement calls, so both sides of the
            /// pair share one index.
            /// </summary>
            public int InsertIndex;

            /// <summary>
            /// Synchronization methods
            /// </summary>
            internal void InsertSynchronized()
            {
                //Synchronize vertical
                if (this.InsertData.VerticalSynchronizer != null || this.InsertData.LinkedVerticalSynchronizer != null)
                {
                    ProgramEditor endEditor;
                    Operation endOperation;
                    EnumSynchroPlacement endType;
                    SynchronizationBase calculateVerticalSynchronizerUsed;
                    int iOperationIndex;

                    // VerticalSynchronizer takes precedence. The linked synchronizer and its
                    // Linked end editor, operation and type are used only when it is null.
                    if (this.InsertData.VerticalSynchronizer != null)
                    {
                        calculateVerticalSynchronizerUsed = this.InsertData.VerticalSynchronizer;
                        iOperationIndex = calculateVerticalSynchronizerUsed.SynchronizationIndex;
                        endEditor = this.InsertData.EndEditor;
                        endOperation = this.InsertData.EndOperation;
                        endType = this.InsertData.EndType;
                    }
                    else
                    {
                        calculateVerticalSynchronizerUsed = this.InsertData.LinkedVerticalSynchronizer;
                        iOperationIndex = calculateVerticalSynchronizerUsed.SynchronizationIndex;
                        endEditor = this.InsertData.LinkedEndEditor;
                        endOperation = this.InsertData.LinkedEndOperation;
                        endType = this.InsertData.LinkedEndType;
                    }

                    //Calculate the synchronization description
                    var others = calculateVerticalSynchronizerUsed.LinkedSynchronizations.Select(sync => sync.ProgramEditor.Channel.Number.ToString());
                    // Holds the end channel number so it can be added to the linked channel
                    // numbers.
                    var endChannels = new List<string>();
                    int endChannelNumber = endEditor.Channel.Number;
                    endChannels.Add(endChannelNumber.ToString());
                    // Union drops a duplicate of the end channel, and the sort is by string, so
                    // "1", "10", "2" come out in that order. With linked channels 3 and 1 and end
                    // channel 2, the joined list is "1, 2, 3". Aggregate always has at least the
                    // end channel to work on.
                    var lDescription = string.Format("", iOperationIndex, others.Union(endChannels).OrderBy(operationName => operationName).Aggregate((first, second) => first + ", " + second));

                    //Set the text at the linked editors
                    foreach (var sync in calculateVerticalSynchronizerUsed.LinkedSynchronizations)
                    {
                        // Each linked editor's synchronization line is replaced by the same
                        // description, so all channels show identical text.
                        ProgramEditor programEditor = sync.ProgramEditor;
                        var line = programEditor.Document.GetLineByOffset(sync.Offset);
                        var textViewStartOffset = line.Offset;
                        // The line offset is read before removal because the description is
                        // inserted back at that exact start position.
                        programEditor.Document.Remove(line);
                        programEditor.Document.Insert(textViewStartOffset, lDescription);
                    }

                    // The end editor has no existing line to replace, so the insert position is
                    // computed from its operation and placement type.
                    int lendOffset = this.Owner.GetSynchronizationOffset(endEditor, endOperation, endType);
                    endEditor.Document.Insert(lendOffset, lDescription);
                    return;
                }

                // With no vertical synchronizer, one placement is added in each direction. Each
                // editor's entry names the other editor as its partner.
                this.Owner.AddSynchronizationAtPlacement(this.InsertData.LinkedEndEditor, this.InsertData.LinkedEndOperation, this.InsertData.LinkedEndType, this.InsertData.EndEditor, this.InsertIndex);
                this.Owner.AddSynchronizationAtPlacement(this.InsertData.EndEditor, this.InsertData.EndOperation, this.InsertData.EndType, this.InsertData.LinkedEndEditor, this.InsertIndex);
            }
        }

        /// <summary>
        /// Selects the synchronizations of an editor whose offset lies before LineLimit, unless a
        /// different filter was set.
        /// </summary>
        private sealed class FreeLineContext
        {
            public int LineLimit;
            /// <summary>
            /// When this is null, it is filled with IsBeforeLimit the first time it is used and
            /// then reused. A predicate set beforehand replaces the limit test.
            /// </summary>
            public Func<SynchronizationBase, bool> LineFilterPredicate;

            internal IEnumerable<SynchronizationBase> GetMatchingBases(ProgramEditor editor)
            {
                // Where is deferred, so the filter runs only when the result is enumerated.
                return editor.Synchronizations.Where(this.LineFilterPredicate ?? (this.LineFilterPredicate = this.IsBeforeLimit));
            }

            /// <summary>
            /// The comparison is strict: a synchronization at exactly LineLimit is excluded.
            /// </summary>
            internal bool IsBeforeLimit(SynchronizationBase sync)
            {
                return sync.Offset < this.LineLimit;
            }
        }

        /// <summary>
        /// Predicate state for finding synchronizations whose SynchronizationIndex equals
        /// TargetIndex.
        /// </summary>
        private sealed class IndexMatchContext
        {
            public int TargetIndex;

            internal bool MatchesIndex(SynchronizationBase sync)
            {
                return sync.SynchronizationIndex == this.TargetIndex;
            }
        }

        private sealed class AxisCorrectorMatchContext
        {
            public KeyValuePair<Axis, CorrectorNumberInformation> AxisEntry;

            /// <summary>
            /// Compares only the corrector Number with the entry's value. The Axis key is not
            /// checked.
            /// </summary>
            internal bool MatchesAxisCorrector(CorrectorNumberInformation information)
            {
                return information.Number == this.AxisEntry.Value.Number;
            }
        }

        private sealed class AxisGroupScope
        {
            public KeyValuePair<Axis, List<CorrectorNumberInformation>> AxisCorrectorList;

            internal bool MatchesToolCorrector(ToolCorrector corrector)
            {
                // object.Equals treats two null names as equal and a single null as unequal, and
                // it does not throw.
                return object.Equals(corrector.AxisName, this.AxisCorrectorList.Key.Name);
            }
        }

        /// <summary>
        /// Predicate state for matching corrector information by its Value field instead of its
        /// Number.
        /// </summary>
        private sealed class CorrectorNumberMatchContext
        {
            public CorrectorNumberInformation CorrectorNumber;

            internal bool MatchesCorrectorNumber(CorrectorNumberInformation information)
            {
                int value = information.Value;
                return value.Equals(this.CorrectorNumber.Value);
            }
        }

        /// <summary>
        /// Holds the tool and geometry numbers for lookups by number, with slots for the predicates
        /// built from them.
        /// </summary>
        private sealed class CorrectorKeyScope
        {
            public int ToolNumber;
            public int GeometryNumber;
            public Func<Tool, bool> ToolPredicate;
            public Func<Geometry, bool> GeometryPredicate;

            /// <summary>
            /// Matches a tool only when its Number equals ToolNumber.
            /// </summary>
            internal bool MatchesToolNumber(Tool tool)
            {
                return tool.Number == this.ToolNumber;
            }

            /// <summary>
            /// Matches a geometry only when its Number equals GeometryNumber.
            /// </summary>
            internal bool MatchesGeometryNumber(Geometry geometry)
            {
                return geometry.Number == this.GeometryNumber;
            }
        }

        #endregion Private types
    }
}
