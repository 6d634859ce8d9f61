/*
 * Turns a machine's program editors into preparation data (axis positions, machine and step
 * actions, total time) and then into per-channel post processor code. The machine's post processor
 * enum picks the path: each public method compares it with a value read from embedded resources
 * and returns null when it does not match. A GeneratorResult from PreparePostProcessor or
 * PreparePostProcessorInError is the input GeneratePostProcessor expects. TableChannelSizes is
 * keyed by channel index in the constructor and updated by each preparation build, so it holds
 * state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using App.Holders;
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.ISOAnalyzer;
using TISIS.Generator.Data;

namespace TISIS.Generator
{
    /// <summary>
    /// Generates the preparation and post processor results of the programs of a machine
    /// </summary>
    public partial class Generator
    {
        /// <summary>
        /// Set once in the constructor and read through Machine by every build method.
        /// </summary>
        MachineBase machine;

        /// <summary>
        /// Passed unchanged to ISOPostProcessor.GenerateCode when ISO channel code is produced.
        /// </summary>
        bool isSimulator;
        const double SoftLimitTolerance = 1e-05;
        double warningLimitSoftInterval;
        /// <summary>
        /// One entry per machine channel, keyed by IndexChannel and created in the constructor.
        /// </summary>
        Dictionary<int, TableChannelSizePto> tableChannelSizes;
        const double PrecisionEpsilon = 0.0001;
        const double RoundingEpsilon = 0.0001;


        /// <summary>
        /// Initializes the Machine and read all the relevant values: Number of channels, axis, spindles etc.
        /// </summary>
        /// <param name="_Machine">The machine</param>
        /// <param name="_IntervalSoftLimit"></param>
        /// <param name="_IsSimulator"></param>
        public Generator(MachineBase _Machine, double _IntervalSoftLimit = -0.5, bool _IsSimulator = false)
        {
            // The machine must be assigned before its Channels are enumerated below.
            machine = _Machine;
            // Math.Max keeps the interval at least as large as the embedded value, so the -0.5
            // default only survives if that value is lower.
            WarningLimitSoftInterval = Math.Max(_IntervalSoftLimit, EmbeddedResourceReader.ReadInt32(2536));
            isSimulator = _IsSimulator;

            // Create a new list of information for each one of the ptsType parameters for each one of the channels 
            TableChannelSizes = new Dictionary<int, TableChannelSizePto>();
            // Dictionary.Add throws if two channels share an IndexChannel, so channel indices must
            // be unique.
            foreach (var ch in machine.Channels)
            {
                TableChannelSizes.Add(ch.IndexChannel, new TableChannelSizePto());
            }
        }

        /// <summary>
        /// Soft limit warning interval
        /// </summary>
        public double WarningLimitSoftInterval { get => warningLimitSoftInterval; set => warningLimitSoftInterval = value; }


        /// <summary>
        /// If warning soft limit interval is greater than the threshold the warning limit soft is activated
        /// </summary>
        public bool WarningLimitSoft => WarningLimitSoftInterval > EmbeddedResourceReader.ReadDouble(0);

        /// <summary>
        /// The Machine information for future analysis
        /// </summary>
        public MachineBase Machine { get => machine; }

        /// <summary>
        /// A new structure with all the Information of the Table 5 regardless the postprocessor
        /// </summary>
        public Dictionary<int, TableChannelSizePto> TableChannelSizes { get => tableChannelSizes; set => tableChannelSizes = value; }

        /// <summary>
        /// Generates the basic preparation when the post processor of the machine is in the handled range
        /// </summary>
        /// <param name="_Program"></param>
        /// <param name="_ProgramEditors"></param>
        /// <returns></returns>
        public GeneratorResult PreparePostProcessorInError(Program _Program, ObservableCollection<ProgramEditor> _ProgramEditors)
        {
            // Stays null when the post processor value is outside the handled range.
            GeneratorResult generatorResult = null;

            EnumPostProcessor postProcessor = Machine.PostProcessor;
            // Casting both sides to uint makes a negative value compare as a very large number, so
            // only values from zero up to the embedded bound pass.
            if ((uint)postProcessor <= (uint)EmbeddedResourceReader.ReadInt32(8))
            {
                // The basic build runs ProcessResult itself, so no further processing is needed
                // here.
                generatorResult = BuildBasicResult(_Program, _ProgramEditors);
            }

            return generatorResult;
        }

        /// <summary>
        /// If the Post processor is active generate a new preparation with the post processor preparation commands
        /// </summary>
        /// <param name="_Program"></param>
        /// <param name="_ProgramEditors"></param>
        /// <returns></returns>
        public GeneratorResult PreparePostProcessor(Program _Program, ObservableCollection<ProgramEditor> _ProgramEditors)
        {
            // Returned as null for any post processor other than None or the embedded value.
            GeneratorResult generatorResult = null;

            // If there isn't an active post-processor build the basic preparation
            EnumPostProcessor postProcessor = Machine.PostProcessor;
            if (postProcessor == EnumPostProcessor.PostProcessorNone)
            {
                generatorResult = BuildBasicResult(_Program, _ProgramEditors);
            }

            // Otherwise build the preparation from the time of the last operations
            else if ((int)postProcessor == EmbeddedResourceReader.ReadInt32(12))
            {
                // Unlike the basic build, this build does not call ProcessResult, so it is applied
                // here, after UpdateTableChannelSizes has already run inside the build.
                generatorResult = BuildResultFromLastOperations(_Program, _ProgramEditors);

                // ProcessResult receives the result only after TotalTime, positions, machine
                // actions and step actions are all set.
                ProcessResult(generatorResult);
            }

            return generatorResult;
        }

        /// <summary>
        /// Generates the Post Processor String
        /// </summary>
        /// <param name="_Program"></param>
        /// <param name="_GeneratorResult"></param>
        /// <param name="_ProgramEditors"></param>
        /// <param name="_IsoAnalyzerOutputs"></param>
        /// <param name="_CorrectorInformations"></param>
        public PostProcessorResult GeneratePostProcessor(Program                                                     _Program,
                                                         GeneratorResult                                             _GeneratorResult,
                                                         ObservableCollection<ProgramEditor>                          _ProgramEditors,
                                                         ISOAnalyzerOutput                                      _IsoAnalyzerOutputs,
                                                         Dictionary<int, Dictionary<int, List<CorrectorInformation>>> _CorrectorInformations)
        {
            // Null is returned when the checks below fail, so callers must handle a missing
            // result.
            PostProcessorResult ppr = null;
            EnumPostProcessor postProcessor = Machine.PostProcessor;
            // Both conditions must hold: the post processor must not be None and must equal the
            // embedded value.
            if ((postProcessor != EnumPostProcessor.PostProcessorNone) &&
                ((int)postProcessor == EmbeddedResourceReader.ReadInt32(16)))
            {
                ppr = BuildPostProcessorResult(_Program, _GeneratorResult, _ProgramEditors, _IsoAnalyzerOutputs, _CorrectorInformations);
            }

            return ppr;
        }

        /// <summary>
        /// Builds the preparation with the axis positions and the machine actions
        /// </summary>
        /// <param name="_Program"></param>
        /// <param name="_ProgramEditors"></param>
        /// <returns></returns>
        private GeneratorResult BuildBasicResult(Program _Program, ObservableCollection<ProgramEditor> _ProgramEditors)
        {
            // Positions are generated before actions, and both receive the same result object, so
            // later steps see fields filled by earlier ones.
            GeneratorResult generatorResult = new GeneratorResult();
            generatorResult.AxisPositions = GenerateAxisPositions(_ProgramEditors, generatorResult);
            generatorResult.MachineActions = GenerateMachineActions(_ProgramEditors, generatorResult);
            // Processing comes before the table sizes update here, the reverse of
            // BuildResultFromLastOperations.
            ProcessResult(generatorResult);
            UpdateTableChannelSizes(generatorResult, _ProgramEditors);
            return generatorResult;
        }

        /// <summary>
        /// Builds the preparation whose total time is based on the latest operation of the synchronized steps
        /// </summary>
        /// <param name="_Program"></param>
        /// <param name="_ProgramEditors"></param>
        /// <returns></returns>
        private GeneratorResult BuildResultFromLastOperations(Program _Program, ObservableCollection<ProgramEditor> _ProgramEditors)
        {
            // The total time is the latest end time of the last operation in any synchronized
            // step, plus an embedded offset.
            GeneratorResult generatorResult = new GeneratorResult();
            // Seed value for the maximum. If every step's last operation ends earlier than it, the
            // seed itself is kept.
            double lastTime = EmbeddedResourceReader.ReadDouble(20);
            foreach (ProgramEditor editor in _ProgramEditors)
            {
                // Only each step's last operation is checked, so the steps' operations are taken
                // to be in end-time order.
                foreach (ProgramEditor.SynchronizedStep step in editor.SynchronizedSteps)
                {
                    // An empty step gives null and is skipped.
                    Operation lastOperation = step.Operations.LastOrDefault();
                    if (lastOperation != null)
                    {
                        // Example: with steps ending at 12.5 and 30.0 and a lower seed, lastTime
                        // becomes 12.5 and then 30.0.
                        if (lastTime < lastOperation.EndTime)
                        {
                            lastTime = lastOperation.EndTime;
                        }
                    }
                }
            }

            // TotalTime is assigned before the generators run, so it is already on the result
            // object passed to them.
            generatorResult.TotalTime = lastTime + EmbeddedResourceReader.ReadDouble(28);
            generatorResult.AxisPositions = GenerateAxisPositions(_ProgramEditors, generatorResult);
            generatorResult.MachineActions = GenerateMachineActions(_ProgramEditors, generatorResult);
            // Step actions are produced only on this path. The basic build leaves them unset.
            generatorResult.StepActions = GenerateStepActions(_ProgramEditors, generatorResult);
            UpdateTableChannelSizes(generatorResult, _ProgramEditors);
            return generatorResult;
        }

        /// <summary>
        /// Builds the post processor code of each one of the channels
        /// </summary>
        /// <param name="_Program"></param>
        /// <param name="_GeneratorResult"></param>
        /// <param name="_ProgramEditors"></param>
        /// <param name="_IsoAnalyzerOutputs"></param>
        /// <param name="_CorrectorInformations"></param>
        /// <returns></returns>
        private PostProcessorResult BuildPostProcessorResult(Program                                                     _Program,
                                                             GeneratorResult                                             _GeneratorResult,
                                                             ObservableCollection<ProgramEditor>                          _ProgramEditors,
                                                             ISOAnalyzerOutput                                      _IsoAnalyzerOutputs,
                                                             Dictionary<int, Dictionary<int, List<CorrectorInformation>>> _CorrectorInformations)
        {
            // Codes is filled with one PostProcessorCode per channel index before anything is
            // written into it.
            PostProcessorResult ppr = new PostProcessorResult();

            // One post processor code for each one of the channels
            for (int indexChannel = EmbeddedResourceReader.ReadInt32(36);
                 indexChannel <= Machine.Channels.Count;
                 indexChannel += EmbeddedResourceReader.ReadInt32(40))
            {
                // The ContainsKey check keeps a repeated index from throwing on Add.
                if (!ppr.Codes.ContainsKey(indexChannel))
                {
                    ppr.Codes.Add(indexChannel, new PostProcessorCode());
                }
            }

            // Threading, spindle and report text is written only for non-ISO programs. ISO
            // channels get their code from ISOPostProcessor further down.
            if (!_Program.IsIsoProgram)
            {
                WriteThreadingBlocks(_Program, _GeneratorResult, ppr, _CorrectorInformations);
                WriteSpindleCode(_Program, _GeneratorResult, ppr);
                AppendPostProcessorReport(_Program, _GeneratorResult, ppr);
            }

            int programNumber = _Program.Number;
            StringBuilder usedChannels = new StringBuilder();
            // Counts the channels whose code is longer than the embedded threshold. It decides
            // which header template is used below.
            int usedChannelCount = EmbeddedResourceReader.ReadInt32(44);

            // Collects the channels that already hold code
            for (int indexChannel = EmbeddedResourceReader.ReadInt32(48);
                 indexChannel <= Machine.Channels.Count;
                 indexChannel += EmbeddedResourceReader.ReadInt32(60))
            {
                // This loop must visit the same indices as the first one, because the Codes
                // indexer throws for a key that was never added.
                if (ppr.Codes[indexChannel].ToString().Length > EmbeddedResourceReader.ReadInt32(52))
                {
                    // Indices are appended with no separator, so channels 1 and 2 would give "12".
                    usedChannels.Append(indexChannel);
                    usedChannelCount += EmbeddedResourceReader.ReadInt32(56);
                }
            }

            // Channels are visited in the order given by the cached ordering delegate, not in
            // dictionary insertion order.
            foreach (KeyValuePair<int, PostProcessorCode> entry in ppr.Codes.OrderBy(DelegateCache.Instance.GetPostProcessorOrder))
            {
                PostProcessorClosure closure = new PostProcessorClosure();
                closure.PostProcessorEntry = entry;
                // Looking the entry up by its key gives the same PostProcessorCode as the entry's
                // own value.
                PostProcessorCode code = ppr.Codes[closure.PostProcessorEntry.Key];
                if (_Program.IsIsoProgram)
                {
                    ChannelContext context = new ChannelContext();
                    // The program channel is matched to the current post processor entry. With no
                    // match, only the header template is written.
                    context.Channel = _Program.List<ProgramChannel>().FirstOrDefault(closure.MatchesPostProcessorChannel);
                    if (context.Channel != null)
                    {
                        // Can be null when no analyzer result matches the channel, and is then
                        // passed to GenerateCode as null.
                        ISOAnalyzerChannelResult channelResult = _IsoAnalyzerOutputs.ChannelResults.FirstOrDefault(context.MatchesChannelResult);
                        // The header is formatted from the program number and a multiple of it.
                        code.Code.AppendFormat(EmbeddedStringReader.ReadString(1), programNumber * EmbeddedResourceReader.ReadInt32(64), programNumber);
                        Dictionary<int, int> lineNumbers;
                        Dictionary<int, int> blockNumbers;
                        // The editor is chosen by the channel's Index, which must be a valid
                        // position in _ProgramEditors. The cast to MachinePtoBase throws if the
                        // machine is another type, and the channel number is narrowed to short.
                        string isoCode = ISOPostProcessor.GenerateCode(_ProgramEditors[context.Channel.Index].Text,
                                                                       channelResult,
                                                                       (MachinePtoBase)Machine,
                                                                       (short)context.Channel.Number,
                                                                       EmbeddedResourceReader.ReadInt32(68) != 0,
                                                                       out lineNumbers,
                                                                       out blockNumbers,
                                                                       EmbeddedResourceReader.ReadInt32(72) != 0,
                                                                       isSimulator);
                        // The generated ISO text goes through FormatIsoCode before it is appended
                        // after the header, and a closing string follows it.
                        code.Code.Append(FormatIsoCode(isoCode));
                        code.Code.Append(EmbeddedStringReader.ReadString(36));
                    }
                    else
                    {
                        code.Code.AppendFormat(EmbeddedStringReader.ReadString(49), programNumber * EmbeddedResourceReader.ReadInt32(76), programNumber);
                    }
                }
                else if (code.ToString().Length > EmbeddedResourceReader.ReadInt32(80))
                {
                    // When enough channels hold code, the four-argument template also receives the
                    // used-channels string.
                    if (usedChannelCount > EmbeddedResourceReader.ReadInt32(84))
                    {
                        // The array size and the slot of each argument come from embedded values,
                        // so they must match the placeholders in the format string.
                        object[] arguments = new object[EmbeddedResourceReader.ReadInt32(88)];
                        arguments[EmbeddedResourceReader.ReadInt32(92)] = programNumber * EmbeddedResourceReader.ReadInt32(96);
                        arguments[EmbeddedResourceReader.ReadInt32(100)] = programNumber;
                        arguments[EmbeddedResourceReader.ReadInt32(104)] = usedChannels;
                        // The last argument is a multiple of the program number plus an offset,
                        // the same form as the three-argument template below uses.
                        arguments[EmbeddedResourceReader.ReadInt32(108)] = programNumber * EmbeddedResourceReader.ReadInt32(112) + EmbeddedResourceReader.ReadInt32(116);
                        code.Code.AppendFormat(EmbeddedStringReader.ReadString(94), arguments);
                    }
                    else
                    {
                        // Used when too few channels hold code. The used-channels list is left
                        // out.
                        code.Code.AppendFormat(EmbeddedStringReader.ReadString(181),
                                               programNumber * EmbeddedResourceReader.ReadInt32(120),
                                               programNumber,
                                               programNumber * EmbeddedResourceReader.ReadInt32(124) + EmbeddedResourceReader.ReadInt32(128));
                    }
                }
                else
                {
                    // A channel with too little code gets only the header template, the same one
                    // used for an unmatched ISO channel.
                    code.Code.AppendFormat(EmbeddedStringReader.ReadString(49), programNumber * EmbeddedResourceReader.ReadInt32(132), programNumber);
                }

                // Both counters grow by a fixed embedded amount per channel, whatever text was
                // appended. The short cast wraps on overflow.
                ppr.NumberOfLines = (short)(ppr.NumberOfLines + EmbeddedResourceReader.ReadInt32(136));
                ppr.NumberOfBlocks = (short)(ppr.NumberOfBlocks + EmbeddedResourceReader.ReadInt32(140));
            }

            return ppr;
        }
    }
}
