/*
 * Switches off the combined ChXZB axis. When the current channel is ChXZB and both axis lookups
 * succeed, it sets both the ChXZB and ChX channels to the positive axis direction and rebases each
 * of them. Every call, whether or not the rebasing happened, emits a SwitchOff AxisSwitchAction on
 * the reserved channel for the switched axis index. That action is added to the result and to the
 * interpretation data. Unlike the release function, this one takes no parameter and performs no
 * origin shift.
 */
namespace Singletons
{
    using System;
    using System.Collections.Generic;
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

    internal partial class SwitchingAxesFunction : SimpleFunction
    {
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            List<InterpreterResult> Ret = new List<InterpreterResult>();
            InterpreterResult Res = new InterpreterResult();
            Res.Add(this);
            Res.AddChannelsWithOpenExpressions(_InterpretationData.GSyntacticInformation.GetChannelsWithOpenExpressions());

            if (_InterpretationData.CurrentChannel == Resources.ChXZB)
            {
                InterpretationDataChannel LChannelSrc = _InterpretationData.GetChannel(Resources.ChXZB);
                InterpretationDataChannel LChannelDst = _InterpretationData.GetChannel(Resources.ChX);

                // Both lookups must succeed, the A axis in ChX and the Z axis in ChXZB; otherwise
                // the channels are left untouched.
                Tuple<int, Axis> LAxeSrc = LChannelDst.GetAxisByName(Resources.A_AXIS_NAME);

                if (LAxeSrc != null)
                {
                    Tuple<int, Axis> LAxeDst = LChannelSrc.GetAxisByName(Resources.Z_AXIS_NAME);

                    if (LAxeDst != null)
                    {
                        LChannelSrc.SetAxisDirection(EnumAxisDirection.Positive);
                        LChannelDst.SetAxisDirection(EnumAxisDirection.Positive);

                        // The indices cross over: ChXZB is rebased with the tuple integer from the
                        // ChX A lookup, and ChX with the one from the ChXZB Z lookup.
                        LChannelSrc.BaseAxes(LAxeSrc.Item1);
                        LChannelDst.BaseAxes(LAxeDst.Item1);
                    }
                }
            }

            AxisSwitchAction LAction = new AxisSwitchAction();
            LAction.SetName(Obnotec.ISIS.ISOAnalyzer.Utility.Constants.StrcSwitching);
            LAction.AddBlockInfo(this);
            // The action is tagged with the current channel reservation, whatever channel that is.
            LAction.AddChannel(_InterpretationData.GChannelReservation);
            LAction.AxisIndex = Resources.ChXZBAIndexAxis;
            LAction.SwitchAction = AxisSwitchAction.EnumSwitchAction.SwitchOff;

            ActionBlock LBlock = new ActionBlock();
            LBlock.Add(LAction);

            Res.ArrangedResult.Add(LBlock);

            // The action is also registered in the interpretation data so that subsequent
            // functions can observe the switch-off.
            _InterpretationData.AddAction(LAction);

            Res.MergePartialInterpretationData(_InterpretationData.GSyntacticInformation.GetChannelsWithOpenExpressions());
            Ret.Add(Res);

            return Ret;
        }

        /// <summary>
        /// A fresh instance is bound to each code element.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            SwitchingAxesFunction LRet = new SwitchingAxesFunction();
            LRet.SetCodeElement(_FunctionCodeElement);

            return LRet;
        }

        public override EnumSynchronizationConstraint SynchronizationConstraint
        {
            get
            {
                // Requires ChannelAll synchronization, which is stricter than the release
                // function's Both.
                return EnumSynchronizationConstraint.ChannelAll;
            }
        }
    }
}
