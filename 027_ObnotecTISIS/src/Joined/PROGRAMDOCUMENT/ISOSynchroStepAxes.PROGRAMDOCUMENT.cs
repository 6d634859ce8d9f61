// The axes of an analysed step the program document's plot adds to its channel
// (ProgramDocumentBase.RunIsoAnalysis.cs RunIsoAnalysis: foreach stepAxis in stepSynchro.Axes -> channel.Axes): the
// axes the step's movements move, including the movements run in parallel; and the indices the plot
// selects steps by (ListIndexOperation, compared with the line numbers Show2DPlotDialog passes): the
// step's lines.
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.Document
{
    public static class ISOSynchroStepAxesExtensions
    {
        extension(ISOSynchroStep _Step)
        {
            /// <summary>The lines of the step, from its first line to its last (none when the last is before the first).</summary>
            public IEnumerable<int> ListIndexOperation
            {
                get
                {
                    int first = _Step.StartLine;
                    int last = _Step.EndLine;
                    return last < first ? Enumerable.Empty<int>() : Enumerable.Range(first, last - first + 1);
                }
            }

            /// <summary>The axes moved by the step's movements (each once, in the order they first move).</summary>
            public IEnumerable<Axis> Axes
            {
                get
                {
                    IEnumerable<MachineAction> actions = _Step.MachineActions ?? Enumerable.Empty<MachineAction>();
                    IEnumerable<Movement> movements = actions.OfType<Movement>()
                        .Concat(actions.OfType<ParallelMachineActions>().SelectMany(p => (IEnumerable<MachineAction>)p.MachineActions ?? Enumerable.Empty<MachineAction>()).OfType<Movement>());
                    return movements
                        .SelectMany(m => m.AxisSegments ?? Enumerable.Empty<Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments.AxisSegment>())
                        .Select(s => s.Axis)
                        .Where(a => a != null)
                        .Distinct()
                        .ToList();
                }
            }
        }
    }
}
