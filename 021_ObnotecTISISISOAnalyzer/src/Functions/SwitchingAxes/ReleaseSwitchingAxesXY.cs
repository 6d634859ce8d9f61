/*
 * Handles the X/Y release command for a pair of channels. When the current channel's switching
 * state is 3 and both channels report an X and a Y axis, slots 1 and 2 are set to Free in each
 * channel and each channel is handed the other's X and Y axes through SetAlarm. Whether or not
 * that happens, one Release AxisSwitchAction is always built, placed in a single action block of
 * the result and registered with the interpretation data. The result is then stored as the
 * channel's last interpretation.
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
    ///  Channel 1 X Axis <--------- Channel 2 X Axis
    ///  Channel 1 Y Axis <--------- Channel 2 Y Axis
    /// </summary>
    public class ReleaseSwitchingAxesXY : SimpleFunction
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ReleaseSwitchingAxesXY()
        {
        }

        /// <summary>
        /// Interpretation Method
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            #region Variables and Parameters

            List<InterpreterResult> lInterpreterResults = new List<InterpreterResult>();

            InterpreterResult lResult = new InterpreterResult();
            lResult.Code = this;
            // The same token set later initializes the action, so the result and the action
            // describe the same source block.
            lResult.Tokens = base.GetTokens(_InterpretationData);

            AxisSwitchAction lOperation;

            #endregion

            // Only release the axes if the switching status is AR = 3
            if (_InterpretationData.CurrentChannelData.SwitchState == 3)
            {
                #region Release the axes switching

                InterpretationDataChannel lChannel1 = _InterpretationData.CurrentChannelData;
                // The partner channel comes from the current channel's intra-channel information;
                // channel 1 is always the channel now being interpreted.
                InterpretationDataChannel lChannel2 = _InterpretationData.CurrentChannelData.IntraChannelInformation.SecondChannel;

                Tuple<int, Axis> lChannel2XAxisData = lChannel2.Axes.GetTupleFromAxisCharacter('X');
                Tuple<int, Axis> lChannel2YAxisData = lChannel2.Axes.GetTupleFromAxisCharacter('Y');

                // All four lookups must succeed. For example, if channel 2 has X but no Y, nothing
                // is changed in either channel, yet the Release action below is still produced.
                if ((lChannel2XAxisData != null) && (lChannel2YAxisData != null))
                {
                    Tuple<int, Axis> lChannel1XAxisData = lChannel1.Axes.GetTupleFromAxisCharacter('X');
                    Tuple<int, Axis> lChannel1YAxisData = lChannel1.Axes.GetTupleFromAxisCharacter('Y');

                    if ((lChannel1XAxisData != null) && (lChannel1YAxisData != null))
                    {
                        // The fixed slots are used: 1 for X and 2 for Y in both channels, whatever
                        // indices the found tuples carry. All four directions are freed before any
                        // axis is handed over.
                        lChannel1.Axes.SetDirection(1, EnumAxisDirection.Free);
                        lChannel1.Axes.SetDirection(2, EnumAxisDirection.Free);
                        lChannel2.Axes.SetDirection(1, EnumAxisDirection.Free);
                        lChannel2.Axes.SetDirection(2, EnumAxisDirection.Free);

                        // The hand-over is crosswise: channel 1 slot 1 gets channel 2's X and slot
                        // 2 gets its Y, then channel 2 gets channel 1's X and Y. All four axes
                        // were read into tuples before these calls, so the order of the calls does
                        // not change what each channel receives.
                        lChannel1.Axes.SetAlarm(1, lChannel2XAxisData.Item2);
                        lChannel1.Axes.SetAlarm(2, lChannel2YAxisData.Item2);
                        lChannel2.Axes.SetAlarm(1, lChannel1XAxisData.Item2);
                        lChannel2.Axes.SetAlarm(2, lChannel1YAxisData.Item2);
                    }
                }

                #endregion
            }

            #region Create Operation and / or Messages

            // This is built outside the state check, so a Release action is reported even when the
            // state is not 3 or an axis is missing.
            lOperation = new AxisSwitchAction();
            lOperation.Set(lResult.Tokens);
            lOperation.SourceCode = this;
            lOperation.SourceCodeBlock = this.GetSourceCodeBlock(_InterpretationData);
            lOperation.Channel = _InterpretationData.Channel;
            lOperation.SwitchAction = AxisSwitchAction.EnumSwitchAction.Release;

            // The result's own block list gets one new block holding only this action;
            // lActionBlockReturned and lActionBlock are the same object.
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

            // Recorded as the channel's last result; the returned sequence always holds exactly
            // this one result.
            _InterpretationData.CurrentChannelData.LastInterpretationData = lResult;
            lInterpreterResults.Add(lResult);

            return lInterpreterResults;
        }

        /// <summary>
        /// Creates an instance of the code
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // Each call returns a fresh object tied to the given code element; the instance it is
            // called on is not changed.
            ReleaseSwitchingAxesXY lFunction = new ReleaseSwitchingAxesXY();
            lFunction.FunctionCodeElement = _FunctionCodeElement;

            return lFunction;
        }

        public override EnumSynchronizationConstraint SynchronizationConstraint
        {
            // Unlike the engage function, whose constraint is None, this reports Both.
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
