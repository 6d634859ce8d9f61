/*
 * Interprets a function that swaps an X/Y axis pair between two channels. When the machine's
 * channel count matches a value from embedded data, it requires two named axes on the first
 * channel and two on the second. If all four are present, each channel gets two switch entries,
 * one per axis, and marks both of the other channel's axes as used. Whatever the outcome of those
 * checks, the method returns one result holding a single action block with one AxisSwitchAction of
 * kind Get, also registered with the general interpretation data. CreateInstance binds a fresh
 * instance to a code element.
 */
using System;
using System.Collections.Generic;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.SwitchingAxes
{
    public class ActivateSwitchingAxesXY : SimpleFunction
    {
        #region Constructor

        public ActivateSwitchingAxesXY()
        {
        }

        #endregion Constructor

        #region Overridden

        /// <summary>
        /// Returns a one-element list. Channel bookkeeping happens only if the channel count
        /// matches and all four axis lookups succeed; otherwise only the action is produced.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            List<InterpreterResult> lresInterpretation = new List<InterpreterResult>();
            InterpreterResult resInterpretation = new InterpreterResult();
            resInterpretation.Result = this;
            // Captured before any channel update and matched with EndLocation after them.
            resInterpretation.StartLocation = Location.Copy(_InterpretationData);

            if (_InterpretationData.Machine.ChannelCount == EmbeddedDataReader.ReadInt32(115504))
            {
                InterpretationDataChannel oInterpretationDataChannel = _InterpretationData.GetChannel(EmbeddedDataReader.ReadInt32(115508));
                InterpretationDataChannel oInterpretationDataChannelC = _InterpretationData.GetChannel(EmbeddedDataReader.ReadInt32(115512));
                Tuple<int, Axis> ptAxisX = oInterpretationDataChannel.GetAxisPresence(StringResources.ReadString(23696));
                Tuple<int, Axis> ptAxisY = oInterpretationDataChannel.GetAxisPresence(StringResources.ReadString(23715));
                // Both axes of the first channel must be present before the second channel is even
                // queried.
                if (ptAxisX != null && ptAxisY != null)
                {
                    Tuple<int, Axis> ptAxisXC = oInterpretationDataChannelC.GetAxisPresence(StringResources.ReadString(23701));
                    Tuple<int, Axis> ptAxisYC = oInterpretationDataChannelC.GetAxisPresence(StringResources.ReadString(23720));
                    // All four axes are checked before any change, so the swap is recorded for
                    // both channels or for neither.
                    if (ptAxisXC != null && ptAxisYC != null)
                    {
                        // Two entries per channel, one for each axis of the pair. This keeps the
                        // switch count equal to the number of axes cross-registered below.
                        oInterpretationDataChannel.AddAxisSwitch(EnumAxisDirection.NoDirection);
                        oInterpretationDataChannel.AddAxisSwitch(EnumAxisDirection.NoDirection);
                        oInterpretationDataChannelC.AddAxisSwitch(EnumAxisDirection.NoDirection);
                        oInterpretationDataChannelC.AddAxisSwitch(EnumAxisDirection.NoDirection);
                        // Crosswise: the first channel marks the second channel's X and Y as used,
                        // and vice versa.
                        oInterpretationDataChannel.AddAxesUsed(ptAxisXC.Item2);
                        oInterpretationDataChannel.AddAxesUsed(ptAxisYC.Item2);
                        oInterpretationDataChannelC.AddAxesUsed(ptAxisX.Item2);
                        oInterpretationDataChannelC.AddAxesUsed(ptAxisY.Item2);

                    }
                }
            }

            // Created regardless of the checks above.
            AxisSwitchAction resYAxisAction = new AxisSwitchAction();
            resYAxisAction.LineNumber = EmbeddedDataReader.ReadDouble(115532);
            resYAxisAction.Function = this;
            resYAxisAction.Variables = _InterpretationData.Variables;
            resYAxisAction.SwitchAxes = StringResources.ReadString(23725);
            resYAxisAction.SwitchAction = AxisSwitchAction.EnumSwitchAction.Get;

            IList<ActionBlock> loActionBlocks = resInterpretation.ActionBlocks;
            ActionBlock resActionBlock = new ActionBlock();
            ActionBlock rActionBlockComplete = resActionBlock;
            List<MachineAction> rlMachineActions = new List<MachineAction>();
            rlMachineActions.Add(resYAxisAction);
            rActionBlockComplete.MachineActions = rlMachineActions;
            loActionBlocks.Add(resActionBlock);

            // Registers the action at the general level in addition to any per-channel updates.
            _InterpretationData.AddAxesUsed(resYAxisAction);

            resInterpretation.EndLocation = Location.Copy(_InterpretationData);

            lresInterpretation.Add(resInterpretation);

            return lresInterpretation;

        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            ActivateSwitchingAxesXY resInstance = new ActivateSwitchingAxesXY();

            resInstance.IsoElement = _FunctionCodeElement;

            return resInstance;
        }

        /// <summary>
        /// Both, as in the single-axis variant.
        /// </summary>
        public override EnumSynchronizationConstraint SynchronizationConstraint
        {
            get
            {
                return EnumSynchronizationConstraint.Both;
            }
        }

        #endregion Overridden        
    }
}
