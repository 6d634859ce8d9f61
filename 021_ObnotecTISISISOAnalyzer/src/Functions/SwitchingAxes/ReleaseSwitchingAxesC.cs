/*
 * Handles the C-axis release command for a pair of channels. When the current channel's switching
 * state is 3 and both it and its partner channel report a C axis, slot 1 is set to Free in each
 * channel and each channel is handed the other's C axis through SetAlarm. Whether or not that
 * happens, one Release AxisSwitchAction is always built, placed in a single action block of the
 * result and registered with the interpretation data. The result is then stored as the channel's
 * last interpretation.
 */
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.SwitchingAxes
{
    /// <summary>
    /// Releases the axes switched with the current one
    ///  AR = 3
    ///  Channel 1 C Axis <--------- Channel 2 C Axis
    /// </summary>
    public class ReleaseSwitchingAxesC : SimpleFunction
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ReleaseSwitchingAxesC()
        {
        }

        /// <summary>
        /// Interpretation Method
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            #region Variables and Parameters

            List<InterpreterResult> lInterpreterResults = new List<InterpreterResult>();

            // The result holds this function and the tokens of the current block; the action below
            // reuses these same tokens instead of reading them again.
            InterpreterResult lResult = new InterpreterResult();
            lResult.Code = this;
            lResult.Tokens = base.GetTokens(_InterpretationData);

            AxisSwitchAction lOperation;

            #endregion

            // Only release the axes if the switching status is AR = 3
            if (_InterpretationData.CurrentChannelData.SwitchState == 3)
            {
                #region Release the axes switching

                InterpretationDataChannel lChannel1 = _InterpretationData.CurrentChannelData;
                // The partner channel is reached through the current channel's intra-channel
                // information, so channel 1 here always means the channel that is currently being
                // interpreted.
                InterpretationDataChannel lChannel2 = _InterpretationData.CurrentChannelData.IntraChannelInformation.SecondChannel;

                Tuple<int, Axis> lChannel2CAxisData = lChannel2.Axes.GetTupleFromAxisCharacter('C');
                // Both lookups must succeed; if either channel lacks a C axis, no axis state
                // changes, but the Release action below is still emitted.
                if (lChannel2CAxisData != null)
                {
                    Tuple<int, Axis> lChannel1CAxisData = lChannel1.Axes.GetTupleFromAxisCharacter('C');
                    if (lChannel1CAxisData != null)
                    {
                        // The fixed slot 1 is used in both channels, whatever index the found
                        // tuples carry, and both directions are freed before any axis is handed
                        // over.
                        lChannel1.Axes.SetDirection(1, EnumAxisDirection.Free);
                        lChannel2.Axes.SetDirection(1, EnumAxisDirection.Free);

                        // The exchange is crosswise: channel 2 gets channel 1's C axis and channel
                        // 1 gets channel 2's, both taken from tuples read before either call.
                        lChannel2.Axes.SetAlarm(1, lChannel1CAxisData.Item2);
                        lChannel1.Axes.SetAlarm(1, lChannel2CAxisData.Item2);
                    }
                }

                #endregion
            }

            #region Create Operation and / or Messages

            // This is built outside the state check, so a Release action is reported even when the
            // state is not 3 or a C axis is missing.
            lOperation = new AxisSwitchAction();
            lOperation.Set(lResult.Tokens);
            lOperation.SourceCode = this;
            lOperation.SourceCodeBlock = this.GetSourceCodeBlock(_InterpretationData);
            lOperation.Channel = _InterpretationData.Channel;
            lOperation.SwitchAction = AxisSwitchAction.EnumSwitchAction.Release;

            // One new block holding only this action is appended to the result's own list;
            // lActionBlockReturned is the same object as lActionBlock.
            IList<ActionBlock> lActionBlocks = lResult.Operations;
            ActionBlock lActionBlock = new ActionBlock();
            ActionBlock lActionBlockReturned = lActionBlock;
            List<MachineAction> lMachineActions = new List<MachineAction>();
            lMachineActions.Add(lOperation);
            lActionBlock.Operations = lMachineActions;
            lActionBlocks.Add(lActionBlockReturned);

            // Write the action on the queue of operations
            _InterpretationData.RegisterOperation(lOperation);

            #endregion

            // The returned sequence always contains just this one result.
            _InterpretationData.CurrentChannelData.LastInterpretationData = lResult;
            lInterpreterResults.Add(lResult);

            return lInterpreterResults;
        }

        /// <summary>
        /// Creates an instance of the code
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // Each call returns a new object bound to the given code element and leaves the
            // instance it is called on unchanged.
            ReleaseSwitchingAxesC lFunction = new ReleaseSwitchingAxesC();
            lFunction.FunctionCodeElement = _FunctionCodeElement;

            return lFunction;
        }

        public override EnumSynchronizationConstraint SynchronizationConstraint
        {
            get
            {
                //The function is synchronized with the other channel
                //It has to be interpreted by both channels synchronized
                //because the channel partner axes and switching state are updated
                return EnumSynchronizationConstraint.Both;
            }
        }
    }
}
