/*
 * Handles releasing the switched Z axis of the combined ChXZB channel. The function reads an
 * optional channel parameter and reports an interpreter error when it is not ChXZB. When the
 * current channel is ChXZB and both lookups succeed (the A axis in ChX and the Z axis in ChXZB),
 * it runs AddShifting. AddShifting rebases both channels, swaps the negative and positive
 * workspace registers of the switched axis, and appends the action blocks of a G54 origin shift
 * interpreted under a temporary ChX reservation. Every call then emits a Release AxisSwitchAction
 * and returns exactly one InterpreterResult.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.SwitchingAxes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
    using Resources = Obnotec.TISIS.ISOAnalyzer.Functions.Resources.Resources;

    public partial class ReleaseSwitchingAxesZ : SimpleFunction
    {
        /// <summary>
        /// Set from whether the resource interpolating-mode flag is nonzero. When it is true,
        /// AddShifting runs only if the channel reservation is ChXZB; when it is false, AddShifting
        /// runs with no reservation check.
        /// </summary>
        private bool m_Interpolating;
        private FunctionParameter<int> m_ChannelNumber;

        public ReleaseSwitchingAxesZ()
        {
            this.ChannelNumber = new FunctionParameter<int>(Resources.ChannelParameterDefaultValue);

            this.m_Interpolating = Resources.ReleaseSwitchingAxisZInterpolatingMode != 0;
        }

        /// <summary>
        /// Binds this property to the named function parameter; Interprete checks it only when
        /// FunctionParameterExists reports it.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerSwitchingZAxesChannelParameter")]
        public FunctionParameter<int> ChannelNumber
        {
            get { return this.m_ChannelNumber; }
            set { this.m_ChannelNumber = value; }
        }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            List<InterpreterResult> Ret = new List<InterpreterResult>();
            InterpreterResult Res = new InterpreterResult();
            Res.Add(this);
            Res.AddChannelsWithOpenExpressions(_InterpretationData.GSyntacticInformation.GetChannelsWithOpenExpressions());
            
            // An invalid channel value does not throw. The error is stored in Res.Exceptions and
            // interpretation continues, so the release action below is still emitted.
            if (this.FunctionParameterExists(this.ChannelNumber))
            {
                int IndexParameter = this.GetFunctionParameterValue<int>(this.ChannelNumber, _InterpretationData, Res);

                // A valid parameter re-reads the interpolating flag from resources, so the
                // instance field always matches the resource setting before the branch below.
                if (IndexParameter == Resources.ChXZB)
                {
                    this.m_Interpolating = Resources.ReleaseSwitchingAxisZInterpolatingMode != 0;
                }
                else
                {
                    List<object> LObj = new List<object>();
                    // The error arguments pair the parameter's default-value resource with the
                    // value actually supplied, for example the resource paired with 2 when channel
                    // 2 was given.
                    LObj.Add(new Tuple<string, object>(Resources.ChannelParameterDefaultValue, IndexParameter));
                    IEnumerable<object> LObj2 = LObj;

                    List<InterpreterException> LEx = Res.Exceptions;
                    InterpreterException Ex = new InterpreterException(Resources.PLCSwitchingAxisZChannelError, LObj2);
                    Ex.AddError(this);
                    LEx.Add(Ex);
                }
            }

            if (_InterpretationData.CurrentChannel == Resources.ChXZB)
            {
                InterpretationDataChannel LChannelSrc = _InterpretationData.GetChannel(Resources.ChXZB);
                InterpretationDataChannel LChannelDst = _InterpretationData.GetChannel(Resources.ChX);

                // The A axis is looked up in the ChX channel and the Z axis in the ChXZB channel;
                // either lookup returning null skips the shift entirely.
                Tuple<int, Axis> LAxeSrc = LChannelDst.GetAxisByName(Resources.A_AXIS_NAME);

                if (LAxeSrc != null)
                {
                    Tuple<int, Axis> LAxeDst = LChannelSrc.GetAxisByName(Resources.Z_AXIS_NAME);

                    if (LAxeDst != null)
                    {
                        // Both branches make the same call, so together they reduce to: shift
                        // unless interpolating while the reservation differs from ChXZB.
                        if (this.m_Interpolating && 
                            _InterpretationData.GChannelReservation == Resources.ChXZB)
                        {
                            AddShifting(
                                _InterpretationData,
                                LChannelDst,
                                LChannelSrc,
                                LAxeDst,
                                LAxeSrc,
                                Res);
                        }
                        else if (!this.m_Interpolating)
                        {
                            AddShifting(
                                _InterpretationData,
                                LChannelDst,
                                LChannelSrc,
                                LAxeDst,
                                LAxeSrc,
                                Res);
                        }
                    }
                }
            }

            AxisSwitchAction LAction = new AxisSwitchAction();
            LAction.SetName(Obnotec.ISIS.ISOAnalyzer.Utility.Constants.StrcSwitching);
            LAction.AddBlockInfo(this);
            // AddShifting restores the reservation it changes, so the action is tagged with the
            // reservation that was in effect on entry.
            LAction.AddChannel(_InterpretationData.GChannelReservation);
            LAction.AxisIndex = Resources.ChXZBAIndexAxis;
            LAction.SwitchAction = AxisSwitchAction.EnumSwitchAction.Release;

            ActionBlock LBlock = new ActionBlock();
            LBlock.Add(LAction);

            Res.ArrangedResult.Add(LBlock);

            // The action is registered in the interpretation data as well as returned in the
            // block, so later functions can see it.
            _InterpretationData.AddAction(LAction);

            // Open expressions are merged again after processing, because the nested G54
            // interpretation may have changed them.
            Res.MergePartialInterpretationData(_InterpretationData.GSyntacticInformation.GetChannelsWithOpenExpressions());
            Ret.Add(Res);

            return Ret;
        }

        /// <summary>
        /// Callers pass the ChX channel as _ChannelSrc and the ChXZB channel as _ChannelDst.
        /// _AxeDst is the ChXZB Z lookup and _AxeSrc is the ChX A lookup.
        /// </summary>
        private void AddShifting(
            InterpretationDataGeneral _InterpretationData,
            InterpretationDataChannel _ChannelSrc,
            InterpretationDataChannel _ChannelDst,
            Tuple<int, Axis> _AxeDst,
            Tuple<int, Axis> _AxeSrc,
            InterpreterResult _Res)
        {
            _ChannelSrc.SetAxisDirection(EnumAxisDirection.Positive);
            _ChannelDst.SetAxisDirection(EnumAxisDirection.Positive);

            // Each channel is rebased using the integer part of its axis lookup tuple.
            _ChannelSrc.BaseAxes(_AxeDst.Item1);
            _ChannelDst.BaseAxes(_AxeSrc.Item1);

            AxisRegister LZ0 = _InterpretationData.GetAxisInWorkSpace(
                Resources.ChXZBAIndexAxis,
                EnumAxisDirection.Negative);

            AxisRegister LZ0query = _InterpretationData.GetAxisInWorkSpace(
                Resources.ChXZBAIndexAxis,
                EnumAxisDirection.Positive);

            // Exchanges the two registers of the switched axis: if the negative one held 10 and
            // the positive one held 3, afterwards the negative one holds 3 and the positive one
            // holds 10.
            var LZ0Reg = LZ0.Value;
            LZ0.SetValue(LZ0query.Value);
            LZ0query.SetValue(LZ0Reg);

            // The G54 shift is interpreted with the reservation forced to ChX. The original value
            // is restored afterwards so the caller's state is unchanged.
            int ReservationOriginalValue = _InterpretationData.GChannelReservation;
            _InterpretationData.GChannelReservation = Resources.ChX;
            OriginShiftingG54 LShift = new OriginShiftingG54();
            LShift.AddBlockInfo(this);

            // Only the arranged action blocks of the nested results are copied into _Res. Their
            // other contents are not merged.
            foreach (var LActionBlock in LShift.Interprete(_InterpretationData).SelectMany(
                (x) => x.ArrangedResult))
            {
                _Res.ArrangedResult.Add(LActionBlock);
            }

            _InterpretationData.GChannelReservation = ReservationOriginalValue;
        }

        /// <summary>
        /// A new instance is created for each code element, so the parameter and the interpolating
        /// flag are per call site.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            ReleaseSwitchingAxesZ LRet = new ReleaseSwitchingAxesZ();
            LRet.SetCodeElement(_FunctionCodeElement);

            return LRet;
        }

        public override EnumSynchronizationConstraint SynchronizationConstraint
        {
            get
            {
                // Both branches return Both, so the constraint does not depend on the
                // interpolating mode.
                return this.m_Interpolating ? EnumSynchronizationConstraint.Both : EnumSynchronizationConstraint.Both;
            }
        }
    }
}
