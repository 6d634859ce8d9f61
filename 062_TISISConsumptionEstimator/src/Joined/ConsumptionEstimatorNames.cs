using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using TISIS.Generator.Data;

// Members this part calls on types of other parts (047 estimator, 004 editor, 050 part data,
// 102 analyzer data, 038 generator data) under the names it uses. Each is written from its callers
// in ConsumptionEstimatorUtils; most are the other part's member under another name (the declared
// member is told in the summary). Kept in this part, as only this part calls them; the owning part
// may take them in.
namespace TISIS.ConsumptionEstimator
{
    /// <summary>Members of the estimator's part description (047) under the names this part uses.</summary>
    public static class EstimatorNames
    {
        extension(Estimator.Part _Part)
        {
            /// <summary>Real time of the part (the declared Time).</summary>
            public double TimeReal
            {
                get => _Part.Time;
                set => _Part.Time = value;
            }

            /// <summary>Start of the part loop (the declared LoopStartTime).</summary>
            public double LoopStart
            {
                get => _Part.LoopStartTime;
                set => _Part.LoopStartTime = value;
            }

            /// <summary>End of the part loop (the declared LoopEndTime).</summary>
            public double LoopEnd
            {
                get => _Part.LoopEndTime;
                set => _Part.LoopEndTime = value;
            }

            /// <summary>
            /// Energy of the part on the machine: per channel number, the energy of each operation,
            /// and the energy of the peripherals over the part loop
            /// (<see cref="Estimator.ConsumptionEstimator.GetGanttEstimate"/>).
            /// </summary>
            public Tuple<Dictionary<int, List<double>>, double> Estimation(Estimator.Machine _Machine)
            {
                return Estimator.ConsumptionEstimator.GetGanttEstimate(_Part, _Machine);
            }
        }

        extension(Estimator.Channel _Channel)
        {
            /// <summary>Numbers the channel (the declared Number, the key of its estimate).</summary>
            public void AddChannelSpindle(int _Spindle)
            {
                _Channel.Number = _Spindle;
            }
        }

        extension(Estimator.Operation _Operation)
        {
            /// <summary>Where the operation starts in its channel's text (the declared StartLine).</summary>
            public int StartOffset => _Operation.StartLine;

            /// <summary>Where the operation ends in its channel's text (the declared EndLine).</summary>
            public int EndOffset => _Operation.EndLine;

            /// <summary>Names the operation (the declared Title).</summary>
            public void AddOperationNumber(string _Name)
            {
                _Operation.Title = _Name;
            }

            /// <summary>
            /// Sets where the operation starts (the declared StartLine: the movements are placed by
            /// the offset of their block, so the operation's bounds are offsets too).
            /// </summary>
            public void AddOperationStartOffset(int _Offset)
            {
                _Operation.StartLine = _Offset;
            }

            /// <summary>Sets where the operation ends (the declared EndLine, an offset).</summary>
            public void AddOperationEndOffset(int _Offset)
            {
                _Operation.EndLine = _Offset;
            }

            /// <summary>The declared StartTime.</summary>
            public void AddOperationStartTime(double _StartTime)
            {
                _Operation.StartTime = _StartTime;
            }

            /// <summary>The declared Duration.</summary>
            public void AddOperationDuration(double _Duration)
            {
                _Operation.Duration = _Duration;
            }
        }

        extension(Estimator.Spindle _Spindle)
        {
            /// <summary>Names the spindle by its number (the declared Name).</summary>
            public void AddSpindleID(int _ID)
            {
                _Spindle.Name = _ID.ToString(CultureInfo.InvariantCulture);
            }
        }

        extension(Estimator.SpindleSpeed _Speed)
        {
            /// <summary>The declared Speed.</summary>
            public void AddSpindleSpeedValue(double _Value)
            {
                _Speed.Speed = _Value;
            }

            /// <summary>Time the spindle takes to reach the speed (the declared AccelerationDuration).</summary>
            public void AddSpindleSpeedTime(double _Time)
            {
                _Speed.AccelerationDuration = _Time;
            }

            /// <summary>When the speed is asked for, in seconds (the declared StartTime).</summary>
            public void AddSpindlePosition(double _Seconds)
            {
                _Speed.StartTime = _Seconds;
            }
        }
    }

