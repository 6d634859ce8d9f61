// The number of an editor's synchronized step the program document's plot matches the
// analysis steps by (ProgramDocumentBase.RunIsoAnalysis.cs RunIsoAnalysis: s.StepNumber == synchroStep.SynchronizationStep):
// the index of the analysed step it shows, as operations and analysed steps number theirs (StepIndex); and the
// time the step's movements start from (firstOperationSync.GetOperationIndexTool()): its first operation's start time.
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Document
{
    public static class SynchronizedStepNumberExtensions
    {
        extension(ProgramEditor.SynchronizedStep _Step)
        {
            /// <summary>The step's number (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.ISOSynchroStep.StepIndex"/> of its analysed step; null without one).</summary>
            public int? StepNumber => _Step.ISOSynchroStep?.StepIndex;
        }

        extension(Operation _Operation)
        {
            /// <summary>The time index the step's movements start from: the operation's start time (<see cref="Operation.StartTime"/>).</summary>
            public double GetOperationIndexTool() => _Operation.StartTime;
        }
    }
}
