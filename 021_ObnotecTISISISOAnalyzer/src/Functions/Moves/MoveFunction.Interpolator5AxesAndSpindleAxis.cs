namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
    using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Mode.SpindleAxisActivation;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

    /// <summary>
    ///     The move function.
    /// </summary>
    public abstract partial class MoveFunction : MoveFunctionBase
    {
        /// <summary>
        ///     Configure interpolator with axes (that applies to Rapid and Interpolated move)
        /// </summary>
        /// <param name="_InterpreterData">
        ///     The interpreter data.
        /// </param>
        /// <param name="_Result">The result.</param>
        /// <param name="_Movement">Movement to configure interpolator</param>
        /// <returns>Retorna falso si contiene algún eje traslacional, cierto si no.</returns>
        protected internal bool Interpolator5Axes(InterpretationDataGeneral _InterpreterData, InterpreterResult _Result, Movement _Movement)
        {
            /************** KEEP THIS METHOD BEFORE ANY ASSING TO Movement.Interpolator.InterpolatorType **************/
            // This condition must be before any assing to Movement.Interpolator.InterpolatorType
            // Because if there are translational or not is necessary to take this type first.
            var bRequiresTdiOrPto = false;

            // *** Interpolator has to be PTO or TDI in 999/1 and 3 Axes if there is a rotational axis (O755)
            // Being in one-shot and in 999.1, the interpolator has to be PTO or TDI always. But come some special cases are exceptions
            // To not use TDI and PTO if it is 999.1 -> Movements in one-shot with one axis or Rapid movements with 2 Axes
            var _InterpreterMode = _InterpreterData.Channels.FirstOrDefault(_Channel => _Channel.Key == _InterpreterData.ActiveChannel).Value;

            // TDI or PTO needed only if there is a Rotain axis (even if it were a single-shot movement)
            var rotainAxis = _InterpreterMode.GetAllAvailableRotainAxes();
            if (rotainAxis.Count > 0)
            {
                bRequiresTdiOrPto = true;
            }

            // More than one axis segment with a non-zero length clears the flag, so a move with
            // several travelling axes never asks for TDI or PTO here. A move where only one axis
            // travels keeps the current value.
            if (_Movement.AxisSegments.Count(_As => _As.ComputeLength() != 0) > 1)
            {
                bRequiresTdiOrPto = false;
            }

            var interpolatorTypeSet = false;
            // X and Y alone do not change anything. The flag is cleared only when X, Y and Z are
            // all present, whatever their lengths.
            if (_Movement.AxisSegments.Any(_AxisSegment => _AxisSegment.Axis.Direction == EnumAxisDirection.X) &&
                _Movement.AxisSegments.Any(_AxisSegment => _AxisSegment.Axis.Direction == EnumAxisDirection.Y))
            {
                if (_Movement.AxisSegments.Any(_AxisSegment => _AxisSegment.Axis.Direction == EnumAxisDirection.Z))
                {
                    bRequiresTdiOrPto = false;
                    // Records that the X/Y/Z case was taken, so the zero-length reset below is
                    // skipped for it.
                    interpolatorTypeSet = true;
                }
            }

            // The computed length is forced to 0 only for a move outside the X/Y/Z case where
            // every segment has zero length and no rotain axis is available.
            if (!interpolatorTypeSet && _Movement.AxisSegments.All(_AS => _AS.ComputeLength() == 0) && rotainAxis.Count == 0)
            {
                _Movement.Interpolator.ComputedLength = 0;
            }

            // Check to control TISIS does not send a J2 or J3 to the kernel when in TDI mode (kernel should control this too)
            if (_Movement.IsCircularType && _Movement.Function is CircularMoveFunction)
            {
                // This is raised for every circular move handled by a CircularMoveFunction, before
                // and independently of the TDI/PTO decision. Such a move can end up with this
                // exception twice if the check below also fires.
                var exs = _Result.Exceptions;
                var ex = new InterpreterException("CIRCULAR_INTERPOLATION_NOT_SUPPORTED_BY_TRANSFORM_TYPE", null);
                ex.SetUniqueCode(_Movement.Function.UniqueCode);
                exs.Add(ex);
            }

            if (bRequiresTdiOrPto)
            {
                // When TDI or PTO is still required and the channel is in TDI shot or continuous
                // mode, the error is reported. The flag itself is left unchanged.
                if (_InterpreterMode.ExecutionInfo.InterpreterMode == EnumInterpreterMode.TDI_SHOT ||
                    _InterpreterMode.ExecutionInfo.InterpreterMode == EnumInterpreterMode.TDI_CONTINUOUS)
                {
                    // TDI or PTO can not make circular interpolation
                    var exs = _Result.Exceptions;
                    var ex = new InterpreterException("CIRCULAR_INTERPOLATION_NOT_SUPPORTED_BY_TRANSFORM_TYPE", null);
                    ex.SetUniqueCode(_Movement.Function.UniqueCode);
                    exs.Add(ex);
                }
            }

            // True means the caller must use TDI or PTO. Because this result depends on the axis
            // segments and not on the interpolator type, it has to be computed before that type is
            // assigned.
            return bRequiresTdiOrPto;
        }

        /// <summary>
        ///     Activar seccion husillo.
        /// </summary>
        /// <param name="_InterpretationData">Datos de la interpretación del canal</param>
        /// <param name="_Result">The result.</param>
        /// <param name="_Movement">The movement.</param>
        /// <param name="_AxisSegment">Seccion de eje.</param>
        protected internal virtual void ActivateSpindleAxis(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result, Movement _Movement, AxisSegment _AxisSegment)
        {
            // The spindle can only be activated as an axis when its programmed travel is within
            // the minimum displacement. For example, with a threshold of 0.001 a segment of -0.5
            // gives 0.5, which fails; nothing is then activated and only the exception is added.
            if (Math.Abs(_AxisSegment.Length()) > this.LargoMinimoDesplazamiento)
            {
                var exs = _Result.Exceptions;
                var ex = new InterpreterException("FORWARDED_SPINDLE_CANT_ROTATE_WHEN_ACTIVATE", null);
                ex.SetUniqueCode(_Movement.Function.UniqueCode);
                exs.Add(ex);
            }
            else
            {
                ActivationModeSpindleAxisBase _Type = null;

                // Milling machines get the open activation mode so the axis ends up with mode
                // "Axis". Every other machine uses the PTO activation mode.
                if (_InterpretationData.MachineStructure.IsMillingMachine)
                {
                    // ***TISIS-303. MTLAN-786. ActivationModeSpindleAxisOpen
                    // Hay que establecer para las maquinas fresadoras el ActivationModeSpindleAxisOpen
                    // para que cuadrase la motorización A1 por motorización porque necesitamos no definir
                    // el husillo en la increarla como
                    // <axis activation="1" name="A1" executionName="B" mode="motorized-by-motorized" functionType="Motorization" _axisType="ROTAIN" _configurationDirection="REVERSED">
                    // sino como
                    // <axis activation="1" name="A1" executionName="B" mode="Axis" functionType="Motorization" _axisType="ROTAIN" _configurationDirection="REVERSED">
                    // y para ello necesitamos que el ActivationModeSpindleAxisOpen lo ponga como mode="Axis" en vez de mode="motorized-by-motorized"
                    _Type = new ActivationModeSpindleAxisOpen();
                }
                else
                {
                    _Type = new ActivationModeSpindleAxisPto();

                    ((ActivationModeSpindleAxisPto)_Type).ActivateSpindleOfPto(new NotImplementedProblemException(ComnLang.getText(2876), (int)EnumInterpreterException.PTO_AXIS_MUST_BE_SPINDLE, null));
                }

                // The block and axis name must be set before Interpret, because the activation
                // reads them from there.
                _Type.Block = this.Block;
                _Type.TransformNameEtpLine = _AxisSegment.Axis.Name;

                // This is materialised once because the results are enumerated three times below
                // for actions, exceptions and warnings.
                var results = _Type.Interpret(_InterpretationData).ToList();

                // Actions are appended in result order after any actions already in the result.
                foreach (var item in results.SelectMany(_Results => _Results.Actions))
                {
                    _Result.Actions.Add(item);
                }

                _Result.Exceptions.AddRange(results.SelectMany(_Results => _Results.Exceptions));
                _Result.Warnings.AddRange(results.SelectMany(_Results => _Results.Warnings));

                // Activamos los ejes arrastrados
                var sr = _InterpretationData.SpindlesRegisters.FirstOrDefault(_SpindleRegister => _SpindleRegister.Spindle.AssociateRotaryAxisName == _AxisSegment.Axis.Name);

                // No spindle register may be bound to this axis. In that case nothing further
                // happens; otherwise its speed is reset to 0 now that it works as an axis.
                if (sr != null)
                {
                    sr.Speed = 0;
                }
            }
        }

        /// <summary>
        /// Search other axis register
        /// </summary>
        /// <param name="_InterpretationData">The interpretation data.</param>
        /// <param name="_AxisRegister">The _ axis register.</param>
        /// <returns>Si lo encuentra retorna el registro del eje, en caso contrario null</returns>
        protected AxisRegister SearchOtherAxisRegister(InterpretationDataGeneral _InterpretationData, AxisRegister _AxisRegister)
        {
            AxisRegister axisRegister = null;
            var activeChannelData = _InterpretationData.Channels[_InterpretationData.ActiveChannel];
            // Any direction other than REVERSED looks for a REVERSED axis, and a REVERSED axis
            // looks for a NORMAL one.
            var direction = _AxisRegister.ActiveConfiguration.ConfigurationDirection != EnumAxisDirection.REVERSED
                ? EnumAxisDirection.REVERSED
                : EnumAxisDirection.NORMAL;
            var axisReal = activeChannelData.SearchAxisByDirection(direction);

            // If no axis in the active channel has the opposite direction, the method returns
            // null.
            if (axisReal != null)
            {
                axisRegister = _InterpretationData.GetAxisRegister(axisReal.Item1, axisReal.Item2.Name);
            }

            return axisRegister;
        }
    }
}