    /// <summary>Members of the editor (004) and of its part data (050) under the names this part uses.</summary>
    public static class EditorNames
    {
        extension(ProgramEditor _Editor)
        {
            /// <summary>Program channel of the editor, holding its operations (the declared ProgramChannel).</summary>
            public ProgramChannel Part => _Editor.ProgramChannel;

            /// <summary>
            /// Times of the blocks the editor's last analysis timed, keyed by the offsets where each
            /// block starts and ends in the editor's text: from the start of the block's first action
            /// to the end of its last one.
            /// </summary>
            public Dictionary<int, ProgramEditor.LineTime> BlockTimes
            {
                get
                {
                    Dictionary<int, ProgramEditor.LineTime> blockTimes = new Dictionary<int, ProgramEditor.LineTime>();
                    if (_Editor.IsoAnalyzerResult == null || _Editor.IsoAnalyzerResult.InterpreterResults == null)
                        return blockTimes;

                    foreach (IInterpreterResult result in _Editor.IsoAnalyzerResult.InterpreterResults)
                    {
                        if (result.Function == null || result.Function.Block == null || result.ActionBlocks == null)
                            continue;

                        List<MachineAction> actions = result.ActionBlocks
                            .Where(_Block => _Block.MachineActions != null)
                            .SelectMany(_Block => _Block.MachineActions)
                            .Where(_Action => _Action != null)
                            .ToList();
                        if (actions.Count == 0)
                            continue;

                        double startTime = actions.Min(_Action => _Action.StartTime);
                        double endTime = actions.Max(_Action => _Action.StartTime + _Action.Duration);

                        // Several functions of one block each give a result: the block runs from the
                        // first start to the last end of them all.
                        ProgramEditor.LineTime time;
                        if (blockTimes.TryGetValue(result.Function.Block.StartOffset, out time))
                        {
                            startTime = Math.Min(startTime, time.StartTime);
                            endTime = Math.Max(endTime, time.EndTime);
                        }
                        else
                        {
                            time = new ProgramEditor.LineTime();
                        }

                        time.StartTime = startTime;
                        time.EndTime = endTime;
                        time.Duration = endTime - startTime;

                        blockTimes[result.Function.Block.StartOffset] = time;
                        blockTimes[result.Function.Block.EndOffset] = time;
                    }

                    return blockTimes;
                }
            }
        }

        extension(Operation _Operation)
        {
            /// <summary>The declared Title.</summary>
            public string Name => _Operation.Title;
        }
    }

    /// <summary>Members of the analyzer data (102) and of the generator result (038) under the names this part uses.</summary>
    public static class AnalyzerNames
    {
        extension(SpindleFunction _Function)
        {
            /// <summary>
            /// How the function chains its spindle to a master spindle, with the ratio of their speeds
            /// (the declared PolygoningParameters; null: not chained).
            /// </summary>
            public PolygoningParameters Chain => _Function.PolygoningParameters;
        }

        extension(PolygoningParameters _Chain)
        {
            /// <summary>The chained spindle (the declared SlaveSpindle).</summary>
            public Spindle Spindle => _Chain.SlaveSpindle;

            /// <summary>The declared SpindleToolNumeratorRatio.</summary>
            public int RatioNumerator => _Chain.SpindleToolNumeratorRatio;

            /// <summary>The declared SpindleToolDeniminatorRatio.</summary>
            public int RatioDenominator => _Chain.SpindleToolDeniminatorRatio;
        }

        extension(MachineAction _Action)
        {
            /// <summary>Time the action takes (the declared Duration).</summary>
            public double Time => _Action.Duration;
        }

        extension(Spindle _Spindle)
        {
            /// <summary>The declared Number.</summary>
            public int ID => _Spindle.Number;
        }

        extension(GeneratorResult _Result)
        {
            /// <summary>The declared SpindlePositions.</summary>
            public Dictionary<Spindle, List<SpindlePosition>> GeneratorSpindlePositions => _Result.SpindlePositions;
        }

        extension(SpindlePosition _Position)
        {
            /// <summary>When the spindle is at the position, in seconds (the declared Time).</summary>
            public double PositionSeconds => _Position.Time;

            /// <summary>Speed of the spindle at the position (the declared Value).</summary>
            public double ActualSpeed => _Position.Value;

            /// <summary>The action that set the position (the declared MachineAction).</summary>
            public MachineAction DynamicStep => _Position.MachineAction;
        }
    }
}
