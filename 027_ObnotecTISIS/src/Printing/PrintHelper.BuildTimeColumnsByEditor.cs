/*
 * Maps the link between program text and machine actions to line ranges for printing. One method
 * sets a printer's start and end lines from the first step that holds both a start-timer and a
 * stop-timer action. Another collects, per editor, the line numbers of linear or circular moves. A
 * third builds a time column for each operation in a step whose overtime reaches a threshold read
 * from resources.
 */
using System.Collections.Generic;
using System.Linq;
using ISOTextEditor;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;

namespace Obnotec.TISIS.Printing
{
    public static partial class PrintHelper
    {
        private static void AddStartEndDisplayLines(ProgramEditor editor, StartEndDisplayLinePrinter printer)
        {
            // A null editor leaves the printer's lines as they were.
            if (editor == null)
                return;

            foreach (ISOSynchroStep step in editor.SynchronizationGCodeToMachineActions.Synchronization)
            {
                // Only the first matching action of each kind in a step counts; a step lacking
                // either one is skipped.
                MachineAction startAction = step.Actions.FirstOrDefault(IsStartTimerAction);
                MachineAction stopAction = step.Actions.FirstOrDefault(IsStopTimerAction);

                if (startAction != null && stopAction != null)
                {
                    // The start line is set only when the start action lies before the document's
                    // end minus a margin read from resources; otherwise the printer keeps its
                    // earlier start line.
                    if (startAction.ReferencePoint.Anchor.Offset < editor.TextArea.Document.TextLength - ResourceReader.ReadInt32(14964))
                        printer.StartDisplayLine = editor.Document.GetLineByOffset(startAction.ReferencePoint.Anchor.Offset).LineNumber + ResourceReader.ReadInt32(14968);

                    // A stop action inside that end margin ends the search without setting the end
                    // line, even if the start line was just changed.
                    if (stopAction.ReferencePoint.Anchor.Offset >= editor.TextArea.Document.TextLength - ResourceReader.ReadInt32(14972))
                        break;

                    printer.EndDisplayLine = editor.Document.GetLineByOffset(stopAction.ReferencePoint.Anchor.Offset).LineNumber - ResourceReader.ReadInt32(14976);
                    // The first step holding both actions decides the result, so later steps are
                    // never read.
                    return;
                }
            }
        }

        private static Dictionary<ProgramEditor, List<int>> GroupActionLinesByEditor(IEnumerable<ProgramEditor> codes)
        {
            Dictionary<ProgramEditor, List<int>> ret = new Dictionary<ProgramEditor, List<int>>();

            foreach (ProgramEditor mainProg in codes)
                foreach (ISOSynchroStep sync in mainProg.SynchronizationGCodeToMachineActions.Synchronization)
                {
                    IEnumerable<MachineAction> actions = sync.Actions.Where(IsLinearOrCircularMove);

                    foreach (MachineAction act in actions)
                    {
                        // One line number is added per move, so a line holding several moves
                        // appears more than once.
                        int line = mainProg.Document.GetLineByOffset(act.ReferencePoint.Anchor.Offset).LineNumber;
                        // An editor with no matching moves gets no key at all.
                        if (ret.ContainsKey(mainProg))
                            ret[mainProg].Add(line);
                        else
                        {
                            ret.Add(mainProg, new List<int> { line });
                        }
                    }
                }
            return ret;
        }

        private static Dictionary<ProgramEditor, List<TimeColumnPrinter>> BuildTimeColumnsByEditor(IEnumerable<ProgramEditor> codes)
        {
            Dictionary<ProgramEditor, List<TimeColumnPrinter>> ret = new Dictionary<ProgramEditor, List<TimeColumnPrinter>>();

            foreach (ProgramEditor mainProg in codes)
            {
                List<TimeColumnPrinter> tc = new List<TimeColumnPrinter>();

                foreach (ProgramEditor.SynchronizedStep syncStep in mainProg.SynchronizeProgramLinesToMachineSteps())
                {
                    // GetValueOrDefault reads a missing overtime as zero for this test.
                    if (syncStep.StepOverTime.GetValueOrDefault() >= ResourceReader.ReadDouble(14980))
                        foreach (var item in syncStep.Operations)
                        {
                            TimeColumnPrinter timeColumnPrinter = new TimeColumnPrinter();
                            timeColumnPrinter.StepOvertimes = syncStep.StepOverTime.Value;
                            // The overtime is also written back onto the operation itself.
                            item.StepOverTime = syncStep.StepOverTime.Value;

                            int line = mainProg.Document.GetLineByOffset(item.StartOffset).LineNumber;
                            timeColumnPrinter.DisplayLines.StartDisplayLine = line;
                            line = mainProg.Document.GetLineByOffset(item.EndOffset).LineNumber - ResourceReader.ReadInt32(14988);
                            timeColumnPrinter.DisplayLines.EndDisplayLine = line;

                            timeColumnPrinter.OperationName = item.Name;
                            tc.Add(timeColumnPrinter);
                        }
                }
                // Each editor gets an entry, even an empty list; Dictionary.Add throws if the same
                // editor appears twice in the input.
                ret.Add(mainProg, tc);
            }
            return ret;
        }
    }
}
