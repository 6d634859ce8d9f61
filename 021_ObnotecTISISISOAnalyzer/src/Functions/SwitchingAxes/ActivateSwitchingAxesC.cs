/*
 * Interprets an axis-switching function for a machine with two channel slots. When the machine's
 * channel count matches a value from embedded data, it looks up one named axis on the first
 * channel and another on the second. If both axes are present, it records a switch on each channel
 * and adds each channel's partner axis to the other's used axes. In every case it returns one
 * result: one action block holding a single AxisSwitchAction of kind Get, registered with the
 * general interpretation data.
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
    public class ActivateSwitchingAxesC : SimpleFunction
    {
        #region Constructor

        public ActivateSwitchingAxesC()
        {
        }

        #endregion Constructor

        #region Overridden

        /// <summary>
        /// The list always holds exactly one result. A failed channel or axis check only skips the
        /// channel bookkeeping, not the returned action.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            List<InterpreterResult> lresInterpretation = new List<InterpreterResult>();

            InterpreterResult resInterpretation = new InterpreterResult();
            resInterpretation.Result = this;
            // Taken before the channel updates below and paired with EndLocation taken after them,
            // so the result brackets all state changes.
            resInterpretation.StartLocation = Location.Copy(_InterpretationData);

            // With any other channel count, neither channel is touched.
            if (_InterpretationData.Machine.ChannelCount == EmbeddedDataReader.ReadInt32(115432))
            {
                InterpretationDataChannel oInterpretationDataChannel = _InterpretationData.GetChannel(EmbeddedDataReader.ReadInt32(115436));
                InterpretationDataChannel oInterpretationDataChannelC = _InterpretationData.GetChannel(EmbeddedDataReader.ReadInt32(115440));
                Tuple<int, Axis> ptAxis = oInterpretationDataChannel.GetAxisPresence(StringResources.ReadString(23677));
                // Both axes must be found before either channel is changed, so a partial swap is
                // never recorded.
                if (ptAxis != null)
                {
                    Tuple<int, Axis> ptAxisAuxiliary = oInterpretationDataChannelC.GetAxisPresence(StringResources.ReadString(23682));
                    if (ptAxisAuxiliary != null)
                    {
                        // Each channel gets one switch entry and then records the other channel's
                        // axis as used, a crosswise registration.
                        oInterpretationDataChannel.AddAxisSwitch(EnumAxisDirection.NoDirection);
                        oInterpretationDataChannelC.AddAxisSwitch(EnumAxisDirection.NoDirection);
                        oInterpretationDataChannel.AddAxesUsed(ptAxisAuxiliary.Item2);
                        oInterpretationDataChannelC.AddAxesUsed(ptAxis.Item2);
                    }
                }
            }

            // Built unconditionally, even when the channel check or axis lookups failed.
            AxisSwitchAction resYAxisAction = new AxisSwitchAction();
            resYAxisAction.LineNumber = EmbeddedDataReader.ReadDouble(115452);
            resYAxisAction.Function = this;
            resYAxisAction.Variables = _InterpretationData.Variables;
            resYAxisAction.SwitchAxes = StringResources.ReadString(23687);
            resYAxisAction.SwitchAction = AxisSwitchAction.EnumSwitchAction.Get;

            IList<ActionBlock> loActionBlocks = resInterpretation.ActionBlocks;
            ActionBlock resActionBlock = new ActionBlock();
            ActionBlock rActionBlockComplete = resActionBlock;
            List<MachineAction> rlMachineActions = new List<MachineAction>();
            rlMachineActions.Add(resYAxisAction);
            rActionBlockComplete.MachineActions = rlMachineActions;
            loActionBlocks.Add(resActionBlock);

            // This registers the action at the general level, separately from the per-channel
            // updates above.
            _InterpretationData.AddAxesUsed(resYAxisAction);

            resInterpretation.EndLocation = Location.Copy(_InterpretationData);

            lresInterpretation.Add(resInterpretation);

            return lresInterpretation;
        }

        /// <summary>
        /// Each call yields a new instance tied to the given code element, so per-call state is not
        /// shared across occurrences.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            ActivateSwitchingAxesC resInstance = new ActivateSwitchingAxesC();

            resInstance.IsoElement = _FunctionCodeElement;

            return resInstance;

        }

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
