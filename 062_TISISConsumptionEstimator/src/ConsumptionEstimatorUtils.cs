/*
 * Turns TISIS analysis results into an estimator part model, then either runs an energy estimation
 * against an estimator machine built from a TISIS machine or serializes the part to XML.
 * CreatePartInfos is the shared path: it sets part-level values, then CreatedMachineInfos builds
 * one estimator channel per analyzer channel result, with its operations, and returns the
 * spindle-function states gathered from matching program editors. CreateSpindleInfo then uses
 * those states to build each spindle's speed timeline. The order matters because the spindle step
 * reads the states gathered while the channels are built. No state is kept between calls, and each
 * public method builds a new part.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Serialization;
using ISOTextEditor;
using TISIS.Generator.Data;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Interfaces;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.ISOAnalyzer;
using StopSpindle = Obnotec.TISIS.ISOAnalyzer.Functions.Spindle.StopSpindle;

namespace TISIS.ConsumptionEstimator
{
    /// <summary>
    /// Utilities functions for <see cref="ConsumptionEstimator"/>
    /// </summary>
    public static partial class ConsumptionEstimatorUtils
    {   
        /// <summary>
        /// This function creates a part and also a machine to make the Consumption Estimation, and at the end does the estimation
        /// </summary>
        /// <param name="_ProgramEditors">ProgramEditors from TISIS</param>
        /// <param name="_IsoAnalyzerOutputs">IsoAnalyzerOutputs from TISIS</param>
        /// <param name="_GeneratorResult">GeneratorResult from TISIS</param>
        /// <param name="_Material"></param>
        /// <param name="_PartTime"></param>
        /// <param name="_LoopStartTime"></param>
        /// <param name="_LoopEndTime"></param>
        /// <param name="_Machine"></param>
        /// <returns>The consumption of energy (x) per operation number (y)</returns>
        public static Tuple<Dictionary<int, List<double>>,double> OperationEstimation(ObservableCollection<ProgramEditor> _ProgramEditors, 
                                                    ISOAnalyzerOutput _IsoAnalyzerOutputs, GeneratorResult _GeneratorResult, 
                                                    string _Material, double _PartTime, double _LoopStartTime, double _LoopEndTime, 
                                                    IMachine _Machine)
        {
            // Part and machine are built independently; the part carries the channels, operations
            // and spindle speeds that Estimation weighs against the machine's power figures,
            // returning per-operation values and a single double.
            Estimator.Part part = CreatePartInfos(_ProgramEditors,_IsoAnalyzerOutputs, _GeneratorResult, _Material, _PartTime, _LoopStartTime,
                                            _LoopEndTime);
            Estimator.Machine machine = CreateMachine(_Machine);
            return part.Estimation(machine);
        }

        /// <summary>
        /// Exports the part infos to an XML file.
        /// </summary>
        /// <param name="_ProgramEditors"></param>
        /// <param name="_IsoAnalyzerOutputs"></param>
        /// <param name="_GeneratorResult"></param>
        /// <param name="_Material"></param>
        /// <param name="_PartTime"></param>
        /// <param name="_LoopStartTime"></param>
        /// <param name="_LoopEndTime"></param>
        /// <param name="_OutputFilename"></param>
        public static void ExportMovementInfos(ObservableCollection<ProgramEditor> _ProgramEditors, 
                                               ISOAnalyzerOutput _IsoAnalyzerOutputs, GeneratorResult _GeneratorResult, 
                                               string _Material, double _PartTime, double _LoopStartTime, double _LoopEndTime, 
                                               string _OutputFilename)
        {
            Estimator.Part part = CreatePartInfos(_ProgramEditors, _IsoAnalyzerOutputs, _GeneratorResult, _Material, _PartTime, _LoopStartTime,
                                            _LoopEndTime);
            // The serializer targets Estimator.Part, so the file holds the part as CreatePartInfos
            // built it, without running any estimation.
            XmlSerializer serializer = new XmlSerializer(typeof(Estimator.Part));
            // StreamWriter with a path creates the file or overwrites an existing one; the using
            // block closes it even if serialization throws.
            using (var writer = new System.IO.StreamWriter(_OutputFilename))
            {
                serializer.Serialize(writer, part);
            }
        }

        /// <summary>
        /// Creates a part given the parameters,
        /// </summary>
        /// <param name="_ProgramEditors"></param>
        /// <param name="_IsoAnalyzerOutputs"></param>
        /// <param name="_GeneratorResult"></param>
        /// <param name="_Material"></param>
        /// <param name="_PartTime"></param>
        /// <param name="_LoopStartTime"></param>
        /// <param name="_LoopEndTime"></param>
        /// <returns>a Estimator Part</returns>
        public static Estimator.Part CreatePartInfos(ObservableCollection<ProgramEditor> _ProgramEditors,
                                               ISOAnalyzerOutput _IsoAnalyzerOutputs, GeneratorResult _GeneratorResult,
                                               string _Material, double _PartTime, double _LoopStartTime, double _LoopEndTime)
        {
            Estimator.Part part = new Estimator.Part();
            part.Material = _Material;
            // Only the real part time is rounded, to three decimals with Math.Round's default
            // to-even rule, so 12.34567 becomes 12.346; loop start and end times are stored
            // unchanged.
            part.TimeReal = Math.Round(_PartTime, 3);
            part.LoopStart = _LoopStartTime;
            part.LoopEnd = _LoopEndTime;
            
            //Lets get all movments infos
            List<Tuple<double, SpindleFunction>> tuples = CreatedMachineInfos(part, _IsoAnalyzerOutputs, _ProgramEditors, _GeneratorResult);

            // Must run after CreatedMachineInfos, because the tuples it uses are the
            // spindle-function states gathered while the channels were built.
            CreateSpindleInfo(part, _GeneratorResult, tuples);

            return part;
        }
        
        /// <summary>
        /// Creates a Estimator Machine given a TISIS's machine
        /// </summary>
        /// <param name="_Machine"></param>
        /// <returns></returns>
        private static Estimator.Machine CreateMachine(IMachine _Machine)
        {
            // Maps each axis name to its power; Add throws if two axes share a name, so axis names
            // must be unique.
            Dictionary<string,double> axis_numbers = new Dictionary<string, double>();
            foreach (Axis mAxis in _Machine.Axes)
            {
                axis_numbers.Add(mAxis.Name, mAxis.Power);
            }

            // Arguments are positional, so their order must follow the Estimator.Machine
            // constructor's parameter order; axis powers are passed as the dictionary rather than
            // as separate values.
            return new Estimator.Machine(_Machine.MachinePowers.Cooler,_Machine.MachinePowers.Aspiration,
                _Machine.MachinePowers.Sprinkle,_Machine.MachinePowers.SpindleOP,
                _Machine.MachinePowers.SpindleCOP,_Machine.MachinePowers.Pneumatic,
                _Machine.MachinePowers.Command,_Machine.MachinePowers.SpindleInsideMatter,
                _Machine.MachinePowers.SpindleOutsideMatter,_Machine.MachinePowers.SpindleWaiting,
                axis_numbers, _Machine.MachinePowers.Other);
        }


        /// <summary>
        /// Creates all SpindleFunction states for a given part
        /// </summary>
        /// <param name="_Part"></param>
        /// <param name="_IsoAnalyzerOutputs"></param>
        /// <param name="_ProgramEditors"></param>
        /// <param name="_GeneratorResult"></param>
        /// <returns></returns>
        private static List<Tuple<double, SpindleFunction>> CreatedMachineInfos(Estimator.Part _Part,
            ISOAnalyzerOutput _IsoAnalyzerOutputs, ObservableCollection<ProgramEditor> _ProgramEditors, GeneratorResult _GeneratorResult)
        {
            List<Tuple<double, SpindleFunction>> output = new List<Tuple<double, SpindleFunction>>(); //For spindle infos purposes
            foreach (ISOAnalyzerChannelResult analyzerChannelResult in _IsoAnalyzerOutputs.ChannelResults)
            {
                // One estimator channel is produced per analyzer channel result, whether or not a
                // program editor matches it.
                Estimator.Channel channel = new Estimator.Channel();
                channel.AddChannelSpindle(analyzerChannelResult.Channel);
                
                //Lets get the list of operations and save them
                ProgramEditor editor = _ProgramEditors.FirstOrDefault(programEditor => programEditor.Channel.Path == analyzerChannelResult.Channel);
                if (editor != null)
                {
                    // Spindle-function states are gathered only when an editor exists, and they
                    // accumulate across all channels into one list for CreateSpindleInfo.
                    var tmp = CreateSpindleFuncStates(channel, analyzerChannelResult, editor);
                    output.AddRange(tmp);
                }
                // Called even with a null editor; AddOperationsInfo then returns at once, so the
                // channel is still added to the part with no operations.
                AddOperationsInfo(channel, editor); 
                _Part.Channels.Add(channel);
            }

            return output;
        }

        /// <summary>
        /// Creates Estimator Operations for each Operation in the Program Editor
        /// </summary>
        /// <param name="_Channel"></param>
        /// <param name="_EditorChannel"></param>
        private static void AddOperationsInfo(Estimator.Channel _Channel, ProgramEditor _EditorChannel)
        {
            if (_EditorChannel == null)
                return;

            foreach (Operation operation in _EditorChannel.Part.Operations)
            {
                // Operations with an empty name are skipped and produce no estimator operation.
                if (operation.Name == "")
                    continue;
                Estimator.Operation op = new Estimator.Operation();
                op.AddOperationNumber(operation.Name);

                // StartLine is passed to GetLineByOffset, so it is used as a document offset; the
                // operation starts at the offset where the line containing it begins.
                op.AddOperationStartOffset(_EditorChannel.Document.GetLineByOffset(operation.StartLine).Offset);

                // The end is one before the start of the line containing EndLine, which is the
                // last character before that line; for a line starting at offset 120 this gives
                // 119, and Math.Max keeps it at 0 when that line starts the document.
                op.AddOperationEndOffset(Math.Max(0, _EditorChannel.Document.GetLineByOffset(operation.EndLine).Offset - 1));

                // BlockTimes is keyed by offset, so the start time is set only when a block is
                // recorded at exactly the start offset, and the duration only when one is recorded
                // at exactly the end offset; the duration is that block's end time minus the
                // operation's start time.
                if (_EditorChannel.BlockTimes.ContainsKey(op.StartOffset))
                    op.AddOperationStartTime(_EditorChannel.BlockTimes[op.StartOffset].StartTime);

                if (_EditorChannel.BlockTimes.ContainsKey(op.EndOffset))
                    op.AddOperationDuration(_EditorChannel.BlockTimes[op.EndOffset].EndTime - op.StartTime);


                _Channel.Operations.Add(op);
            }
        }

        /// <summary>
        /// Creates a Spindle info and adds it to the part
        /// </summary>
        /// <param name="_Part"></param>
        /// <param name="_GeneratorResult"></param>
        private static void CreateSpindleInfo(Estimator.Part _Part, GeneratorResult _GeneratorResult, List<Tuple<double, SpindleFunction>> tupleList)
        {
            foreach (KeyValuePair<Spindle, List<SpindlePosition>> pair  in _GeneratorResult.GeneratorSpindlePositions)
            {

                Estimator.Spindle spindle = new Estimator.Spindle();
                spindle.AddSpindleID(pair.Key.ID);
                // The spindle is added before its positions are checked, so a spindle without
                // positions still appears in the part with no speeds.
                _Part.Spindles.Add(spindle);

                Boolean first = true;

                List<SpindlePosition> _SpindlePositions = pair.Value;
                // Positions are processed in time order; last starts at the earliest position so
                // that each iteration can look at the interval between the previous position and
                // the current one.
                var sorted = _SpindlePositions.OrderBy(x => x.PositionSeconds).ToList();
                SpindlePosition last = sorted.FirstOrDefault();
                
                if (last == null)
                {
                    continue;
                }

                SpindleFunction function = last.DynamicStep as SpindleFunction;

                // Chained handling starts only if the earliest position is an active spindle
                // function; a stop or a non-function step there turns it off from the start.
                if (function == null || function.Function is StopSpindle)
                {
                    first = false;
                }

                // Keeps only the gathered states whose chain belongs to this spindle, compared by
                // spindle name.
                var chain_steps = tupleList.Where(tuple => tuple.Item2.Chain.Spindle.Name == pair.Key.Name).ToList();
                foreach (var item in sorted)
                { 
                    Estimator.SpindleSpeed speed = new Estimator.SpindleSpeed();
                    SpindleFunction func = item.DynamicStep as SpindleFunction;
                    // Chained handling continues while positions are active spindle functions.
                    // From the first stop or non-function step on, every position is handled as a
                    // plain speed.
                    if (func == null || func.Function is StopSpindle)
                        first = false;
                    if (func != null && !(func.Function is StopSpindle))
                    {
                        if (first)
                        {
                            // Looks for a chained state in the half-open window from the previous
                            // position up to the current one; on the first iteration last equals
                            // item, so the window is empty and nothing matches.
                            Tuple<double, SpindleFunction> match = chain_steps.FirstOrDefault(tuple =>
                                tuple.Item1 >= last.PositionSeconds && tuple.Item1 < item.PositionSeconds);
                            if (match != null)
                            {
                                // A missing master yields a default pair whose Key is null, which
                                // the check below skips.
                                KeyValuePair<Spindle, List<SpindlePosition>> master = _GeneratorResult.GeneratorSpindlePositions.FirstOrDefault(
                                    other => other.Key.Name == match.Item2.Chain.MasterSpindle.Name);
                                if (master.Key != null)
                                {
                                    // Multiplying by 1.0 forces floating-point division, so a 3/2
                                    // ratio gives 1.5 rather than 1; a zero denominator gives
                                    // infinity or NaN instead of throwing.
                                    double ratio = 1.0 * match.Item2.Chain.RatioNumerator / match.Item2.Chain.RatioDenominator;
                                    // Takes the master's speed at or before the previous position,
                                    // searching the master's list in its stored order; the chained
                                    // speed is that speed times the ratio, timed by the matched
                                    // state.
                                    SpindlePosition pos = master.Value.LastOrDefault(position => position.PositionSeconds <= last.PositionSeconds);
                                    if (pos != null)
                                    {
                                        speed.AddSpindleSpeedValue(ratio * pos.ActualSpeed);
                                        speed.AddSpindleSpeedTime(match.Item2.Time);
                                        speed.AddSpindlePosition(match.Item1);
                                        spindle.SpindleSpeeds.Add(speed);
                                    }

                                    // Master spindle-function steps strictly inside the window
                                    // also contribute, each scaled by the same ratio.
                                    foreach (
                                        var OtherPos in from position in master.Value
                                        where position.PositionSeconds > last.PositionSeconds && position.PositionSeconds < item.PositionSeconds
                                        where position.DynamicStep is SpindleFunction
                                        select position)
                                    {
                                        speed.AddSpindleSpeedValue(ratio * OtherPos.ActualSpeed);
                                        speed.AddSpindleSpeedTime(OtherPos.DynamicStep.Time);
                                        speed.AddSpindlePosition(OtherPos.PositionSeconds);
                                        spindle.SpindleSpeeds.Add(speed);
                                    }
                                }
                            }

                            if (!(func.Function is StopSpindle))
                            {
                                // After any chained values, the position's own actual speed is
                                // recorded.
                                speed.AddSpindleSpeedValue(item.ActualSpeed);
                                speed.AddSpindleSpeedTime(item.DynamicStep.Time);
                                speed.AddSpindlePosition(item.PositionSeconds);
                                spindle.SpindleSpeeds.Add(speed);
                            }
                        }
                        else
                        {
                            // Outside chained handling, each active spindle function is recorded
                            // with its own speed, time and position.
                            speed.AddSpindleSpeedValue(item.ActualSpeed);
                            speed.AddSpindleSpeedTime(item.DynamicStep.Time);
                            speed.AddSpindlePosition(item.PositionSeconds);
                            spindle.SpindleSpeeds.Add(speed);
                        }
                    }
                    else if (first)
                    {
                        speed.AddSpindleSpeedValue(0.0);
                        speed.AddSpindleSpeedTime(0.0);
                        speed.AddSpindlePosition(item.PositionSeconds);
                        spindle.SpindleSpeeds.Add(speed);
                    }
                    
                    // Remembers this position so the next iteration's chained window begins here.
                    last = item;
                }
            }
        }
    }
}
