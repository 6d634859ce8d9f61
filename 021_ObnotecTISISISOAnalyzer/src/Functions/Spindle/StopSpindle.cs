/*
 * Interprets a spindle stop for the current channel and returns a list holding exactly one
 * InterpreterResult. It finds the channel data and the active register of the spindle named
 * SpindleName. A disabled spindle returns at once with no change. Depending on the register's
 * mode, it either resets the spindle's axis register and removes the register, or records an
 * error. It then turns off constant surface speed, creates or updates the spindle's register, and
 * for matching spindle types adds either a SpindleFunction or an M-code action block, advancing
 * the shared ActionIndex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    [FunctionAttribute(HelpIdent = "M005", Name = "ISOAnalyzerStopSpindleName")]
    public partial class StopSpindle : SpindleSpeedFunctionBase
    {
        #region Internal Members
        /// <summary>
        /// Chains to the base constructor; CreateInstance uses it and then binds the code element.
        /// </summary>
        public StopSpindle() : base() { }

        /// <summary>
        /// The result comes from embedded data, not from any state of this instance.
        /// </summary>
        public override bool Parallelizable => EmbeddedDataReader.ReadInt32(116920) != 0;

        /// <summary>
        /// Writes to state shared through _InterpretationData: axis registers, spindle registers,
        /// function data, the channel's ActiveSpindle and ActionIndex. Running it twice for one
        /// element changes that state twice.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // The channel for _InterpretationData.Channel must exist. With no match, Value is null
            // and the FunctionData access further down would throw.
            InterpretationDataChannel InterpretationDataChannelInstance = _InterpretationData.InterpretationChannels.FirstOrDefault(ic => ic.Key == _InterpretationData.Channel).Value;
            // The result is tagged with this function and the code element before any branch, so
            // every warning, error or action block added later belongs to it.
            InterpreterResult InterpretedResult = new InterpreterResult();
            InterpretedResult.Function = this;
            InterpretedResult.CodeElement = _InterpretationData.CodeElement;

            // Later steps can overwrite this flag. It is ORed into the stop condition for the
            // primary spindle type, so once set it forces the stop action whatever the speed
            // change.
            var ExecuteChannelIndependentCheck = EmbeddedDataReader.ReadInt32(116924) != 0;
            // Null when the spindle has no active register. In that case neither mode branch below
            // acts, and only the register and action logic further down runs.
            SpindleRegister CurrentSpindleRegister = _InterpretationData.ActiveSpindleRegisters.FirstOrDefault(ar => ar.Spindle.Name == SpindleName);

            // A disabled spindle that has a register gives a result with default definitions, no
            // action block and no state change.
            if (CurrentSpindleRegister != null && !CurrentSpindleRegister.Spindle.Enabled)
            {
                InterpretedResult.CopyDefaultDefinitions(_InterpretationData.CodeElement);
                return new List<InterpreterResult>() { InterpretedResult };
            }

            if (CurrentSpindleRegister != null && (int)CurrentSpindleRegister.SpindleMode == EmbeddedDataReader.ReadInt32(116928))
            {
                if (!CurrentSpindleRegister.Spindle.Enabled)
                {
                    List<InterpreterException> ei1 = InterpretedResult.Warnings;
                    InterpreterException ei = InterpreterExceptionManager.GenerateException(ErrorExecutingStopSpindle, null);
                    ei.AddParameter(CodeElement);
                    ei1.Add(ei);
                }

                // Find the axis that belongs to the current spindle and reset its register
                Tuple<int, Axis> sa = InterpretationDataChannelInstance.FindAxis(CurrentSpindleRegister.Spindle.AxisName);
                if (sa != null)
                {
                    // The axis is indexed in the channel that sa.Item1 names, which need not be
                    // the channel being interpreted.
                    AxisRegister ARxAxis = _InterpretationData.InterpretationChannels[sa.Item1].AxisRegisters[sa.Item2];
                    ARxAxis.Velocity = EmbeddedDataReader.ReadDouble(116932);
                    ARxAxis.Feedrate = EmbeddedDataReader.ReadDouble(116940);
                    ARxAxis.SetPosition(EmbeddedDataReader.ReadDouble(116948), InterpretationDataChannelInstance);
                }
                else
                {
                    // Fallback: the spindle's own channel (Spindle.ChannelId) is searched by axis
                    // name. With no match, the default pair has a null Value and nothing is reset.
                    KeyValuePair<Axis, AxisRegister> axisRegistersimpleAxis = _InterpretationData.InterpretationChannels[CurrentSpindleRegister.Spindle.ChannelId].AxisRegisters.FirstOrDefault(pair => pair.Key.Name == CurrentSpindleRegister.Spindle.AxisName);
                    AxisRegister ARxSimpleaxis = axisRegistersimpleAxis.Value;
                    if (ARxSimpleaxis != null)
                    {
                        ARxSimpleaxis.Velocity = EmbeddedDataReader.ReadDouble(116956);
                        ARxSimpleaxis.Feedrate = EmbeddedDataReader.ReadDouble(116964);
                        ARxSimpleaxis.SetPosition(EmbeddedDataReader.ReadDouble(116972), InterpretationDataChannelInstance);
                    }
                }

                // Setting the flag here makes sure the stop action is emitted for a primary-type
                // spindle whose register was just cleared.
                ExecuteChannelIndependentCheck = EmbeddedDataReader.ReadInt32(116980) != 0;
                _InterpretationData.SpindleRegisters.Remove(CurrentSpindleRegister);
            }
            else
            {
                if (CurrentSpindleRegister != null)
                {
                    // In these two modes a stop counts as an error rather than a warning, yet
                    // interpretation goes on and can still emit actions.
                    if ((int)CurrentSpindleRegister.SpindleMode == EmbeddedDataReader.ReadInt32(116984) || (int)CurrentSpindleRegister.SpindleMode == EmbeddedDataReader.ReadInt32(116988))
                    {
                        List<InterpreterException> ei1 = InterpretedResult.Errors;
                        InterpreterException ei = InterpreterExceptionManager.GenerateException(ErrorExecutingStopSpindle, null);
                        ei.AddParameter(CodeElement);
                        ei1.Add(ei);
                    }
                }
            }

            ConstantSurfaceSpeedParameter SSS = null;
            // The spindle is searched across all channels of the system, not only the current one;
            // the first entry whose key matches SpindleName wins.
            Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle CurrentSpindle = _InterpretationData.System.Channels.SelectMany(ic => ic.Value.Spindles).FirstOrDefault(cS => cS.Key == SpindleName).Value;

            // The parameter is fetched only when the channel holds it, so SSS stays null for
            // channels that never set constant surface speed.
            if (InterpretationDataChannelInstance.FunctionData.ContainsKey(typeof(ConstantSurfaceSpeedParameter)))
            {
                SSS = InterpretationDataChannelInstance.GetFunctionData<ConstantSurfaceSpeedParameter>();
            }

            if (SSS != null)
            {
                // Only an active setting is changed; an inactive one is left as it is.
                if (SSS.ConstantSurfaceSpeedON)
                {
                    SSS.ConstantSurfaceSpeedON = EmbeddedDataReader.ReadInt32(116992) != 0;
                }
            }

            if (CurrentSpindle != null)
            {
                if (CurrentSpindle.Enabled)
                {
                    // An existing active spindle is never replaced; this one is only set as a
                    // default.
                    if (InterpretationDataChannelInstance.ActiveSpindle == null)
                        InterpretationDataChannelInstance.ActiveSpindle = CurrentSpindle;

                    // This is read before the register is overwritten below, so it is the speed
                    // before the stop; a spindle with no register yet takes the fallback speed.
                    double constantSpindleSpeed = _InterpretationData.SpindleRegisters.ContainsKey(CurrentSpindle) ? _InterpretationData.SpindleRegisters[CurrentSpindle].SpindleSpeed : EmbeddedDataReader.ReadDouble(117020);

                    // Both branches set speed and mode from embedded data. A new register is
                    // added, or the existing one is updated in place, so its other fields such as
                    // Synchronized survive.
                    if (!_InterpretationData.SpindleRegisters.ContainsKey(CurrentSpindle))
                    {
                        var SpindleRegisterInst = new SpindleRegister();
                        SpindleRegisterInst.Spindle = CurrentSpindle;
                        SpindleRegisterInst.SpindleSpeed = EmbeddedDataReader.ReadDouble(116996);
                        SpindleRegisterInst.SpindleMode = (EnumSpindleMode)EmbeddedDataReader.ReadInt32(117004);
                        _InterpretationData.SpindleRegisters.Add(CurrentSpindle, SpindleRegisterInst);
                    }
                    else
                    {
                        _InterpretationData.SpindleRegisters[CurrentSpindle].SpindleSpeed = EmbeddedDataReader.ReadDouble(117008);
                        _InterpretationData.SpindleRegisters[CurrentSpindle].SpindleMode = (EnumSpindleMode)EmbeddedDataReader.ReadInt32(117016);
                    }

                    // The magnitude of the speed change, taken against the pre-stop speed read
                    // above. It decides whether an action block is worth emitting.
                    double NewSpindleSpeed = Math.Abs(EmbeddedDataReader.ReadDouble(117028) - constantSpindleSpeed);

                    if ((int)CurrentSpindle.SpindleType == EmbeddedDataReader.ReadInt32(117036))
                    {
                        if (_InterpretationData.SpindleRegisters[CurrentSpindle].Synchronized)
                        {
                            // Unlinking the leader also clears the first follower found in the
                            // whole dictionary, and sets the flag that forces the stop action.
                            _InterpretationData.SpindleRegisters[CurrentSpindle].Synchronized = EmbeddedDataReader.ReadInt32(117040) != 0;

                            SpindleRegister SpindleParallelRegister = _InterpretationData.SpindleRegisters.FirstOrDefault(sr => sr.Value.SynchronizedFollower).Value;
                            if (SpindleParallelRegister != null)
                            {
                                SpindleParallelRegister.SynchronizedFollower = EmbeddedDataReader.ReadInt32(117044) != 0;
                            }
                            ExecuteChannelIndependentCheck = EmbeddedDataReader.ReadInt32(117048) != 0;
                        }

                        // With ForceSpindleStop the speed test is replaced by an embedded flag.
                        // The non-short-circuit | evaluates both operands before OR-ing in the
                        // channel-independent flag.
                        if ((_InterpretationData.Settings.ForceSpindleStop ? EmbeddedDataReader.ReadInt32(117060) != 0 : NewSpindleSpeed > EmbeddedDataReader.ReadDouble(117052)) | ExecuteChannelIndependentCheck)
                        {
                            // The action carries the pre-stop speed both in its parameter and as
                            // CurrentCuttingSpeed, so later steps can see what speed was stopped.
                            var JK = new SpindleFunction();
                            JK.Spindle = CurrentSpindle;
                            JK.Parameter = new SpindleRealParameter(CurrentSpindle.Letter, constantSpindleSpeed, EmbeddedDataReader.ReadDouble(117064));
                            JK.Function = this;
                            JK.ActionIndex = _InterpretationData.ActionIndex;
                            JK.FunctionState = (EnumSpindleState)EmbeddedDataReader.ReadInt32(117072);
                            JK.AbsoluteValue = EmbeddedDataReader.ReadDouble(117076);
                            JK.CurrentCuttingSpeed = constantSpindleSpeed;
                            var ab = JK.GetActionBlock<ActionBlock>();
                            _InterpretationData.ActionIndex += EmbeddedDataReader.ReadInt32(117084);
                            InterpretedResult.ActionBlock.Add(ab);
                        }
                    }
                    else if ((int)CurrentSpindle.SpindleType == EmbeddedDataReader.ReadInt32(117088) && NewSpindleSpeed > EmbeddedDataReader.ReadDouble(117092))
                    {
                        // Finds digit runs enclosed in square brackets in the spindle's register
                        // text. For example, a register of "S[2]" yields the single match "2".
                        MatchCollection NumberVariables = Regex.Matches(CurrentSpindle.Register, @"(?<=\[)\d+(?=\])");

                        // With no bracketed number, this initial value passes straight to the
                        // offset step below.
                        int SV = EmbeddedDataReader.ReadInt32(117100);

                        foreach (Match NumberVariable in NumberVariables)
                        {
                            // Each match overwrites SV, so the last bracketed number wins:
                            // "X[1][4]" gives 4 times the multiplier.
                            SV = Convert.ToInt32(NumberVariable.Value) * EmbeddedDataReader.ReadInt32(117104);
                        }

                        // The offset is added whether or not any match was found.
                        SV += EmbeddedDataReader.ReadInt32(117108);

                        var act1 = new MCodeChannel();
                        // The M-code is tied to the channel being interpreted, not to the channel
                        // that owns the spindle.
                        act1.MCodeProgrammingChannel = _InterpretationData.Channel;
                        var act = new MCode();
                        act.Value = SV;
                        act1.Add(act);

                        var AB1 = new GenericMCodeAction();
                        AB1.Parameter = new SpindleRealParameter(CurrentSpindle.Letter, constantSpindleSpeed, EmbeddedDataReader.ReadDouble(117112));
                        AB1.Function = this;
                        AB1.ActionIndex = _InterpretationData.ActionIndex;
                        AB1.MCodeInformation = act1;
                        var ab = AB1.GetActionBlock<ActionBlock>();
                        // As above, ActionIndex moves only after the action block has been taken
                        // with its current index.
                        _InterpretationData.ActionIndex += EmbeddedDataReader.ReadInt32(117120);
                        InterpretedResult.ActionBlock.Add(ab);
                    }
                }
            }
            else
            {
                // An unknown spindle name records an error and emits no action, but the result is
                // still returned.
                List<InterpreterException> ei1 = InterpretedResult.Errors;
                InterpreterException ei = InterpreterExceptionManager.GenerateException(ErrorExecutingStopSpindle, null);
                ei.AddParameter(CodeElement);
                ei1.Add(ei);
            }

            // Default definitions are copied on this path and on the early return, so the result
            // always carries them.
            InterpretedResult.CopyDefaultDefinitions(_InterpretationData.CodeElement);
            var r = new List<InterpreterResult>();
            r.Add(InterpretedResult);
            return r;
        }
        /// <summary>
        /// Gives each code element its own instance, so the CodeElement used for error parameters
        /// is never shared.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var Instance1 = new StopSpindle();
            Instance1.CodeElement = _FunctionCodeElement;

            return Instance1;
        }
        #endregion Internal Members
    }
}
