/*
 * Interprets an out-retract diameter drilling cycle on the current channel and produces one
 * InterpreterResult. Depending on the previous modal function, it either resets the channel's
 * DrillingParameter or reuses it. It then reads and checks the cycle words, moves to the start
 * position and runs a peck loop through getTransitionMovement and getLinearMovement, ending with
 * FinishDrilling. A missing end point, a zero step depth or a non-positive feedrate adds a
 * DivisionByZero exception and produces no drilling moves. Finally the cycle becomes the channel's
 * modal function, so the next drilling cycle keeps its DrillingParameter instead of resetting it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle
{
    public partial class DiameterDrillingOutRetractCycle : DiameterDrillingCycle
    {
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            var _InterpretationDataChannel = _InterpretationData.Channels.FirstOrDefault(_Channel => _Channel.Key == _InterpretationData.CurrentChannelNumber).Value;
            var InterpreterResults = new List<InterpreterResult>();
            // Every helper below receives this same result, and the returned list holds only this
            // one result.
            var _InterpreterResult = new InterpreterResult();
            InterpreterResults.Add(_InterpreterResult);
            _InterpreterResult.Function = this;
            _InterpreterResult.StartTime = _InterpretationData.CurrentTime;
            // A fresh DrillingParameter is stored only when the previous modal function is outside
            // the DiameterDrillingCycle family. Otherwise the existing instance stays in place.
            // This step must run before ReadParameters.
            if (!(_InterpretationDataChannel.ModalFunction is DiameterDrillingCycle))
            {
                if (!_InterpretationDataChannel.FunctionData.ContainsKey(typeof(DrillingParameter)))
                    _InterpretationDataChannel.FunctionData.Add(typeof(DrillingParameter), new DrillingParameter());
                else
                    _InterpretationDataChannel.FunctionData[typeof(DrillingParameter)] = new DrillingParameter();
            }
            ReadParameters(_InterpretationData, _InterpreterResult);

            var drillingParameter = _InterpretationDataChannel.GetFunctionData<DrillingParameter>();

            CheckParameters(_InterpretationData, _InterpreterResult);

            var _RadiusAxis = _InterpretationDataChannel.GetAxisInformation(EnumAxisDirection.Radius).Axis;
            // Count is 2 when the radius axis lies in the XY plane. It halves an absolute end
            // point and doubles every distance passed to the movement helpers.
            double Count = 1;
            if (_RadiusAxis.IsXYPlane)
                Count = 2;
            // The radius position is captured before MoveToStartPosition and handed to
            // FinishDrilling at the end.
            var _StartPosition = GetAxisPosition(_InterpretationData, EnumAxisDirection.Radius);

            MoveToStartPosition(_InterpretationData, drillingParameter, _InterpreterResult);

            // An EndPoint of double.MaxValue is treated as not set.
            if (drillingParameter.EndPoint < double.MaxValue)
            {
                if (Math.Abs(drillingParameter.StepDepth) > 0)
                {
                    // In inch mode the step is divided by 25.4, so a step of 5.08 becomes 0.2.
                    // Otherwise its absolute value is used as is.
                    double DrillingStepDistance = _InterpretationData.Settings.Units == EnumUnit.Inch ? Math.Abs(drillingParameter.StepDepth) / 25.4 : Math.Abs(drillingParameter.StepDepth);
                    if (drillingParameter.Feedrate > 0)
                    {
                        double BaseModalDistance = 0, BaseModalRadius = 1;
                        // The remaining depth c is read after the move to the start position. In
                        // incremental mode EndPoint is used directly. In absolute mode it is
                        // divided by Count and the current radius position is subtracted: EndPoint
                        // 20, Count 2 and position 4 give c = 6.
                        double c = drillingParameter.IsIncremental ? drillingParameter.EndPoint : drillingParameter.EndPoint / Count - GetAxisPosition(_InterpretationData, EnumAxisDirection.Radius);
                        int direction = Math.Sign(c);

                        // Each pass lengthens the linear move by one step. With |c| = 5 and step
                        // 2, the loop sends transitions of 1, 3 and 5 and linear moves of 3, 5 and
                        // 6, all times Count. The last step is clamped so that BaseModalDistance
                        // ends at exactly 5.
                        while (BaseModalDistance < Math.Abs(c))
                        {
                            getTransitionMovement(_InterpretationData, Count * BaseModalRadius, direction, _InterpreterResult);
                            double delta = DrillingStepDistance + BaseModalRadius;
                            if ((BaseModalDistance + DrillingStepDistance) > Math.Abs(c))
                            {
                                delta = Math.Abs(c) - BaseModalDistance + BaseModalRadius;
                                BaseModalDistance = Math.Abs(c);
                            }
                            else
                            {
                                BaseModalDistance += DrillingStepDistance;
                            }

                            getLinearMovement(_InterpretationData, drillingParameter, direction, delta * Count, _InterpreterResult);
                            BaseModalRadius = delta;
                        }
                        FinishDrilling(_InterpretationData, drillingParameter, _InterpreterResult, direction, _StartPosition, Count);
                    }
                    else
                    {
                        List<InterpreterException> _InterpretationResult = _InterpreterResult.Exceptions;
                        InterpreterException _DivisionByZeroException = ExceptionsHelper.GetInterpretationDataException(Obnotec.TISIS.ISOAnalyzer.Data.Properties.Resources.DivisionByZero, null);
                        _DivisionByZeroException.SetConflictingCodeElement(ExceptionsHelper.GetConflictingCodeElement(this));
                        _InterpretationResult.Add(_DivisionByZeroException);
                    }
                }
                else
                {
                    List<InterpreterException> _InterpretationResult = _InterpreterResult.Exceptions;
                    InterpreterException _DivisionByZeroException = ExceptionsHelper.GetInterpretationDataException(Obnotec.TISIS.ISOAnalyzer.Data.Properties.Resources.DivisionByZero, null);
                    _DivisionByZeroException.SetConflictingCodeElement(ExceptionsHelper.GetConflictingCodeElement(this));
                    _InterpretationResult.Add(_DivisionByZeroException);
                }
            }
            else
            {
                List<InterpreterException> _InterpretationResult = _InterpreterResult.Exceptions;
                InterpreterException _DivisionByZeroException = ExceptionsHelper.GetInterpretationDataException(Obnotec.TISIS.ISOAnalyzer.Data.Properties.Resources.DivisionByZero, null);
                _DivisionByZeroException.SetConflictingCodeElement(ExceptionsHelper.GetConflictingCodeElement(this));
                _InterpretationResult.Add(_DivisionByZeroException);
            }

            // The cycle becomes modal, so a following DiameterDrillingCycle call skips the
            // parameter reset.
            _InterpretationDataChannel.ModalFunction = this;
            // EndTime is read only after all the movement helpers have been called.
            _InterpreterResult.EndTime = _InterpretationData.CurrentTime;
            return InterpreterResults;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var function = new DiameterDrillingOutRetractCycle();

            // The new instance is bound to the given code element before it is returned.
            function.SetToNullMachineCode(_FunctionCodeElement);
            return function;
        }
    }
}
