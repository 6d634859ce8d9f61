/*
 * Interprets a B-axis setting call in an ISO program, and its mode parameter picks one of two
 * directions. A mode of zero undoes an earlier activation. It writes back the axis registers saved
 * in the interpretation data's DeactivatedAxisRegisters list, drops the channel's B-axis
 * interpolation data, clears the rotated state and inserts a pause. The two activation modes check
 * the parameters and snapshot the piece-positioning, Y and Z axis registers into that same shared
 * list. They then derive an X/Y/Z origin shift from the programmed tool's settings, apply it
 * through a tool-set call and a G59 shift, pause, and mark the channel rotated. Problems are
 * gathered as exceptions on one InterpreterResult rather than thrown, and each nested function
 * (pause, G52, G59, tool set, RTCP) is built, bound to this call's code element and interpreted in
 * place.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.SwissSt26;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    [Function(
        Name = "ISOAnalyzerBAxisFunctionSettingsName",
        Description = "ISOAnalyzerBAxisFunctionSettingsDescription")]
    public partial class BAxisFunctionSettings : SimpleFunction
    {
        /// <summary>
        /// Contructor por defecto.
        /// </summary>
        public BAxisFunctionSettings()
        {
            // Each parameter object starts out unset. The interpreter fills the ones found on the
            // code line, and Interprete tests IsInFunction on each to tell supplied parameters
            // from missing ones.
            ActiveMode = new FunctionParameter<int>(Common.ISOAnalyzerBAxisFunctionSettingsActivationModeName);

            XPosition = new FunctionParameter<double>(Common.ISOAnalyzerBAxisFunctionSettingsXPositionName);

            YPosition = new FunctionParameter<double>(Common.ISOAnalyzerBAxisFunctionSettingsYPositionName);

            ZPosition = new FunctionParameter<double>(Common.ISOAnalyzerBAxisFunctionSettingsZPositionName);

            Angle = new FunctionParameter<double>(Common.ISOAnalyzerBAxisFunctionSettingsAngleName);

            ToolNumber = new FunctionParameter<int>(Common.ISOAnalyzerBAxisFunctionSettingsToolNumberName);

            ToolCorrector = new FunctionParameter<int>(Common.ISOAnalyzerBAxisFunctionSettingsGeometryNumberName);

            MountedPosition = new FunctionParameter<int>(Common.ISOAnalyzerBAxisFunctionSettingsMountedPositionName);
        }

        /// <summary>
        /// Propiedad que representa el parámetro de función de modo de activación de movimiento del eje B.
        /// </summary>
        [FunctionParameter(
            Name = "ISOAnalyzerBAxisFunctionSettingsDeactivationModeName",
            Description = "ISOAnalyzerBAxisFunctionSettingsDeactivationModeDescription",
            LineOrder = 1,
            IsOptional = true)]
        public FunctionParameter<int> ActiveMode
        {
            // Optional selector of what the call does. Zero deactivates,
            // ActionDeactivationModeActive and ActionDeactivationModeActiveByProgram activate, and
            // any other value is reported as a wrong mode. When it is absent, Interprete uses
            // Constants.NormalActivation and takes whichever branch that value matches.
            get;
            set;
        }

        /// <summary>
        /// Propiedad que representa el parámetro de función de la posición X.
        /// </summary>
        [FunctionParameter(
            Name = "ISOAnalyzerBAxisFunctionSettingsXPositionName",
            LineOrder = 2,
            UnitType = EnumUnitType.None)]
        public FunctionParameter<double> XPosition
        {
            // X, Y, Z and Angle are required only in ActionDeactivationModeActive. Each one that
            // is missing adds its own required-parameter exception, so a call lacking all four
            // reports four.
            get;
            set;
        }

        /// <summary>
        /// Propiedad que representa el parámetro de función de la posición Y.
        /// </summary>
        [FunctionParameter(
            Name = "ISOAnalyzerBAxisFunctionSettingsYPositionName",
            LineOrder = 3,
            UnitType = EnumUnitType.None)]
        public FunctionParameter<double> YPosition
        {
            get;
            set;
        }

        /// <summary>
        /// Propiedad que representa el parámetro de función de la posición Z.
        /// </summary>
        [FunctionParameter(
            Name = "ISOAnalyzerBAxisFunctionSettingsZPositionName",
            LineOrder = 4,
            UnitType = EnumUnitType.None)]
        public FunctionParameter<double> ZPosition
        {
            get;
            set;
        }

        /// <summary>
        /// Propiedad que representa el parámetro de función del ángulo de la herramienta.
        /// </summary>
        [FunctionParameter(
            Name = "ISOAnalyzerBAxisFunctionSettingsAngleName",
            LineOrder = 5,
            UnitType = EnumUnitType.Angle)]
        public FunctionParameter<double> Angle
        {
            get;
            set;
        }

        /// <summary>
        /// Propiedad que representa el parámetro de función del número de la herramienta.
        /// </summary>
        [FunctionParameter(
            Name = "ISOAnalyzerBAxisFunctionSettingsToolNumberName",
            LineOrder = 6,
            IsToolNumber = true)]
        public FunctionParameter<int> ToolNumber
        {
            // Required in both activation modes. With ToolCorrector it forms the key toolNumber *
            // Constants.MaxToolCorrector + toolCorrector into the tool manager settings; for
            // example, if MaxToolCorrector were 100, tool 5 with corrector 2 would give key 502.
            get;
            set;
        }

        /// <summary>
        /// Propiedad que representa el parámetro de función del número del corrector de la herramienta.
        /// </summary>
        [FunctionParameter(
            Name = "ISOAnalyzerBAxisFunctionSettingsGeometryNumberName",
            LineOrder = 7,
            IsOptional = true,
            IsGeometryNumber = true)]
        public FunctionParameter<int> ToolCorrector
        {
            // Optional. When absent, the corrector stays at Constants.YAxisToolCorrector and that
            // value goes into the settings key.
            get;
            set;
        }

        /// <summary>
        /// Propiedad que representa el parámetro de función de la posición física del útil.
        /// </summary>
        [FunctionParameter(
            Name = "ISOAnalyzerBAxisFunctionSettingsMountedPositionName",
            LineOrder = 8,
            IsOptional = true,
            UnitType = EnumUnitType.Angle)]
        public FunctionParameter<int> MountedPosition
        {
            // Checked only when present. The value is rejected outside
            // MinMountedPosition..MaxMountedPosition inclusive, and also when it equals
            // RestrictedMountedPosition while the second channel is active.
            get;
            set;
        }

        /// <summary>
        /// Evalúa la función almacenada y le aplica los valores de sus parámetros.
        /// Devuelve una lista de mensajes, o una lista vacia.
        /// </summary>
        /// <param name="_InterpretationData">Referencia a los datos de una interpretación.</param>
        /// <returns>Lista de objetos de retorno del intérprete.</returns>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // The active channel must be a key of Channels. Otherwise FirstOrDefault returns a
            // default pair whose Value is null, and the branches below dereference channel without
            // checking.
            var channel = _InterpretationData.Channels.FirstOrDefault(c => c.Key == _InterpretationData.ActiveChannel).Value;
            var result = new InterpreterResult();
            // Tying the result to this function and line lets every exception collected below be
            // reported against this call.
            result.Function = this;
            result.LineNumber = _InterpretationData.LineNumber;
            // A mode given in the code wins; without it the normal activation constant decides
            // which branch runs.
            var axisDeactivationMode = ActiveMode.IsInFunction ? GetFunctionParameterValue<int>(ActiveMode, _InterpretationData, result) : Constants.NormalActivation;
            if (axisDeactivationMode == 0)
            {
                // Each saved register is looked up in the channel that owns its axis, not only the
                // active one. Only when that channel still holds a register for the axis is the
                // live entry swapped for the saved clone; axes with no current entry are skipped.
                foreach (var axisRegister in _InterpretationData.DeactivatedAxisRegisters)
                {
                    var interpretationChannel = _InterpretationData.Channels.FirstOrDefault(ic => ic.Key == axisRegister.Axis.Channel).Value;
                    if (interpretationChannel != null)
                    {
                        var deactivationInformation = interpretationChannel.AxisRegister.FirstOrDefault(ad => ad.Key == axisRegister.Axis).Value;
                        if (deactivationInformation != null)
                        {
                            // Removing first keeps Add from failing on a key that is already
                            // present, so the saved register ends up under the same axis key.
                            interpretationChannel.AxisRegister.Remove(deactivationInformation.Axis);
                            interpretationChannel.AxisRegister.Add(axisRegister.Axis, axisRegister);
                        }
                    }
                }

                // Emptying the list lets the next activation take a fresh snapshot, because the
                // snapshot loop below skips axes already in the list.
                _InterpretationData.DeactivatedAxisRegisters.Clear();

                if (channel.BAxisInterpolationData != null)
                {
                    // The flag is cleared before the reference is dropped, so any other holder of
                    // the same interpolation object sees it as inactive.
                    channel.BAxisInterpolationData.IsActiveSelected = false;
                    channel.BAxisInterpolationData = null;
                }

                channel.AxisBPositionValid = false;
                channel.MachineRotated = false;

                // The pause is interpreted directly against the shared interpretation data, so its
                // effect lands on the same line as this call.
                var pause = new PauseFunctionIsoC();
                pause.SetCodeElement(FunctionCodeElement);
                pause.PauseTime.Value = Constants.BAxisDeactivationPauseTime;
                pause.Interprete(_InterpretationData);
            }
            else if (axisDeactivationMode == Constants.ActionDeactivationModeActive ||
                     axisDeactivationMode == Constants.ActionDeactivationModeActiveByProgram)
            {
                // Y-axis tool constants are the fallbacks. With no programmed tool, the reference
                // setup below runs only if this default exceeds InitToolNumberForReference.
                var toolNumber = Constants.YAxisToolNumber;
                var toolCorrector = Constants.YAxisToolCorrector;

                if (ToolNumber.IsInFunction)
                {
                    toolNumber = GetFunctionParameterValue<int>(ToolNumber, _InterpretationData, result);
                }
                else
                {
                    // A missing tool number is reported but does not stop the branch;
                    // interpretation continues with the defaults.
                    var exception = new InterpreterException(Common.ISOAnalyzerBAxisFunctionSettingsRequiredParameterWrong, null);
                    exception.SetFunctionCodeElement(FunctionCodeElement);
                    result.Exceptions.Add(exception);
                }

                if (ToolCorrector.IsInFunction)
                {
                    toolCorrector = GetFunctionParameterValue<int>(ToolCorrector, _InterpretationData, result);
                }

                var settings = _InterpretationData.ToolManger.GetSettingsCopy();

                // A programmed tool whose number/corrector key is absent gets one of two messages.
                // The choice depends on whether the active transformed tool's corrector-zero entry
                // is itself in the settings.
                if (ToolNumber.IsInFunction && !settings.ContainsKey(toolNumber * Constants.MaxToolCorrector + toolCorrector))
                {
                    InterpreterException exception;
                    if (!settings.ContainsKey(channel.ActiveTransformedTool.Tool * Constants.MaxToolCorrector))
                    {
                        exception = new InterpreterException(Common.ErrorProgrammedToolNotInCarousel, null);
                        exception.SetParameterCodeElement(ToolNumber.CodeElement);
                    }
                    else
                    {
                        exception = new InterpreterException(Common.ISOAnalyzerBAxisFunctionSettingsActiveToolMachined, null);
                        exception.SetParameterCodeElement(ToolNumber.CodeElement);
                    }

                    result.Exceptions.Add(exception);
                }

                if (MountedPosition.IsInFunction)
                {
                    var mountedPosition = GetFunctionParameterValue<int>(MountedPosition, _InterpretationData, result);
                    // && binds tighter than ||, so this reads (restricted position on the second
                    // channel) or (out of range). A restricted position on the first channel
                    // therefore passes if it lies within the limits.
                    if (mountedPosition == Constants.RestrictedMountedPosition && _InterpretationData.ActiveChannel == Constants.SecondChannel ||
                        (mountedPosition < Constants.MinMountedPosition || mountedPosition > Constants.MaxMountedPosition))
                    {
                        var exception = new InterpreterException(Common.ISOAnalyzerBAxisFunctionSettingsMountedPositionWrong, null);
                        exception.SetParameterCodeElement(MountedPosition.CodeElement);
                        result.Exceptions.Add(exception);
                    }
                }

                // Only the plain active mode needs explicit coordinates and angle; the by-program
                // mode skips these checks.
                if (axisDeactivationMode == Constants.ActionDeactivationModeActive)
                {
                    if (!XPosition.IsInFunction)
                    {
                        var exception = new InterpreterException(Common.ISOAnalyzerBAxisFunctionSettingsRequiredParameterWrong, null);
                        exception.SetFunctionCodeElement(FunctionCodeElement);
                        result.Exceptions.Add(exception);
                    }

                    if (!YPosition.IsInFunction)
                    {
                        var exception = new InterpreterException(Common.ISOAnalyzerBAxisFunctionSettingsRequiredParameterWrong, null);
                        exception.SetFunctionCodeElement(FunctionCodeElement);
                        result.Exceptions.Add(exception);
                    }

                    if (!ZPosition.IsInFunction)
                    {
                        var exception = new InterpreterException(Common.ISOAnalyzerBAxisFunctionSettingsRequiredParameterWrong, null);
                        exception.SetFunctionCodeElement(FunctionCodeElement);
                        result.Exceptions.Add(exception);
                    }

                    if (!Angle.IsInFunction)
                    {
                        var exception = new InterpreterException(Common.ISOAnalyzerBAxisFunctionSettingsRequiredParameterWrong, null);
                        exception.SetFunctionCodeElement(FunctionCodeElement);
                        result.Exceptions.Add(exception);
                    }
                }

                // It stays null, and no origin shift or tool set happens, when the tool number is
                // not above the reference threshold or its key is missing from the settings.
                ToolInformation toolInformation = null;

                if (toolNumber > Constants.InitToolNumberForReference)
                {
                    if (settings.ContainsKey(toolNumber * Constants.MaxToolCorrector + toolCorrector))
                    {
                        // Only the piece-positioning, Y and Z linear positions are snapshotted;
                        // every other direction is skipped by the continue.
                        foreach (var linearPosition in channel.LinearToolPositions)
                        {
                            if (linearPosition.Key != EnumAxisDirection.PiecePositioning &&
                                (int)linearPosition.Key != Constants.AxisYDirection &&
                                (int)linearPosition.Key != Constants.AxisZDirection)
                            {
                                continue;
                            }

                            var axisRegister = _InterpretationData.GetAxisRegister(linearPosition.Value.Item1, linearPosition.Value.Item2.Name);
                            if (axisRegister != null &&
                                !_InterpretationData.DeactivatedAxisRegisters.Any(r => r.Axis == axisRegister.Axis))
                            {
                                // A clone is stored, and the Any check keeps one snapshot per
                                // axis. Repeated activations without a deactivation therefore keep
                                // the state from before the first one.
                                _InterpretationData.DeactivatedAxisRegisters.Add((AxisRegister)axisRegister.Clone());
                            }
                        }

                        // The key was confirmed in the enclosing if, so the indexer finds it.
                        toolInformation = settings[toolNumber * Constants.MaxToolCorrector + toolCorrector];
                        // These starting values remain unchanged on any channel other than the
                        // first or second, and they are what reaches the origin shift there.
                        var x = Constants.InitPosReferenceX;
                        var y = Constants.InitPosReferenceY;
                        var z = Constants.InitPosReferenceZ;

                        if (_InterpretationData.ActiveChannel == Constants.FirstChannel)
                        {
                            foreach (var linearPosition in channel.LinearToolPositions)
                            {
                                if (linearPosition.Key == EnumAxisDirection.PiecePositioning)
                                {
                                    // X is replaced, not added to. It becomes the tool's offset on
                                    // the piece-positioning axis plus the tool length scaled by
                                    // MillimetersInAMeter.
                                    x = toolInformation.AxisOffsets[linearPosition.Value.Item2.Name].Position +
                                        toolInformation.Geometry.Length * Constants.MillimetersInAMeter;
                                }
                                else if ((int)linearPosition.Key == Constants.AxisYDirection)
                                {
                                    // Y accumulates the tool's own offset on the Y-direction axis
                                    // onto its starting value.
                                    y += toolInformation.AxisOffsets[linearPosition.Value.Item2.Name].Position;
                                }
                            }

                            // Z comes from the B-axis reference variable, read from the machine or
                            // defaulted, minus the initial Z reference.
                            z = _InterpretationData.GetVariableNumericValue(Constants.BAxisReferenceTos, Constants.BAxisReferenceTosDefault,
                                Constants.BAxisReferenceTosReadFromMachine, Constants.BAxisReferenceTosIsAbsolute) - z;
                        }
                        else if (_InterpretationData.ActiveChannel == Constants.SecondChannel)
                        {
                            // Holds Constants.InitCorrectionReference unless a register is found
                            // for the piece-positioning axis.
                            var correction = Constants.InitCorrectionReference;

                            foreach (var linearPosition in channel.LinearToolPositions)
                            {
                                if (linearPosition.Key == EnumAxisDirection.PiecePositioning)
                                {
                                    // On the second channel, X keeps only the tool offset. The
                                    // register's reference plus the scaled tool length instead
                                    // goes into a G52 correction on X, multiplied by
                                    // DiameterFactor.
                                    x = toolInformation.AxisOffsets[linearPosition.Value.Item2.Name].Position;
                                    var axisRegister = _InterpretationData.GetAxisRegister(linearPosition.Value.Item1, linearPosition.Value.Item2.Name);
                                    if (axisRegister != null)
                                    {
                                        correction = (x + axisRegister.LinearPosition.ReferenceWithOffset +
                                                      toolInformation.Geometry.Length * Constants.MillimetersInAMeter) * Constants.DiameterFactor;
                                    }

                                    // The G52 is interpreted on every piece-positioning entry.
                                    // When no register was found, it adds the initial correction
                                    // value.
                                    var func = new AddingShiftingG52();
                                    func.SetCodeElement(FunctionCodeElement);
                                    func.CoordinateX = new FunctionParameter<double>(Common.ISOAnalyzerBAxisFunctionSettingsXPositionName, correction, null);
                                    func.Interprete(_InterpretationData);
                                }
                                else if ((int)linearPosition.Key == Constants.AxisYDirection)
                                {
                                    var axisRegister = _InterpretationData.GetAxisRegister(linearPosition.Value.Item1, linearPosition.Value.Item2.Name);
                                    if (axisRegister != null)
                                    {
                                        // Here Y adds the axis register's reference with offset
                                        // rather than the tool's own offset, which is what the
                                        // first channel uses.
                                        y += axisRegister.LinearPosition.ReferenceWithOffset;
                                    }
                                }
                            }

                            z = _InterpretationData.GetVariableNumericValue(Constants.BAxisReferenceTos, Constants.BAxisReferenceTosDefault,
                                Constants.BAxisReferenceTosReadFromMachine, Constants.BAxisReferenceTosIsAbsolute) - z;
                        }

                        // The tool set always uses the Y-axis tool number and corrector constants,
                        // not the programmed tool. Only its action blocks are carried into this
                        // result.
                        var toolSetFunction = new ToolSetFunction();
                        toolSetFunction.SetCodeElement(FunctionCodeElement);
                        toolSetFunction.ToolNumber = new FunctionParameter<int>(Common.ISOAnalyzerBAxisFunctionSettingsToolNumberName, Constants.YAxisToolNumber, null);
                        toolSetFunction.GeometryNumber = new FunctionParameter<int>(Common.ISOAnalyzerBAxisFunctionSettingsGeometryNumberName, Constants.YAxisToolCorrector, null);

                        foreach (var actionBlock in toolSetFunction.Interprete(_InterpretationData).SelectMany(r => r.ActionBlocks))
                        {
                            result.ActionBlocks.Add(actionBlock);
                        }

                        // The three values are stored in the origin shift table first; the G59
                        // interpreted next applies whatever the table holds, so this order must be
                        // kept.
                        _InterpretationData.SetOriginShift(new OriginShiftValue(Constants.OriginShiftTable, Constants.OriginShiftAxisX, x), Constants.OriginShiftIsIncremental);
                        _InterpretationData.SetOriginShift(new OriginShiftValue(Constants.OriginShiftTable, Constants.OriginShiftAxisZ, z), Constants.OriginShiftIsIncremental);
                        _InterpretationData.SetOriginShift(new OriginShiftValue(Constants.OriginShiftTable, Constants.OriginShiftAxisY, y), Constants.OriginShiftIsIncremental);

                        var shifting = new OriginShiftingG59();
                        shifting.SetCodeElement(FunctionCodeElement);
                        shifting.Interprete(_InterpretationData);
                    }
                }

                if (axisDeactivationMode == Constants.ActionDeactivationModeActiveByProgram)
                {
                    // RTCP mode is switched on only for the activation-by-program mode.
                    var rtcpModeActivationFunction = new RTCPModeActivation();
                    rtcpModeActivationFunction.SetCodeElement(FunctionCodeElement);
                    rtcpModeActivationFunction.Interprete(_InterpretationData);
                }

                // The pause and the rotated flag are applied in both activation modes, even when
                // exceptions were collected above.
                var pause = new PauseFunctionIsoC();
                pause.SetCodeElement(FunctionCodeElement);
                pause.PauseTime.Value = Constants.BAxisActivationPauseTime;
                pause.Interprete(_InterpretationData);

                channel.MachineRotated = true;
            }
            else
            {
                // Any mode other than zero or the two activation values changes no state and only
                // reports the wrong mode.
                var exception = new InterpreterException(Common.ISOAnalyzerBAxisFunctionSettingsModeParameterWrong, null);
                exception.SetFunctionCodeElement(FunctionCodeElement);
                result.Exceptions.Add(exception);
            }

            // The result's exception state is settled once, after every branch has added its
            // exceptions. The method always returns a list holding exactly this one result.
            result.UpdateExceptionState(_InterpretationData.LineNumber);
            var results = new List<InterpreterResult>();
            results.Add(result);
            return results;
        }

        /// <summary>
        /// Crea una instancia de la función.
        /// </summary>
        /// <param name="_FunctionCodeElement">Nombre de la función tal cual está en código.</param>
        /// <returns>Referencia a la nueva instancia.</returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // Each call gets a new instance with its own parameter objects from the constructor.
            // InstanceSimpleFunction then binds it to the code element it was read from.
            var result = new BAxisFunctionSettings();
            result.InstanceSimpleFunction(_FunctionCodeElement);
            return result;
        }
    }
}
