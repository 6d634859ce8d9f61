// The model the energy optimization of the document analyzer walks: a synchronized
// step's analysed result (its actions, duration and interpolated positions), the operations' line
// range, and the closures the LINQ filters use.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Result;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    internal static class EnergyOptimizationNames
    {
        extension(ProgramEditor.SynchronizedStep _Step)
        {
            /// <summary>The analysed step the editor's step was translated into (the declared ISOSynchroStep).</summary>
            public ISOSynchroStep TranslationResult => _Step.ISOSynchroStep;
        }

        extension(ParallelMachineActions _Parallel)
        {
            /// <summary>The actions run together (the declared MachineActions).</summary>
            public List<MachineAction> Actions => _Parallel.MachineActions ?? new List<MachineAction>();
        }

        extension(ITrajectoryComputerResult _Result)
        {
            /// <summary>The interpolated positions of the trajectory (the declared InterpolatedPositions).</summary>
            public List<InterpolatedPosition> Positions => _Result.InterpolatedPositions ?? new List<InterpolatedPosition>();
        }

        extension(Operation _Operation)
        {
            /// <summary>Number (from 1) of the channel's ISO line the operation starts on.</summary>
            public int FirstLine => LineOfOffset(_Operation.ProgramChannel?.ISOCode, _Operation.StartOffset);

            /// <summary>Number (from 1) of the channel's ISO line the operation ends on.</summary>
            public int LastLine => LineOfOffset(_Operation.ProgramChannel?.ISOCode, _Operation.EndOffset);
        }

        /// <summary>Number (from 1) of the line holding the offset in the text.</summary>
        private static int LineOfOffset(string _Text, int _Offset)
        {
            if (string.IsNullOrEmpty(_Text))
                return 1;
            int end = Math.Min(Math.Max(_Offset, 0), _Text.Length);
            int line = 1;
            for (int i = 0; i < end; i++)
                if (_Text[i] == '\n')
                    line++;
            return line;
        }
    }

    public partial class DocumentAnalyzer
    {
        /// <summary>The step the energy optimization looks at, and the filter of its line times.</summary>
        private sealed class LineTimeFilterContext
        {
            public ProgramEditor.SynchronizedStep TargetStep;

            /// <summary>True for a line time of <see cref="TargetStep"/>.</summary>
            public bool HasLineTimeForStep(KeyValuePair<int, ProgramEditor.LineTime> _LineTime)
            {
                return _LineTime.Value != null && _LineTime.Value.SynchroStep == TargetStep;
            }
        }

        /// <summary>The line time being rebuilt, and the filter of the actions coded on its line.</summary>
        private sealed class LineTimeGroup
        {
            public KeyValuePair<int, ProgramEditor.LineTime> TargetLine;

            /// <summary>True for an action coded on the line.</summary>
            public bool MatchesMachineAction(MachineAction _Action)
            {
                return _Action != null && _Action.Function?.Block != null && _Action.Function.Block.Line == TargetLine.Key;
            }
        }
    }
}

namespace Obnotec.TISIS.Settings
{
    /// <summary>Settings of the energy optimization of rapid moves.</summary>
    public static class EnergySaving
    {
        /// <summary>Time added to each interpolated position of an optimized move (ms).</summary>
        public static double AdditionalTime { get; set; }
    }
}
