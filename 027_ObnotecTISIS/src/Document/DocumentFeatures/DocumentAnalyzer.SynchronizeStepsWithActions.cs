/*
 * Splits the editor's document into synchronized steps by walking its lines and closing a step at
 * each line where the current ISO step's EndLine falls. Each closed step collects the part's
 * operations whose offsets lie between its first and last line, and a new step is then opened from
 * that line. A trailing step with no last line is closed at the end of the document. Finally each
 * operation is stamped with the index of its step's ISO step, and the list is handed to the
 * editor.
 */
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.AvalonEdit.Document;
using ISOTextEditor;
using ISOTextEditor.Data;
using Singletons;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class DocumentAnalyzer
    {

        /// <summary>
        /// loops through all analyzed data and uses it to build the synchronized steps of the editor with the operations they contain
        /// </summary>
        /// <param name="editor">the editor with the operations and the code</param>
        /// <param name="analysisResult">the result of the analysis of the code</param>
        private void SynchronizeStepsWithActions(ProgramEditor editor, IsoAnalyzerResult analysisResult)
        {
            List<ProgramEditor.SynchronizedStep> syncroList = new List<ProgramEditor.SynchronizedStep>();
            Dictionary<DocumentLine, List<MachineAction>> actionsToLineDictionary =
                new Dictionary<DocumentLine, List<MachineAction>>();
            foreach (ISOSynchroStep step in analysisResult.GetSynchronizedSteps())
            {
                foreach (MachineAction action in step.GetMachineActions())
                {
                    if (editor.Document.LineCount >= action.GetISOCommand().Location.Line)
                    {
                        DocumentLine line = editor.Document.GetLineByNumber(action.GetISOCommand().Location.Line);
                        if (!actionsToLineDictionary.ContainsKey(line))
                            actionsToLineDictionary.Add(line, new List<MachineAction>());
                        actionsToLineDictionary[line].Add(action);
                    }
                }
            }

            if (editor.Document != null && analysisResult != null)
            {
                // The StepClosure holds the step currently being built; the predicates passed to
                // FirstOrDefault read its state, so SynchronizedStep must be assigned before each
                // lookup.
                StepClosure stepClosure = new StepClosure();
                stepClosure.SynchronizedStep = new ProgramEditor.SynchronizedStep();
                // The first step starts at the line holding the offset read from ResourceReader.
                stepClosure.SynchronizedStep.SetFirstLine(editor.Document.GetLineByOffset(ResourceReader.ReadInt32(21892)));
                syncroList.Add(stepClosure.SynchronizedStep);
                stepClosure.SynchronizedStep.SetIsoStep(analysisResult.GetSynchronizedSteps().FirstOrDefault(stepClosure.IsSameStep));

                IEnumerator<DocumentLine> docLines = editor.Document.Lines.GetEnumerator();
                try
                {
                    while (docLines.MoveNext())
                    {
                        LineClosure lineClosure = new LineClosure();
                        lineClosure.Line = docLines.Current;
                        ISOSynchroStep isoSynchroStep = stepClosure.SynchronizedStep.GetIsoStep();
                        // When the step has no ISO step, endLine is null and the comparison below
                        // is false, so that step is never closed inside the loop and is left to
                        // the trailing handling after it.
                        int? endLine = isoSynchroStep == null ? null : isoSynchroStep.EndLine;
                        if (endLine == lineClosure.Line.LineNumber)
                        {
                            // Offset plus TotalLength (which includes the line delimiter) is the
                            // start of the next line: a line at offset 10 with TotalLength 6 gives
                            // 16. On the last line this equals TextLength, which resolves to the
                            // last line itself.
                            stepClosure.SynchronizedStep.SetLastLine(editor.Document.GetLineByOffset(lineClosure.Line.Offset + lineClosure.Line.TotalLength));
                            stepClosure.SynchronizedStep.SetEndSynchronization(editor.Synchronizations.FirstOrDefault(lineClosure.IsAtLineStart));
                            foreach (Operation operation in editor.Part.Operations)
                            {
                                // An operation belongs to the step only if it starts at or after
                                // the first line and ends before the start of the last line. The
                                // Contains check keeps it from being added twice.
                                if (operation.StartOffset >= stepClosure.SynchronizedStep.GetFirstLine().Offset)
                                {
                                    if (operation.EndOffset < stepClosure.SynchronizedStep.GetLastLine().Offset)
                                    {
                                        if (!stepClosure.SynchronizedStep.Operations.Contains(operation))
                                        {
                                            stepClosure.SynchronizedStep.Operations.Add(operation);
                                        }
                                    }
                                }
                            }
                            // A closed step with no operations is dropped from the list, but it
                            // stays in the closure until a new step replaces it.
                            if (stepClosure.SynchronizedStep.Operations.Count == 0)
                            {
                                syncroList.Remove(stepClosure.SynchronizedStep);
                            }
                            // No new step is opened after the document's final line.
                            if (lineClosure.Line.LineNumber < editor.Document.LineCount)
                            {
                                stepClosure.SynchronizedStep = new ProgramEditor.SynchronizedStep();
                                // EndOffset excludes the delimiter, so it resolves to the current
                                // line. The new step therefore starts on the line that ended the
                                // previous one.
                                stepClosure.SynchronizedStep.SetFirstLine(editor.Document.GetLineByOffset(lineClosure.Line.EndOffset));
                                stepClosure.SynchronizedStep.SetStartSynchronization(editor.Synchronizations.FirstOrDefault(lineClosure.IsAtLineEnd));
                                syncroList.Add(stepClosure.SynchronizedStep);
                                stepClosure.SynchronizedStep.SetIsoStep(analysisResult.GetSynchronizedSteps().FirstOrDefault(stepClosure.IsSameStepKind));
                            }
                        }
                    }
                }
                finally
                {
                    if (docLines != null)
                    {
                        docLines.Dispose();
                    }
                }

                // Handles the step still open after the loop: one that never reached its EndLine.
                if (stepClosure.SynchronizedStep.GetFirstLine() != null)
                {
                    if (stepClosure.SynchronizedStep.GetLastLine() == null)
                    {
                        // The step is closed at the line holding TextLength, the last line.
                        stepClosure.SynchronizedStep.SetLastLine(editor.Document.GetLineByOffset(editor.Document.TextLength));
                        foreach (Operation operation in editor.Part.Operations)
                        {
                            // Here only start offsets are tested, with an inclusive upper bound,
                            // and no duplicate check is made. This step is kept even when it
                            // gathers no operations.
                            if (operation.StartOffset >= stepClosure.SynchronizedStep.GetFirstLine().Offset &&
                                operation.StartOffset <= stepClosure.SynchronizedStep.GetLastLine().Offset)
                            {
                                stepClosure.SynchronizedStep.Operations.Add(operation);
                            }
                        }
                    }
                }
                foreach (ProgramEditor.SynchronizedStep synchronized in syncroList)
                {
                    // Steps without an ISO step have no index to give, so their operations keep
                    // their existing SyncStepIndex.
                    if (synchronized.GetIsoStep() == null)
                        continue;
                    foreach (Operation operation in synchronized.Operations)
                    {
                        operation.SyncStepIndex = synchronized.GetIsoStep().Index;
                    }
                }
                // ToList passes the editor a separate list instance rather than syncroList itself.
                editor.SetSynchronizedSteps(syncroList.ToList());
            }
        }
    }
}
