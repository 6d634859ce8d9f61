using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;


namespace Singletons
{

    /// <summary>
    /// Switches the axis of the current channel with the axis of the second channel
    ///  Channel 1 X Axis <--------> Channel 2 X Axis
    /// </summary>
    class EngageSwitchingAxesC : SimpleFunction
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public EngageSwitchingAxesC()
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
            lResult.Tokens = base.GetTokens(_InterpretationData);

            AxisSwitchAction lOperation;

            #endregion

            // Only switch the axes for the expected switching status
            if (_InterpretationData.CurrentChannelData.SwitchState == 3)
            {
                #region Axes switching

                // Channel 1 is always the channel being interpreted and channel 2 is its partner,
                // so the same code serves both channels when each interprets this function.
                InterpretationDataChannel lChannel1 = _InterpretationData.CurrentChannelData;
                InterpretationDataChannel lChannel2 = _InterpretationData.CurrentChannelData.IntraChannelInformation.SecondChannel;

                // Both lookups must succeed before any state changes. If either channel has no X
                // axis, neither channel is modified, but the action below is still created.
                Tuple<int, Axis> lChannel1XAxisData = lChannel1.Axes.GetTupleFromAxisCharacter('X');
                if (lChannel1XAxisData != null)
                {
                    Tuple<int, Axis> lChannel2XAxisData = lChannel2.Axes.GetTupleFromAxisCharacter('X');
                    if (lChannel2XAxisData != null)
                    {
                        // Index 1 is the slot this function uses for the X axis. Both channels are
                        // set to Free before the partner axes are assigned, and both sides must
                        // change together.
                        lChannel1.Axes.SetDirection(1, EnumAxisDirection.Free);
                        lChannel2.Axes.SetDirection(1, EnumAxisDirection.Free);

                        // Each channel receives the partner's axis object, not its own. With X
                        // found in both channels, channel 1 slot 1 gets channel 2's X, and channel
                        // 2 slot 1 gets channel 1's X.
                        lChannel1.Axes.SetAlarm(1, lChannel2XAxisData.Item2);
                        lChannel2.Axes.SetAlarm(1, lChannel1XAxisData.Item2);
                    }
                }

                #endregion
            }

            #region Create Operation and / or Messages

            // The action is created even when the switching state does not match or an axis is
            // missing. Every call therefore queues exactly one action for the current channel.
            lOperation = new AxisSwitchAction();
            lOperation.Set(lResult.Tokens);
            lOperation.SourceCode = this;
            lOperation.SourceCodeBlock = this.GetSourceCodeBlock(_InterpretationData);
            lOperation.Channel = _InterpretationData.Channel;
            lOperation.SwitchAction = AxisSwitchAction.EnumSwitchAction.Get;

            // The action goes into the result's own action block and is also registered on the
            // interpretation queue, so it is reachable from both.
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

            // Stored after the operation is registered, so the channel's last result already
            // carries its action block.
            _InterpretationData.CurrentChannelData.LastInterpretationData = lResult;
            lInterpreterResults.Add(lResult);

            return lInterpreterResults;
        }

        /// <summary>
        /// Creates an instance of the code
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // Each code element gets a new instance, so the FunctionCodeElement of one occurrence
            // is never shared with another.
            EngageSwitchingAxesC lFunction = new EngageSwitchingAxesC();
            lFunction.FunctionCodeElement = _FunctionCodeElement;

            return lFunction;
        }

        public override EnumSynchronizationConstraint SynchronizationConstraint
        {
            get
            {
                //The function is not synchronized with the other channel
                //As this actions always happen in the same channel no synchronization
                //should be needed, It has to be interpreted by both channels synchronized
                //as they are now because the channel partner switching state needs to be updated
                return EnumSynchronizationConstraint.None;
            }
        }
    }
}
