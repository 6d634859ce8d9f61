/*
 * Handles a command that turns on polygon turning for the current channel. Interprete marks the
 * channel's interpretation data as polygoning and attaches a fresh parameter set. It then resolves
 * the slave spindle by name, or falls back to the channel's first Tool spindle. Next it reads any
 * ratios, phase and master spindle number that were given, and resolves the master by number, or
 * falls back to the channel's master spindle. A Material master driving a Tool slave queues one
 * Polygoning spindle action. A missing spindle or one of type None undoes the enabling and records
 * an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data;
using PolygoningParameters = Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.PolygoningParameters;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Polygoning
{
    [Function(Name = nameof(Properties.Resources.ISOAnalyzerEnablePolygoningFunctionName))]
    public partial class EnablePolygoningFunction : SimpleFunction
    {
        /// <summary>
        /// Matched against spindle keys across every machine channel; when no key matches,
        /// Interprete falls back to a Tool spindle of the current channel.
        /// </summary>
        public string SlaveSpindleName { get; set; }

        [FunctionParameter(Name = nameof(Properties.Resources.ISOAnalyzerEnablePolygoningFunctionSpindleRatioName), LineOrder = 1)]
        public FunctionParameter<int> SpindleRatio { get; set; }

        [FunctionParameter(Name = nameof(Properties.Resources.ISOAnalyzerEnablePolygoningFunctionToolRatioName), LineOrder = 2)]
        public FunctionParameter<int> ToolRatio { get; set; }

        [FunctionParameter(Name = nameof(Properties.Resources.ISOAnalyzerEnablePolygoningFunctionPhaseName), LineOrder = 3, IsOptional = true)]
        public FunctionParameter<double> Dephasing { get; set; }

        [FunctionParameter(Name = nameof(Properties.Resources.ISOAnalyzerSpindleSynchronizationMasterSpindleName), LineOrder = 4, IsOptional = true)]
        public FunctionParameter<int> MasterSpindle { get; set; }

        /// <summary>
        /// Each parameter gets its resource display name here; Interprete reads a parameter only
        /// when its HasValue is true.
        /// </summary>
        public EnablePolygoningFunction()
        {
            SpindleRatio = new FunctionParameter<int>(Properties.Resources.ISOAnalyzerEnablePolygoningFunction_ParameterName_IA_840);
            ToolRatio = new FunctionParameter<int>(Properties.Resources.ISOAnalyzerEnablePolygoningFunction_ParameterName_IA_841);
            Dephasing = new FunctionParameter<double>(Properties.Resources.ISOAnalyzerEnablePolygoningFunction_ParameterName_IA_842);
            MasterSpindle = new FunctionParameter<int>(Properties.Resources.ISOAnalyzerEnablePolygoningFunction_ParameterName_IA_745);
            SlaveSpindleName = string.Empty;
        }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // FirstOrDefault on no match yields a default KeyValuePair whose Value is null, which
            // routes to the else branch at the end instead of throwing.
            InterpretationDataChannel _InterpretationDataChannel = _InterpretationData.Channels.Where(_i => _i.Key == _InterpretationData.ChannelNumber).FirstOrDefault().Value;
            // StartState and EndState are both read from CurrentState, which this method never
            // assigns.
            InterpreterResult result = new InterpreterResult();
            result.Source = this;
            result.StartState = _InterpretationData.CurrentState;


            if (_InterpretationDataChannel != null)
            {
                // Enabling is done before validation, so the bad-line branch further down has to
                // undo both assignments.
                _InterpretationDataChannel.IsPolygoningEnabled = true;
                // A new parameter object on each call means a field whose parameter has no value
                // keeps the object's default, not a value from an earlier polygoning command.
                _InterpretationDataChannel.PolygoningParameters = new PolygoningParameters();
                PolygoningParameters polygoningParameters = _InterpretationDataChannel.PolygoningParameters;

                // The search spans all channels, so a named slave may belong to another channel.
                var slaveSpindle = _InterpretationData.Machine.Channels.SelectMany(_c => _c.Value.Spindles).Where(_s => _s.Key == SlaveSpindleName).FirstOrDefault().Value;

                if (slaveSpindle == null)
                {
                    // When the current channel has no Worker spindle, the slave stays null and the
                    // check further down reports the line as bad.
                    slaveSpindle = _InterpretationData.Machine.Channels[_InterpretationData.ChannelNumber].Spindles.Where(_s => _s.Value.Type == EnumSpindleType.Tool).FirstOrDefault().Value;
                }

                polygoningParameters.SlaveSpindle = slaveSpindle;


                // GetFunctionParameterValue receives the result as well as the interpretation
                // data.
                if (SpindleRatio.HasValue)
                {
                    polygoningParameters.SpindleRatio = GetFunctionParameterValue(SpindleRatio, _InterpretationData, result);
                }

                if (ToolRatio.HasValue)
                {
                    polygoningParameters.ToolRatio = GetFunctionParameterValue(ToolRatio, _InterpretationData, result);
                }

                if (Dephasing.HasValue)
                {
                    polygoningParameters.Dephase = GetFunctionParameterValue(Dephasing, _InterpretationData, result);
                }

                // The master is looked up by spindle number rather than by key, across all
                // channels; a given number of 2 picks the first spindle anywhere whose Number is
                // 2.
                if (this.MasterSpindle.HasValue)
                {
                    var sapindleId = GetFunctionParameterValue(MasterSpindle, _InterpretationData, result);

                    polygoningParameters.MasterSpindle = _InterpretationData.Machine.Channels.SelectMany(_c => _c.Value.Spindles).Where(_s => _s.Value.Number == sapindleId).FirstOrDefault().Value;

                    // An unknown number is only a warning, and the channel's own master spindle is
                    // used so that interpretation can continue.
                    if (polygoningParameters.MasterSpindle == null)
                    {
                        result.InterpreterWarnings.Add(new InterpreterBadParameterException(Properties.Resources.ISOAnalyzerExceptions_UnrecognizedMasterSpindle, null) { CodeElement = this.CodeElement });
                        polygoningParameters.MasterSpindle = _InterpretationData.Machine.Channels[_InterpretationData.ChannelNumber].MasterSpindle;
                    }
                }
                else
                {
                    polygoningParameters.MasterSpindle = _InterpretationData.Machine.Channels[_InterpretationData.ChannelNumber].MasterSpindle;
                }

                // Polygon turning is queued only when the driving spindle is a Master and the
                // driven one a Worker. A missing spindle or a None type is reported as a bad line;
                // any other pair falls through, so polygoning stays enabled on the channel with no
                // action block and no error.
                if (polygoningParameters.MasterSpindle?.Type == EnumSpindleType.Material && polygoningParameters.SlaveSpindle?.Type == EnumSpindleType.Tool)
                {
                    // The action targets the slave spindle, carries the full parameter set, and
                    // uses the current block number.
                    var actionBlock = new SpindleFunction();
                    actionBlock.Speed = 0.0;
                    actionBlock.Source = this;
                    actionBlock.BlockNumber = _InterpretationData.BlockNumber;
                    actionBlock.Spindle = polygoningParameters.SlaveSpindle;
                    actionBlock.SpindleState = EnumSpindleState.Polygoning;
                    actionBlock.PolygoningParameters = polygoningParameters;
                    var block = new ActionBlock(actionBlock);
                    var blockNumber = _InterpretationData.BlockNumber;
                    // The action keeps the current number and the shared counter moves on; at
                    // block 12 the action is numbered 12 and the next block becomes 13.
                    _InterpretationData.BlockNumber = ++blockNumber;
                    result.ActionBlocks.Add(block);
                }
                else if (polygoningParameters.MasterSpindle == null || polygoningParameters.SlaveSpindle == null ||
                    polygoningParameters.MasterSpindle.Type == EnumSpindleType.None ||
                    polygoningParameters.SlaveSpindle.Type == EnumSpindleType.None)
                {
                    // Reverts the enabling done at the start, so the channel is left without
                    // polygoning after a bad line.
                    _InterpretationDataChannel.IsPolygoningEnabled = false;
                    _InterpretationDataChannel.PolygoningParameters = null;
                    result.InterpreterExceptions.Add(new InterpreterBadParameterException(Properties.Resources.ISOAnalyzerExceptions_LineBad_Polygoning, null) { CodeElement = this.CodeElement });
                }
            }
            else
            {
                // No interpretation data exists for the channel number, so nothing is changed and
                // only the error is recorded.
                result.InterpreterExceptions.Add(new InterpreterBadParameterException(Properties.Resources.ISOAnalyzerExceptions_MasterSpindleMissing, null) { CodeElement = this.CodeElement });
            }

            result.EndState = _InterpretationData.CurrentState;

            // The list always holds exactly this one result, whatever branch was taken.
            var results = new List<InterpreterResult>();
            results.Add(result);
            return results;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A new instance per code element keeps each line's parameter values separate from
            // every other line's.
            EnablePolygoningFunction f = new EnablePolygoningFunction();
            f.InitializeInstance(_FunctionCodeElement);
            return f;
        }
    }
}
