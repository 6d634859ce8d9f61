/*
 * Interprets the G921 ISO word that frees axes for switching between channels. Each axis parameter
 * given (X, Y, Z, A, B, C) is turned into an axis name and checked against every channel of the
 * machine, and the Q parameter is checked as the partner channel. Problems are added as exceptions
 * on the result and never thrown, so interpretation always goes on. The result holds one block
 * with one AxisSwitchAction built from the accepted axis names, and that action is also stored on
 * the shared interpretation data as SwappedAxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching
{
    [Function(Name = "ISOAnalyzerFreeAxisForSwitchingName", HelpIdent="G921")]
    public partial class FreeAxisForSwitching : SimpleFunction
    {
        /// <summary>
        /// Each parameter is tied to its address letter here, so every instance made by
        /// CreateInstance starts with all seven parameters unset until token data fills them.
        /// </summary>
        public FreeAxisForSwitching()
        {
            AxisX = new FunctionParameter<int>(Function_TMCBase.Instance.LetterX);
            AxisY = new FunctionParameter<int>(Function_TMCBase.Instance.LetterY);
            AxisZ = new FunctionParameter<int>(Function_TMCBase.Instance.LetterZ);
            AxisA = new FunctionParameter<int>(Function_TMCBase.Instance.LetterA);
            AxisC = new FunctionParameter<int>(Function_TMCBase.Instance.LetterC);
            AxisB = new FunctionParameter<int>(Function_TMCBase.Instance.LetterB);
            // Q is the partner channel number. Unlike the axes, it has no IsOptional flag, and
            // Interprete reports an error when it is missing.
            SynchronizedChannel = new FunctionParameter<int>(Function_TMCBase.Instance.LetterQ);
        }

        /// <summary>
        /// The six axis parameters share one description and differ in letter, LineOrder and image.
        /// The integer value is the axis number that is joined to the letter.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerAxisForSwitchingAxisXName",
                          Description = "ISOAnalyzerFreeAxisForSwitchingDescription",
                          LineOrder = 1,
                          IsOptional = true,
                          Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G921_X_ISO.png")]
        public FunctionParameter<int> AxisX { get; set; }

        [FunctionParameter(Name = "ISOAnalyzerAxisForSwitchingAxisYName",
                          Description = "ISOAnalyzerFreeAxisForSwitchingDescription",
                          LineOrder = 2,
                          IsOptional = true,
                          Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G921_Y_ISO.png")]
        public FunctionParameter<int> AxisY { get; set; }

        [FunctionParameter(Name = "ISOAnalyzerAxisForSwitchingAxisZName",
                          Description = "ISOAnalyzerFreeAxisForSwitchingDescription",
                          LineOrder = 3,
                          IsOptional = true,
                          Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G921_Z_ISO.png")]
        public FunctionParameter<int> AxisZ { get; set; }

        [FunctionParameter(Name = "ISOAnalyzerAxisForSwitchingAxisAName",
                          Description = "ISOAnalyzerFreeAxisForSwitchingDescription",
                          LineOrder = 4,
                          IsOptional = true,
                          Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G921_A_ISO.png")]
        public FunctionParameter<int> AxisA { get; set; }

        [FunctionParameter(Name = "ISOAnalyzerAxisForSwitchingAxisBName",
                          Description = "ISOAnalyzerFreeAxisForSwitchingDescription",
                          LineOrder = 5,
                          IsOptional = true,
                          Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G921_B_ISO.png")]
        public FunctionParameter<int> AxisB { get; set; }

        [FunctionParameter(Name = "ISOAnalyzerAxisForSwitchingAxisCName",
                          Description = "ISOAnalyzerFreeAxisForSwitchingDescription",
                          LineOrder = 6,
                          IsOptional = true,
                          Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G921_C_ISO.png")]
        public FunctionParameter<int> AxisC { get; set; }

        /// <summary>
        /// LineOrder 7 places the partner channel after the six axis parameters.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerAxisForSwitchingSynchronizedChannelName",
                          Description = "ISOAnalyzerAxisForSwitchingSynchronizedChannelDescription",
                          LineOrder = 7,
                          Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G921_Q_ISO.png")]
        public FunctionParameter<int> SynchronizedChannel { get; set; }

        /// <summary>
        /// Builds exactly one InterpreterResult. Validation problems are collected in its
        /// Exceptions list, so an invalid block still yields an action and still updates
        /// SwappedAxes.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            List<InterpreterResult> lInterpreterResults = new List<InterpreterResult>();
            InterpreterResult lInterpreterResult = new InterpreterResult();
            lInterpreterResults.Add(lInterpreterResult);
            lInterpreterResult.Function = this;
            // Positions are taken before and after. Nothing in this method moves an axis, so start
            // and end come from the same CurrentPositions source.
            lInterpreterResult.StartPositions = _InterpretationData.CurrentPositions;


            // Collects the names of the accepted axes in the fixed order X, Y, Z, A, B, C with no
            // separator. An axis that fails the check is left out, while the others are still
            // added.
            string lSwapping = "";
            if (AxisX.HasValue)
            {
                // The axis name is the language letter followed by the parameter's integer value.
                // For example, an X value of 2 gives the X letter followed by "2".
                var lPrompt = new { Prompt = "" }; lPrompt = new { Prompt = TMCISOLanguageBase.Instance.LetterX + ((int)AxisX) };
                // The name is searched in the axes of every channel, not only the current one.
                // With no channels, or no exact name match, the axis is reported as unknown.
                if (!_InterpretationData.Machine.Channels.Any(_Channel => _Channel.Value.Axis.Any(_Axis => _Axis.Value.Name == lPrompt.Prompt)))
                {
                    // The error is positioned at the start of the axis parameter so the editor can
                    // point at the faulty word.
                    List<InterpreterException> lExceptions = lInterpreterResult.Exceptions;
                    InterpreterException lException = new InterpreterException(TMCISOLanguageBase.Instance.NotKnowedAxis, null);
                    lException.SetPosition(AxisX.ParameterPositionStart);
                    lExceptions.Add(lException);
                }
                else
                    lSwapping = lSwapping + lPrompt.Prompt;
            }
            // Y, and below it Z, A, B and C, repeat the X steps with their own letter and
            // parameter position.
            if (AxisY.HasValue)
            {
                var lPrompt = new { Prompt = "" }; lPrompt = new { Prompt = TMCISOLanguageBase.Instance.LetterY + ((int)AxisY) };
                if (!_InterpretationData.Machine.Channels.Any(_Channel => _Channel.Value.Axis.Any(_Axis => _Axis.Value.Name == lPrompt.Prompt)))
                {
                    List<InterpreterException> lExceptions = lInterpreterResult.Exceptions;
                    InterpreterException lException = new InterpreterException(TMCISOLanguageBase.Instance.NotKnowedAxis, null);
                    lException.SetPosition(AxisY.ParameterPositionStart);
                    lExceptions.Add(lException);
                }
                else
                    lSwapping = lSwapping + lPrompt.Prompt;
            }
            if (AxisZ.HasValue)
            {
                var lPrompt = new { Prompt = "" }; lPrompt = new { Prompt = TMCISOLanguageBase.Instance.LetterZ + ((int)AxisZ) };
                if (!_InterpretationData.Machine.Channels.Any(_Channel => _Channel.Value.Axis.Any(_Axis => _Axis.Value.Name == lPrompt.Prompt)))
                {
                    List<InterpreterException> lExceptions = lInterpreterResult.Exceptions;
                    InterpreterException lException = new InterpreterException(TMCISOLanguageBase.Instance.NotKnowedAxis, null);
                    lException.SetPosition(AxisZ.ParameterPositionStart);
                    lExceptions.Add(lException);
                }
                else
                    lSwapping = lSwapping + lPrompt.Prompt;
            }
            if (AxisA.HasValue)
            {
                var lPrompt = new { Prompt = "" }; lPrompt = new { Prompt = TMCISOLanguageBase.Instance.LetterA + ((int)AxisA) };
                if (!_InterpretationData.Machine.Channels.Any(_Channel => _Channel.Value.Axis.Any(_Axis => _Axis.Value.Name == lPrompt.Prompt)))
                {
                    List<InterpreterException> lExceptions = lInterpreterResult.Exceptions;
                    InterpreterException lException = new InterpreterException(TMCISOLanguageBase.Instance.NotKnowedAxis, null);
                    lException.SetPosition(AxisA.ParameterPositionStart);
                    lExceptions.Add(lException);
                }
                else
                    lSwapping = lSwapping + lPrompt.Prompt;
            }
            if (AxisB.HasValue)
            {
                var lPrompt = new { Prompt = "" }; lPrompt = new { Prompt = TMCISOLanguageBase.Instance.LetterB + ((int)AxisB) };
                if (!_InterpretationData.Machine.Channels.Any(_Channel => _Channel.Value.Axis.Any(_Axis => _Axis.Value.Name == lPrompt.Prompt)))
                {
                    List<InterpreterException> lExceptions = lInterpreterResult.Exceptions;
                    InterpreterException lException = new InterpreterException(TMCISOLanguageBase.Instance.NotKnowedAxis, null);
                    lException.SetPosition(AxisB.ParameterPositionStart);
                    lExceptions.Add(lException);
                }
                else
                    lSwapping = lSwapping + lPrompt.Prompt;
            }
            if (AxisC.HasValue)
            {
                var lPrompt = new { Prompt = "" }; lPrompt = new { Prompt = TMCISOLanguageBase.Instance.LetterC + ((int)AxisC) };
                if (!_InterpretationData.Machine.Channels.Any(_Channel => _Channel.Value.Axis.Any(_Axis => _Axis.Value.Name == lPrompt.Prompt)))
                {
                    List<InterpreterException> lExceptions = lInterpreterResult.Exceptions;
                    InterpreterException lException = new InterpreterException(TMCISOLanguageBase.Instance.NotKnowedAxis, null);
                    lException.SetPosition(AxisC.ParameterPositionStart);
                    lExceptions.Add(lException);
                }
                else
                    lSwapping = lSwapping + lPrompt.Prompt;
            }
            // The two channel checks are independent, so one Q value can produce both errors.
            if (SynchronizedChannel.HasValue)
            {
                Int32 lChannelData = (Int32)SynchronizedChannel;
                // The partner channel must differ from the channel being interpreted. For example,
                // Q1 inside channel 1 is reported as not valid.
                if (lChannelData == _InterpretationData.ChannelNumber)
                {
                    List<InterpreterException> lExceptions = lInterpreterResult.Exceptions;
                    InterpreterException lException =  new InterpreterException(TMCISOLanguageBase.Instance.ChannelNotValid, null);
                    lException.SetPosition(SynchronizedChannel.ParameterPositionStart);
                    lExceptions.Add(lException);
                }
                // Channels is keyed by channel number, so a Q value with no matching key is
                // reported as a channel that does not exist.
                if (!_InterpretationData.Machine.Channels.ContainsKey(lChannelData))
                {
                    List<InterpreterException> lExceptions = lInterpreterResult.Exceptions;
                    InterpreterException lException = new InterpreterException(TMCISOLanguageBase.Instance.ChannelNotExisting, null);
                    lException.SetPosition(SynchronizedChannel.ParameterPositionStart);
                    lExceptions.Add(lException);
                }
            }
            else
            {
                // A missing Q has no parameter position, so the error is placed at the start of
                // the whole function.
                List<InterpreterException> lExceptions = lInterpreterResult.Exceptions;
                InterpreterException lException = new InterpreterException(TMCISOLanguageBase.Instance.ShouldBeDefined, null);
                lException.SetPosition(FunctionPositionStart);
                lExceptions.Add(lException);
            }

            
            // The action is built even when errors were recorded above, using whatever axis names
            // were accepted. The switch string may therefore be empty.
            AxisSwitchAction lAction = new AxisSwitchAction();
            lAction.PositionStart = TMCISOLanguageBase.Instance.G921;
            lAction.ActionFunction = this;
            // This field is given the number of the channel that runs the G921, not the Q value.
            lAction.ActionFunctionSynchronizationType = _InterpretationData.ChannelNumber;
            lAction.Switching = lSwapping;
            // Each action built here is marked StayBetweenChannels.
            lAction.TypeOfSwitch = AxisSwitchAction.EnumSwitchAction.StayBetweenChannels;
            AxisSwitchAction lSwitchingAction = lAction;
            // The result carries one ActionBlock whose action list holds only the switching
            // action.
            IList<ActionBlock> lBlocks = lInterpreterResult.ActionBlocks;
            ActionBlock lBlock = new ActionBlock();
            ActionBlock lActionBlock = lBlock;
            List<MachineAction> lTempBlock = new List<MachineAction>();
            lTempBlock.Add(lSwitchingAction);
            lActionBlock.BlockActions = lTempBlock;
            lBlocks.Add(lBlock);
            // Stores this action on the shared interpretation data, so code that runs later on the
            // same data sees the latest freed axes. Each G921 replaces the previous value.
            _InterpretationData.SwappedAxes = lSwitchingAction;
            // End positions are read after the action is recorded. This method does not change
            // CurrentPositions, so they match the start positions unless the assignment above does
            // so.
            lInterpreterResult.EndPositions = _InterpretationData.CurrentPositions;
            return lInterpreterResults;
        }
        /// <summary>
        /// Each parsed G921 code element gets a fresh instance, so parameter values from one
        /// occurrence do not carry over to the next.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            FreeAxisForSwitching lFunction = new FreeAxisForSwitching();
            // SetTokenData receives the code element for the new instance. The HasValue checks in
            // Interprete run on this instance's parameters.
            lFunction.SetTokenData(_FunctionCodeElement);
            return lFunction;
        }
        
        /// <summary>
        /// Reports the StayInBlock constraint to the interpreter for every instance of this
        /// function.
        /// </summary>
        public override EnumSynchronizationConstraint SynchronizationConstraint
        {
            get { return EnumSynchronizationConstraint.StayInBlock; }
        }

    }

}
