/*
 * Builds the synchronized steps of each program editor. Every qualifying synchronization becomes a
 * flat ISOSynchroStep record plus an editor-side SynchronizedStep that holds text anchors and the
 * operations lying between them. Steps are gathered per editor in a local dictionary and also
 * appended, in editor order, to a flat list that is returned. A trailing step reaching the
 * document end follows a step with no real successor, and an editor without qualifying
 * synchronizations gets a single step from a configured line to the end. After DisplayChannels
 * receives the computed steps, the editors' own SynchronizedSteps collections are overwritten in
 * place and trimmed, and each step's Version is raised.
 */
using ISOTextEditor.Helper;
using ISOTextEditor.Synchronizer.MultiChannel;
using Singletons;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class DocumentAnalyzer
    {
        /// <summary>
        /// CreateISOSynchronizedSteps
        /// </summary>
        public List<ISOSynchroStep> ComputeSynchroSteps(Dictionary<ProgramChannel, ObservableCollection<Operation>> _Operations, ObservableCollection<ISOTextEditor.ProgramEditor> _ProgramEditors = null)
        {
            // Flat result across all editors in production order: per editor, each step is
            // followed by its trailing step when one is made.
            List<ISOSynchroStep> TotalListSteps = new List<ISOSynchroStep>();
            // Per-editor steps are kept apart from the editors' live collections until the copy
            // phase below; Dictionary.Add throws if the same editor appears twice in the list.
            Dictionary<ISOTextEditor.ProgramEditor, ObservableCollection<ISOTextEditor.ProgramEditor.SynchronizedStep>> LocalDictionarySteps =
                new Dictionary<ISOTextEditor.ProgramEditor, ObservableCollection<ISOTextEditor.ProgramEditor.SynchronizedStep>>();

            // When no editors are passed, the ones hosted by the parent document are used.
            ObservableCollection<ISOTextEditor.ProgramEditor> ListPrograms = _ProgramEditors ?? ParentDocument.EditorHost.ProgramEditors;

            foreach (var program in ListPrograms)
            {
                LocalDictionarySteps.Add(program, new ObservableCollection<ISOTextEditor.ProgramEditor.SynchronizedStep>());
                ObservableCollection<ISOTextEditor.ProgramEditor.SynchronizedStep> ls = LocalDictionarySteps[program];

                SynchronizationBase currentStep = null;

                // Only synchronizations accepted by HasSynchronizedChannel become steps;
                // currentStep stays null when none are, and that selects the fallback step after
                // this loop.
                foreach (SynchronizationBase step in program.Synchronizations.Where(HasSynchronizedChannel))
                {
                    currentStep = step;
                    ISOTextEditor.ProgramEditor.SynchronizedStep EditorStep = new ISOTextEditor.ProgramEditor.SynchronizedStep();
                    ISOSynchroStep IsoStep = new ISOSynchroStep();
                    ISOSynchroStep HomeIsoStep = null;
                    ISOTextEditor.ProgramEditor.SynchronizedStep HomeEditorStep = null;

                    IsoStep.Label = step.Label;
                    EditorStep.SynchroStep = IsoStep;
                    IsoStep.ChannelNumber = program.Channel.Number;
                    // Each linked synchronization that MatchesSynchroStep accepts for this step
                    // contributes its editor's channel number.
                    foreach (SynchronizationBase linkedStep in step.LinkedSynchronizations.Where(item => MatchesSynchroStep(IsoStep, item)))
                    {
                        IsoStep.SynchronizedChannels.Add(linkedStep.Editor.Channel.Number);
                    }

                    // PreviousSynchronization keeps the immediate predecessor, while the walk
                    // below skips entries whose Kind is not real, so the start line is measured
                    // from the nearest real synchronization before this one.
                    SynchronizationBase prevStep = step.Previous;
                    EditorStep.PreviousSynchronization = prevStep;
                    while ((prevStep != null) && (!SynchronizationBase.IsReal(prevStep.Kind)))
                    {
                        prevStep = prevStep.Previous;
                    }
                    // Without any real predecessor the step starts at a fixed configured line;
                    // otherwise it starts at a configured distance from the predecessor's line.
                    IsoStep.StartLine = prevStep != null
                        ? prevStep.LineNumber + ResourceReader.ReadInt32(21688)
                        : ResourceReader.ReadInt32(21684);
                    // The highlight flag is set only for steps whose start line is above
                    // analyzeCounter and no greater than revisionCounter; other steps keep their
                    // default.
                    if (IsoStep.StartLine > analyzeCounter && IsoStep.StartLine <= revisionCounter)
                        EditorStep.IsHighlighted = ResourceReader.ReadInt32(21692) != 0;

                    // The start anchor is built from the start line and a configured column, so it
                    // follows later edits to the document text.
                    int StartOffset = program.Document.GetOffset(IsoStep.StartLine, ResourceReader.ReadInt32(21696));
                    EditorStep.StartAnchor = program.Document.CreateAnchor(StartOffset);

                    // Like the backward walk, this one skips synchronizations that are not real;
                    // its result only decides whether a trailing step is needed, not where this
                    // step ends.
                    SynchronizationBase nextStep = step.Next;
                    EditorStep.Synchronization = step;
                    while ((nextStep != null) && (!SynchronizationBase.IsReal(nextStep.Kind)))
                    {
                        nextStep = nextStep.Next;
                    }
                    // The end line is a configured distance from this step's own line; if that
                    // lies past the document's last line, it falls back to the step's own line.
                    IsoStep.EndLine = step.LineNumber + ResourceReader.ReadInt32(21700);
                    if (IsoStep.EndLine > program.Document.LineCount)
                    {
                        IsoStep.EndLine = step.LineNumber;
                    }

                    // The end anchor sits at the end of the end line's text, while Text runs from
                    // a configured column on the start line to a configured column on the end
                    // line.
                    ICSharpCode.AvalonEdit.Document.DocumentLine EndLine = program.Document.GetLineByNumber(IsoStep.EndLine);
                    int EndOffset = program.Document.GetOffset(IsoStep.EndLine, EndLine.Length);
                    EditorStep.EndAnchor = program.Document.CreateAnchor(EndOffset);
                    IsoStep.StartOffset = program.Document.GetOffset(IsoStep.StartLine, ResourceReader.ReadInt32(21704));
                    int TextEnd = program.Document.GetOffset(IsoStep.EndLine, ResourceReader.ReadInt32(21708));
                    IsoStep.Text = program.Document.GetText(IsoStep.StartOffset, TextEnd - IsoStep.StartOffset);

                    // An operation belongs to the step only if it lies fully inside the anchors.
                    // For example, with anchors at 100 and 200, an operation spanning 120 to 180
                    // is added while one spanning 90 to 150 is not. The dictionary is indexed
                    // directly, so the program's channel must be a key here.
                    foreach (Operation _operation in _Operations[program.Channel])
                    {
                        if (_operation.StartOffset >= EditorStep.StartAnchor.Offset
                            && _operation.EndOffset <= EditorStep.EndAnchor.Offset
                            && !EditorStep.Operations.Contains(_operation))
                        {
                            EditorStep.Operations.Add(_operation);
                        }
                    }

                    // With no real synchronization after this one, a trailing step covers the rest
                    // of the document, starting on this step's end line and ending on the last
                    // line.
                    if (nextStep == null)
                    {
                        HomeIsoStep = new ISOSynchroStep();
                        HomeEditorStep = new ISOTextEditor.ProgramEditor.SynchronizedStep();
                        HomeEditorStep.SynchroStep = HomeIsoStep;
                        // The trailing step has no synchronization of its own and shares the real
                        // predecessor found above.
                        HomeEditorStep.PreviousSynchronization = prevStep;
                        HomeEditorStep.Synchronization = null;
                        HomeIsoStep.ChannelNumber = program.Channel.Number;
                        HomeIsoStep.StartLine = IsoStep.EndLine;

                        StartOffset = program.Document.GetOffset(HomeIsoStep.StartLine, ResourceReader.ReadInt32(21712));
                        HomeEditorStep.StartAnchor = program.Document.CreateAnchor(StartOffset);
                        HomeIsoStep.EndLine = program.Document.LineCount;
                        EndLine = program.Document.GetLineByNumber(HomeIsoStep.EndLine);
                        EndOffset = EndLine.EndOffset;
                        HomeEditorStep.EndAnchor = program.Document.CreateAnchor(EndOffset);
                        HomeIsoStep.StartOffset = program.Document.GetOffset(HomeIsoStep.StartLine, ResourceReader.ReadInt32(21716));
                        // Text runs to the document's full length, and operations here are bounded
                        // by that length rather than by the end anchor.
                        TextEnd = program.Document.TextLength;
                        HomeIsoStep.Text = program.Document.GetText(HomeIsoStep.StartOffset, TextEnd - HomeIsoStep.StartOffset);

                        foreach (Operation _operation in _Operations[program.Channel])
                        {
                            if (_operation.StartOffset >= HomeEditorStep.StartAnchor.Offset
                                && _operation.EndOffset <= TextEnd
                                && !HomeEditorStep.Operations.Contains(_operation))
                            {
                                HomeEditorStep.Operations.Add(_operation);
                            }
                        }
                    }

                    // The trailing step goes right after its step in both lists, so the positions
                    // in the flat list and the per-editor list match.
                    TotalListSteps.Add(IsoStep);
                    ls.Add(EditorStep);
                    if (HomeIsoStep != null)
                    {
                        TotalListSteps.Add(HomeIsoStep);
                        ls.Add(HomeEditorStep);
                    }
                }

                // No qualifying synchronization was found, so a single unlabeled step spans from a
                // configured start line to the end of the last line.
                if (currentStep == null)
                {
                    ISOTextEditor.ProgramEditor.SynchronizedStep Line_temp = new ISOTextEditor.ProgramEditor.SynchronizedStep();
                    ISOSynchroStep DummyISOSynchroStep = new ISOSynchroStep();
                    DummyISOSynchroStep.Label = "";
                    Line_temp.SynchroStep = DummyISOSynchroStep;
                    DummyISOSynchroStep.ChannelNumber = program.Channel.Number;
                    Line_temp.PreviousSynchronization = null;
                    DummyISOSynchroStep.StartLine = ResourceReader.ReadInt32(21720);
                    if (DummyISOSynchroStep.StartLine > analyzeCounter && DummyISOSynchroStep.StartLine <= revisionCounter)
                        Line_temp.IsHighlighted = ResourceReader.ReadInt32(21724) != 0;

                    int TimeStartSynchro = program.Document.GetOffset(DummyISOSynchroStep.StartLine, ResourceReader.ReadInt32(21728));
                    Line_temp.StartAnchor = program.Document.CreateAnchor(TimeStartSynchro);
                    Line_temp.Synchronization = null;
                    DummyISOSynchroStep.EndLine = program.Document.LineCount;

                    int it = program.Document.GetLineByNumber(DummyISOSynchroStep.EndLine).EndOffset;
                    Line_temp.EndAnchor = program.Document.CreateAnchor(it);
                    DummyISOSynchroStep.StartOffset = program.Document.GetOffset(DummyISOSynchroStep.StartLine, ResourceReader.ReadInt32(21732));
                    // The text may extend a configured number of characters past the last line's
                    // end, but only when the document is long enough; otherwise it stops at that
                    // line end.
                    if (program.Document.TextLength >= it + ResourceReader.ReadInt32(21736))
                    {
                        DummyISOSynchroStep.Text = program.Document.GetText(DummyISOSynchroStep.StartOffset, it - DummyISOSynchroStep.StartOffset + ResourceReader.ReadInt32(21736));
                    }
                    else
                    {
                        DummyISOSynchroStep.Text = program.Document.GetText(DummyISOSynchroStep.StartOffset, it - DummyISOSynchroStep.StartOffset);
                    }

                    // If the channel has no entry, the step is left without operations.
                    if (_Operations.ContainsKey(program.Channel))
                    {
                        foreach (Operation _operation in _Operations[program.Channel])
                        {
                            if (_operation.StartOffset >= Line_temp.StartAnchor.Offset
                                && _operation.EndOffset <= Line_temp.EndAnchor.Offset
                                && !Line_temp.Operations.Contains(_operation))
                            {
                                Line_temp.Operations.Add(_operation);
                            }
                        }
                    }

                    TotalListSteps.Add(DummyISOSynchroStep);
                    ls.Add(Line_temp);
                }
            }

            // DisplayChannels receives the computed steps before they are copied into the editors.
            DisplayChannels(_Operations, LocalDictionarySteps, ListPrograms);

            // Each editor's SynchronizedSteps is reconciled with the computed list by index.
            // Existing step objects are overwritten through CopyTo, missing ones are appended, and
            // surplus ones are removed from the end afterwards.
            foreach (var program in ListPrograms)
            {
                ObservableCollection<ISOTextEditor.ProgramEditor.SynchronizedStep> ComputedSteps = LocalDictionarySteps[program];
                int StepIndex = ResourceReader.ReadInt32(21740);
                while (StepIndex < ComputedSteps.Count)
                {
                    ISOTextEditor.ProgramEditor.SynchronizedStep SourceStep = ComputedSteps[StepIndex];
                    ISOTextEditor.ProgramEditor.SynchronizedStep TargetStep;
                    if (StepIndex < program.SynchronizedSteps.Count)
                    {
                        TargetStep = program.SynchronizedSteps[StepIndex];
                    }
                    else
                    {
                        TargetStep = new ISOTextEditor.ProgramEditor.SynchronizedStep();
                        program.SynchronizedSteps.Add(TargetStep);
                    }
                    SourceStep.CopyTo(TargetStep);

                    // Operations inside each step are reconciled the same way; a new target
                    // operation is created for the editor's channel before it receives the copy.
                    int OperationIndex = ResourceReader.ReadInt32(21744);
                    while (OperationIndex < SourceStep.Operations.Count)
                    {
                        Operation SourceOperation = SourceStep.Operations[OperationIndex];
                        Operation TargetOperation;
                        if (OperationIndex < TargetStep.Operations.Count)
                        {
                            TargetOperation = TargetStep.Operations[OperationIndex];
                        }
                        else
                        {
                            TargetOperation = new Operation(program.Channel);
                            TargetStep.Operations.Add(TargetOperation);
                        }
                        SourceOperation.CopyTo(TargetOperation, ResourceReader.ReadInt32(21748) != 0);
                        OperationIndex += ResourceReader.ReadInt32(21752);
                    }

                    // The count is taken before any removal, so the loop bound stays fixed while
                    // items are removed from the end.
                    int TargetOperationCount = TargetStep.Operations.Count;
                    for (int i = SourceStep.Operations.Count; i < TargetOperationCount; i += ResourceReader.ReadInt32(21756))
                    {
                        TargetStep.Operations.Remove(TargetStep.Operations.Last());
                    }
                    StepIndex += ResourceReader.ReadInt32(21760);
                }

                // The same trimming applies to editor steps beyond the computed count.
                int TargetStepCount = program.SynchronizedSteps.Count;
                for (int i = ComputedSteps.Count; i < TargetStepCount; i += ResourceReader.ReadInt32(21764))
                {
                    program.SynchronizedSteps.Remove(program.SynchronizedSteps.Last());
                }
            }

            // Every step now in each editor's collection has its Version raised, including step
            // objects that were reused rather than created.
            foreach (var program in ListPrograms)
            {
                foreach (ISOTextEditor.ProgramEditor.SynchronizedStep newE in program.SynchronizedSteps)
                {
                    long TempVal = newE.Version;
                    newE.Version = TempVal + ResourceReader.ReadInt32(21768);
                }
            }

            // The returned list holds only the ISO records; the editor-side steps live in the
            // editors' collections.
            return TotalListSteps;
        }
    }
}
