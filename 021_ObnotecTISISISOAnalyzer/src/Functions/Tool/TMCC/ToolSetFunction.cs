/*
 * Interprets a tool-set instruction for the current channel. It stores the programmed tool and
 * geometry numbers in the channel's ToolManager and looks up their combined key in the machine's
 * tool table. With tool number zero, the mode axes' registers get partial values and tool offsets
 * from embedded values. Otherwise the matching ToolInformation sets tool lengths, orientation R
 * values and mirror-aware offsets, optionally rotated through a position calculator or gathered
 * into an off-centering vector that Offcentering applies. Problems go into the result's Errors and
 * Warnings lists, and unless the channel forbids tool sets a MachinePause action block is appended
 * and the caller counter advanced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC
{
    [Function(Name = "ISOAnalyzerToolSetFunctionName")]
    public partial class ToolSetFunction : ToolSetFunctionBase
    {
        /// <summary>
        /// Backing store for ToolNumber; the constructor fills it, so Interprete can test IsUsed
        /// without a null check unless null is later assigned through the setter.
        /// </summary>
        private FunctionParameter<int> _ToolNumber;
        /// <summary>
        /// Backing store for GeometryNumber, filled by the constructor in the same way as
        /// _ToolNumber.
        /// </summary>
        private FunctionParameter<int> _GeometryNumber;


        #region Implementación de Propiedades de Función

        #region Parámetros de Función
        /// <summary>
        /// Obtiene o asigna el número de herramienta.
        /// </summary>
        [FunctionParameter(IsToolNumber = true, Name = "ISOAnalyzerToolSetFunctionToolNumberName")]
        public override FunctionParameter<int> ToolNumber
        {
            get
            {
                return _ToolNumber;
            }
            set
            {
                _ToolNumber = value;
            }
        }

        /// <summary>
        /// Obtiene o asigna el número de compensación.
        /// </summary>
        [FunctionParameter(IsGeometryNumber = true, Name = "ISOAnalyzerToolSetFunctionGeometryNumberName")]
        public override FunctionParameter<int> GeometryNumber
        {
            get
            {
                return _GeometryNumber;
            }
            set
            {
                _GeometryNumber = value;
            }
        }
        #endregion

        #endregion

        #region Constructores
        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        public ToolSetFunction()
        {
            // Inicializa los parámetros
            ToolNumber = new FunctionParameter<int>(StringResources.GetMessage(1480));
            // Interprete reads IsUsed on both parameters, so both must exist before it runs;
            // CreateInstance goes through this constructor to guarantee that.
            GeometryNumber = new FunctionParameter<int>(StringResources.GetMessage(9000));
        }

        #endregion

        #region Métodos públicos

        /// <summary>
        /// Interpreta la función.
        /// </summary>
        /// <param name="_InterpretationData">Datos que se enviarán a la función.</param>
        /// <returns>Lista de resultados obtenidos al interpretar la función.</returns>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // The channel is found by matching its key to ActualChannel; if no key matches, the
            // default pair carries a null Value and the ToolManager reads below throw.
            KeyValuePair<int, InterpretationDataChannel> actualInterpChannel = _InterpretationData.InterpretationSpace.Channels.FirstOrDefault(channelEntry => channelEntry.Key == _InterpretationData.ActualChannel);
            InterpretationDataChannel actualChannel = actualInterpChannel.Value;

            // Resultados
            InterpreterResult results = new InterpreterResult();

            // Establece la función sobre el resultado
            results.Add(this);

            // Establece los datos sobre el resultado
            results.SetExecuteData(_InterpretationData.GetActualGeometryData());

            // The previous tool and geometry are captured before the ToolManager is overwritten,
            // because the radius check and both lock warnings compare them with the new values.
            // idTool packs them into one key: with a multiplier m read from EmbeddedDataReader,
            // tool 3 and geometry 2 give 3·m + 2.
            int toolNumber = actualChannel.ToolManager.PostCodeTool;
            int geometryNumber = actualChannel.ToolManager.PostCodeGeometry;

            // Combina número de herramienta con el de compensación
            int idTool = toolNumber * EmbeddedDataReader.GetInt(88748) + geometryNumber;

            // When the program supplies no tool number, an error is recorded and PostCodeTool
            // keeps its previous value, so the rest of the method works with the old tool.
            if (ToolNumber.IsUsed)
            {
                // Establece el número de herramienta sobre el gestor de herramientas
                actualChannel.ToolManager.PostCodeTool = GetFunctionParameterValue<int>(ToolNumber, _InterpretationData, results);
            }
            else
            {
                // The error is added to the result's list, not thrown, so interpretation goes on
                // and all problems of this block are reported together.
                List<InterpreterException> resultErrors = results.Errors;
                InterpreterException exception = InterpreterExceptionFactory.CreateGeneralException(StringResources.GetMessage(16716), null);
                exception.SetData(GetCurrentExceptionData());
                resultErrors.Add(exception);
            }
            // This check runs after the tool number was already written to the ToolManager, so the
            // new number stays stored even though the method returns early.
            if (actualChannel.IsToolSetForbidden)
            {
                List<InterpreterException> resultErrors = results.Errors;
                InterpreterException exception = InterpreterExceptionFactory.CreateGeneralException(StringResources.GetMessage(16793), null);
                exception.SetData(GetCurrentExceptionData());
                resultErrors.Add(exception);
                // On this early exit the result gets its end geometry and is returned without the
                // MachinePause action and without advancing the caller counter.
                results.SetEndExecuteData(_InterpretationData.GetActualGeometryData());
                List<InterpreterResult> actualResults = new List<InterpreterResult>();
                actualResults.Add(results);
                return actualResults;
            }

            // Tool number zero takes this branch, which sets geometry, partial values and tool
            // offsets from embedded values instead of reading the tool table.
            if (actualChannel.ToolManager.PostCodeTool == 0)
            {
                // On a lathe channel, tool zero combined with a piece compensation register other
                // than None is reported as an error. Processing still continues.
                if (GetIsLatheChannel())
                {
                    if (actualChannel.GetToolCompensationPieceRegister() != EnumToolCompensation.None)
                    {
                        List<InterpreterException> resultErrors = results.Errors;
                        InterpreterException exception = InterpreterExceptionFactory.CreateGeneralException(StringResources.GetMessage(16882), null);
                        exception.SetData(GetCurrentExceptionData());
                        resultErrors.Add(exception);
                    }
                }

                // The geometry number is forced to an embedded value in this branch, whatever
                // GeometryNumber holds.
                actualChannel.ToolManager.PostCodeGeometry = EmbeddedDataReader.GetInt(88752);

                // Every mode axis is checked against the lock moves of every channel, including
                // the current one, before its register is updated.
                foreach (KeyValuePair<EnumAxisDirection, Tuple<int, Axis>> modeAxis in actualChannel.ModeAxisDictionary)
                {
                    foreach (InterpretationDataChannel interpretationDataChannel in _InterpretationData.InterpretationSpace.Channels.Values)
                    {
                        IEnumerable<LockElement> bloqueo = interpretationDataChannel.GetLockMoves();
                        // A lock element matches in one of two ways. When its own axis has the
                        // mode axis's name, the result is an embedded flag tested for non-zero.
                        // Otherwise it matches when its linked axis has that name.
                        LockElement bloqueada = bloqueo.FirstOrDefault(lockElement => lockElement.Axis.Name == modeAxis.Value.Item2.Name ? EmbeddedDataReader.GetInt(273968) != 0 : lockElement.LinkedAxis.Name == modeAxis.Value.Item2.Name);

                        // A warning is raised only when the previous combined key was not zero and
                        // a lock was found.
                        if (idTool != 0 && bloqueada != null)
                        {
                            // Only locks owned by a channel with a higher index than the current
                            // one warn here; the nonzero-tool branch below warns for lower indices
                            // instead.
                            if (bloqueada.ChannelIndex > GetCurrentExceptionData().ChannelIndex)
                            {
                                // The warning message receives the previous tool and geometry
                                // followed by two embedded values.
                                List<Object> parameters = new List<Object>();
                                parameters.Add(toolNumber);
                                parameters.Add(geometryNumber);
                                parameters.Add(EmbeddedDataReader.GetInt(88756));
                                parameters.Add(EmbeddedDataReader.GetInt(88760));
                                List<Object> param = parameters;

                                List<InterpreterException> resultWarnings = results.Warnings;
                                InterpreterException exception = InterpreterExceptionFactory.CreateGeneralException(StringResources.GetMessage(16991), param.ToArray());
                                exception.SetData(GetCurrentExceptionData());
                                resultWarnings.Add(exception);
                            }
                        }
                    }

                    // Each mode axis's own register in the current channel gets its partial value
                    // and tool offset from embedded values.
                    Axis workAxis = modeAxis.Value.Item2;
                    AxisRegister workRegister = _InterpretationData.GetAxisRegister(_InterpretationData.ActualChannel, workAxis.Name);
                    workRegister.PartialValue = EmbeddedDataReader.GetDouble(88764);
                    workRegister.ToolOffset = EmbeddedDataReader.GetDouble(88772);
                }
            }
            else
            {
                // A programmed geometry number is used when present; otherwise an embedded default
                // is used.
                actualChannel.ToolManager.PostCodeGeometry = GeometryNumber.IsUsed ? GetFunctionParameterValue<int>(GeometryNumber, _InterpretationData, results) : EmbeddedDataReader.GetInt(88780);

                // The lookup key combines the new tool and geometry like idTool but takes its
                // multiplier from a different embedded entry: with multiplier m, tool 5 and
                // geometry 1 give 5·m + 1.
                int actualOffset = actualChannel.ToolManager.PostCodeTool * EmbeddedDataReader.GetInt(88784) + actualChannel.ToolManager.PostCodeGeometry;

                // The channel's machine structure supplies the position calculators tested in the
                // mode-axis loop.
                Channel channelStructure = _InterpretationData.Machine.Structure.GetChannel(_InterpretationData.ActualChannel);

                IDictionary<int, ToolInformation> tools = _InterpretationData.Machine.Tools;

                // Three outcomes follow. The key is found and the tool is applied, or it is
                // missing and tool checking is enabled, or it is missing and tool checking is
                // disabled; the last two only add errors.
                if (tools.ContainsKey(actualOffset))
                {
                    ToolInformation toolInformation = tools[actualOffset];

                    if (GetIsLatheChannel())
                    {
                        if (actualChannel.GetToolCompensationPieceRegister() != EnumToolCompensation.None)
                        {
                            // The radius comparison runs only when the previous key also exists in
                            // the table. The error is raised when the two radii differ by more
                            // than an embedded tolerance.
                            if (tools.ContainsKey(idTool))
                            {
                                if (Math.Abs(tools[idTool].Radius - toolInformation.Radius) > EmbeddedDataReader.GetDouble(88788))
                                {
                                    List<InterpreterException> resultErrors = results.Errors;
                                    InterpreterException exception = InterpreterExceptionFactory.CreateGeneralException(StringResources.GetMessage(17092), null);
                                    exception.SetData(GetCurrentExceptionData());
                                    resultErrors.Add(exception);
                                }
                            }
                        }
                    }

                    // ToolChannelMap entries are created on first use of a key and shared by later
                    // tool sets with the same key.
                    if (!_InterpretationData.ToolChannelMap.ContainsKey(actualOffset))
                    {
                        _InterpretationData.ToolChannelMap.Add(actualOffset, new Dictionary<int, int>());
                    }

                    Dictionary<int, int> channelSpindles = _InterpretationData.ToolChannelMap[actualOffset];

                    // Assignments are merged first-come: a channel already present keeps its
                    // spindle, and later assignments for it are ignored.
                    foreach (Tuple<int, int> assignment in toolInformation.ChannelAssignments)
                    {
                        if (!channelSpindles.ContainsKey(assignment.Item1))
                        {
                            channelSpindles.Add(assignment.Item1, assignment.Item2);
                        }
                    }

                    // The absence test checks the key itself, so an existing entry for channel 0
                    // with spindle 0 is recognised and kept.
                    KeyValuePair<int, int> channelSpindle = channelSpindles.FirstOrDefault(entry => entry.Key == _InterpretationData.ActualChannel);
                    // If the tool's assignments did not mention the current channel, it is
                    // recorded with the spindle the interpretation data reports for that channel.
                    if (!channelSpindles.ContainsKey(_InterpretationData.ActualChannel))
                    {
                        int spindle = _InterpretationData.GetChannelSpindle(_InterpretationData.ActualChannel);
                        channelSpindles.Add(_InterpretationData.ActualChannel, spindle);
                    }

                    IDictionary<string, GeometryValues> geometryAxisValues = toolInformation.GeometryValues;

                    // ToolOrientedAxes is rebuilt from scratch in the loop below; the
                    // mirrored-axis check after the loop reads the new contents.
                    actualChannel.ToolOrientedAxes.Clear();

                    // Collects per-direction offsets when an orientation head belongs to this
                    // channel. It starts as the zero vector, so a direction that is never matched
                    // contributes 0.
                    Vector3D offcenteringValue = default(Vector3D);
                    // Holds the partner axis already updated by a calculator rotation, so the next
                    // mode axis is skipped when it is that same Axis object.
                    Axis lastAxis = null;

                    foreach (KeyValuePair<EnumAxisDirection, Tuple<int, Axis>> modeAxis in actualChannel.ModeAxisDictionary)
                    {
                        foreach (InterpretationDataChannel channelInterpretationData in _InterpretationData.InterpretationSpace.Channels.Values)
                        {
                            IEnumerable<LockElement> bloqueo = channelInterpretationData.GetLockMoves();
                            LockElement bloqueada = bloqueo.FirstOrDefault(lockElement => lockElement.Axis.Name == modeAxis.Value.Item2.Name ? EmbeddedDataReader.GetInt(273980) != 0 : lockElement.LinkedAxis.Name == modeAxis.Value.Item2.Name);

                            // Warns when the new key differs from the previous one and a matching
                            // lock exists. Unlike the zero-tool branch, this one warns only for
                            // locks owned by lower-index channels.
                            if (idTool != actualOffset && bloqueada != null)
                            {
                                if (bloqueada.ChannelIndex < GetCurrentExceptionData().ChannelIndex)
                                {
                                    // These warning parameters hold the previous tool and geometry
                                    // followed by the new ones.
                                    List<Object> parameters = new List<Object>();
                                    parameters.Add(toolNumber);
                                    parameters.Add(geometryNumber);
                                    parameters.Add(actualChannel.ToolManager.PostCodeTool);
                                    parameters.Add(actualChannel.ToolManager.PostCodeGeometry);
                                    List<Object> param = parameters;

                                    List<InterpreterException> resultWarnings = results.Warnings;
                                    InterpreterException exception = InterpreterExceptionFactory.CreateGeneralException(StringResources.GetMessage(16991), param.ToArray());
                                    exception.SetData(GetCurrentExceptionData());
                                    resultWarnings.Add(exception);
                                }
                            }
                        }

                        // The comparison is by reference. It skips only an axis that the previous
                        // iteration already handled as the calculator partner.
                        if (modeAxis.Value.Item2 != lastAxis)
                        {
                            // Geometry values are looked up by the mode axis's name. A missing
                            // entry yields a null Value and falls to the else branch, which sets
                            // only the tool length.
                            KeyValuePair<string, GeometryValues> geometryEntry = geometryAxisValues.FirstOrDefault(geo => geo.Key == modeAxis.Value.Item2.Name);
                            GeometryValues geometryValues = geometryEntry.Value;

                            if (geometryValues != null)
                            {
                                // The axis actually adjusted is the channel axis matching the
                                // geometry entry's AxisType, which may differ from the mode axis
                                // being iterated. When there is no such axis, nothing is done for
                                // this entry.
                                Tuple<int, Axis> geometryAxis = actualChannel.GetAxisByType(geometryValues.AxisType);

                                if (geometryAxis != null)
                                {
                                    AxisRegister axisRegister = _InterpretationData.GetAxisRegister(_InterpretationData.ActualChannel, geometryAxis.Item2.Name);
                                    // Every axis that reaches this point receives the tool length
                                    // as its ToolOffset before any offset calculation.
                                    axisRegister.ToolOffset = toolInformation.Length;

                                    // SetOrientation adds R values to the current channel before
                                    // the register values are changed.
                                    SetOrientation(geometryAxis, geometryValues, _InterpretationData);

                                    // The sign comes from an embedded value and is replaced by a
                                    // second embedded value when the axis is mirrored in this
                                    // channel.
                                    int sign = EmbeddedDataReader.GetInt(88796);
                                    if (actualChannel.MirroredAxes.Contains(geometryAxis.Item2))
                                    {
                                        sign = EmbeddedDataReader.GetInt(88800);
                                    }

                                    // An axis counts as tool-oriented only when the tool lists its
                                    // direction and the listed flag is true.
                                    if (toolInformation.OrientedDirections.ContainsKey(geometryAxis.Item2.Direction))
                                    {
                                        if (toolInformation.OrientedDirections[geometryAxis.Item2.Direction])
                                        {
                                            actualChannel.ToolOrientedAxes.Add(geometryAxis.Item2);
                                        }
                                    }

                                    // Default adjustment: with sign s and geometry value 10, a
                                    // register at 100 becomes 100 − 10·s. The calculator and
                                    // orientation-head paths below replace or defer this.
                                    double offset = sign * geometryValues.Value;
                                    double value = axisRegister.GetValue() - offset;

                                    // Rotation through a calculator applies only while calculators
                                    // are enabled and some calculator qualifies. A tool-based one
                                    // qualifies when its ToolIndex equals the tool's
                                    // CalculatorIndex; any other depends on an embedded flag.
                                    if (!actualChannel.IsCalculatorDisabled)
                                    {
                                        if (channelStructure.Calculators.Any(positionCalculator => positionCalculator.IsToolBased ? positionCalculator.ToolIndex == toolInformation.CalculatorIndex : EmbeddedDataReader.GetInt(273972) != 0))
                                        {
                                            // The rotated offset is computed only for X or for one
                                            // embedded direction; other axes fall through to the
                                            // orientation-head or plain paths.
                                            if ((int)axisRegister.Axis.Direction == EmbeddedDataReader.GetInt(88804) || axisRegister.Axis.Direction == EnumAxisDirection.X)
                                            {
                                                PositionCalculator toolCalculator = channelStructure.Calculators.FirstOrDefault(positionCalculator => positionCalculator.IsToolBased ? positionCalculator.ToolIndex == toolInformation.CalculatorIndex : EmbeddedDataReader.GetInt(273976) != 0);
                                                if (toolCalculator == null)
                                                {
                                                    continue;
                                                }

                                                // The calculator register is found by the
                                                // calculator's axis name, and its Calculator
                                                // supplies the rotation centre and the last applied
                                                // angle.
                                                AxisRegister calculatorRegister = _InterpretationData.FindAxisRegister(toolCalculator.AxisName);
                                                AxisRegister otherRegister = SearchOtherAxisRegister(_InterpretationData, axisRegister);
                                                if (otherRegister == null)
                                                {
                                                    continue;
                                                }

                                                double centerX = calculatorRegister.Calculator.CenterX;
                                                double centerY = calculatorRegister.Calculator.CenterY;

                                                // The partner axis gets its own sign in the same
                                                // way, so mirroring is applied to each axis of the
                                                // pair separately.
                                                int otherSign = EmbeddedDataReader.GetInt(88808);
                                                if (actualChannel.MirroredAxes.Contains(otherRegister.Axis))
                                                {
                                                    otherSign = EmbeddedDataReader.GetInt(88812);
                                                }

                                                // Both axes need entries in the tool's
                                                // GeometryValues. The coordinates below read Value
                                                // from these pairs without a null check.
                                                KeyValuePair<string, GeometryValues> axisGeometry = toolInformation.GeometryValues.FirstOrDefault(geo => geo.Key == axisRegister.Axis.Name);
                                                KeyValuePair<string, GeometryValues> otherGeometry = toolInformation.GeometryValues.FirstOrDefault(geo => geo.Key == otherRegister.Axis.Name);

                                                double firstCoordinate;
                                                // firstCoordinate is the centre X minus the signed,
                                                // factor-scaled geometry of whichever axis of the
                                                // pair is not the embedded direction compared here.
                                                if ((int)axisRegister.Axis.Direction != EmbeddedDataReader.GetInt(88816))
                                                {
                                                    firstCoordinate = centerX - otherRegister.Axis.Factor * otherSign * otherGeometry.Value.Value;
                                                }
                                                else
                                                {
                                                    firstCoordinate = centerX - axisRegister.Axis.Factor * sign * axisGeometry.Value.Value;
                                                }

                                                // secondCoordinate does the same for centre Y,
                                                // choosing the partner axis when this axis matches
                                                // the embedded direction.
                                                double secondCoordinate = (int)axisRegister.Axis.Direction == EmbeddedDataReader.GetInt(88820)
                                                    ? centerY - otherRegister.Axis.Factor * otherSign * otherGeometry.Value.Value
                                                    : centerY - axisRegister.Axis.Factor * sign * axisGeometry.Value.Value;

                                                // The angle is the change since the last rotation,
                                                // LastAngle minus the calculator axis position,
                                                // scaled by the ratio of two embedded values.
                                                // Math.Sin and Math.Cos take radians.
                                                double angle = (calculatorRegister.Calculator.LastAngle - calculatorRegister.ActualPosition.Value) * EmbeddedDataReader.GetDouble(88824) / EmbeddedDataReader.GetDouble(88832);
                                                // The point is rotated as (f·sin θ + s·cos θ, −f·cos
                                                // θ + s·sin θ). At θ = 0 this gives (s, −f); for
                                                // example f = 4 and s = 3 give (3, −4).
                                                double rotatedFirst = firstCoordinate * Math.Sin(angle) + secondCoordinate * Math.Cos(angle);
                                                double rotatedSecond = -(firstCoordinate * Math.Cos(angle)) + secondCoordinate * Math.Sin(angle);

                                                // Each axis's offset is the centre minus its rotated
                                                // coordinate, chosen by direction and scaled by the
                                                // axis Factor. It is subtracted from the register
                                                // value and stored as PartialValue.
                                                offset = (int)axisRegister.Axis.Direction == EmbeddedDataReader.GetInt(88840) ? centerX - rotatedFirst : centerY - rotatedSecond;
                                                offset *= axisRegister.Axis.Factor;
                                                value = axisRegister.GetValue() - offset;
                                                axisRegister.SetValue(value);
                                                axisRegister.PartialValue = offset;

                                                // The partner register is updated here in the same
                                                // pass, which is why lastAxis records it so its own
                                                // iteration is skipped.
                                                double otherOffset = (int)otherRegister.Axis.Direction == EmbeddedDataReader.GetInt(88844) ? centerX - rotatedFirst : centerY - rotatedSecond;
                                                otherOffset *= otherRegister.Axis.Factor;
                                                value = otherRegister.GetValue() - otherOffset;
                                                otherRegister.SetValue(value);
                                                otherRegister.PartialValue = otherOffset;

                                                lastAxis = otherRegister.Axis;
                                                // LastAngle is set to the current position, so the
                                                // next tool set rotates only by the movement made
                                                // since this one.
                                                calculatorRegister.Calculator.LastAngle = calculatorRegister.ActualPosition.Value;
                                                // Leaving here skips both the orientation-head path
                                                // and the plain register update for this axis.
                                                continue;
                                            }
                                        }
                                    }

                                    // When the orientation head belongs to this channel, offsets
                                    // are not applied per axis. They go into the vector for
                                    // Offcentering, and directions matching none of the three
                                    // cases are dropped.
                                    if (_InterpretationData.OrientationHead != null)
                                    {
                                        if (_InterpretationData.OrientationHead.ChannelIndex == _InterpretationData.ActualChannel)
                                        {
                                            if (geometryAxis.Item2.Direction == EnumAxisDirection.X)
                                            {
                                                offcenteringValue.X = offset;
                                            }
                                            else if ((int)geometryAxis.Item2.Direction == EmbeddedDataReader.GetInt(88848))
                                            {
                                                offcenteringValue.Y = offset;
                                            }
                                            else if ((int)geometryAxis.Item2.Direction == EmbeddedDataReader.GetInt(88852))
                                            {
                                                offcenteringValue.Z = offset;
                                            }
                                            continue;
                                        }
                                    }

                                    // Plain path: the register gets the adjusted value, and
                                    // PartialValue records the offset that was subtracted.
                                    axisRegister.SetValue(value);
                                    axisRegister.PartialValue = offset;
                                }
                            }
                            else
                            {
                                // Without geometry values, only the tool length is stored, on the
                                // channel axis matching the mode axis's AxisType.
                                Tuple<int, Axis> modeTypeAxis = actualChannel.GetAxisByType(modeAxis.Value.Item2.AxisType);
                                _InterpretationData.GetAxisRegister(_InterpretationData.ActualChannel, modeTypeAxis.Item2.Name).ToolOffset = toolInformation.Length;
                            }
                        }
                    }

                    // The collected offsets are applied once, after every mode axis has
                    // contributed its component.
                    if (_InterpretationData.OrientationHead != null)
                    {
                        if (_InterpretationData.OrientationHead.ChannelIndex == _InterpretationData.ActualChannel)
                        {
                            Offcentering(_InterpretationData, offcenteringValue);
                        }
                    }

                    // One error is added for each mirrored axis that the tool also marks as
                    // oriented.
                    foreach (Axis axis in actualChannel.MirroredAxes)
                    {
                        if (actualChannel.ToolOrientedAxes.Contains(axis))
                        {
                            List<InterpreterException> resultErrors = results.Errors;
                            InterpreterException exception = InterpreterExceptionFactory.CreateGeneralException(StringResources.GetMessage(17213), null);
                            exception.SetData(GetCurrentExceptionData());
                            resultErrors.Add(exception);
                        }
                    }

                    // A CalculatorIndex at or above an embedded threshold needs a channel
                    // calculator with that ToolIndex. Otherwise a warning naming the tool is tied
                    // to the ToolNumber code element.
                    if (toolInformation.CalculatorIndex >= EmbeddedDataReader.GetInt(88856))
                    {
                        if (_InterpretationData.Machine.Structure.GetChannel(_InterpretationData.ActualChannel).Calculators.FirstOrDefault(positionCalculator => positionCalculator.ToolIndex == toolInformation.CalculatorIndex) == null)
                        {
                            List<Object> error = new List<Object>();
                            error.Add(actualChannel.ToolManager.PostCodeTool);
                            List<Object> param1 = error;

                            List<InterpreterException> resultWarnings = results.Warnings;
                            InterpreterException exception = InterpreterExceptionFactory.CreateGeneralException(StringResources.GetMessage(17310), param1.ToArray());
                            exception.SetParameterElement(ToolNumber.CodeElement);
                            exception.SetData(GetCurrentExceptionData());
                            resultWarnings.Add(exception);
                        }
                    }
                }
                else if (!_InterpretationData.Machine.ToolCheckDisabled)
                {
                    // The two errors are told apart by whether the table has the key tool·m with
                    // no geometry added; m is an embedded multiplier.
                    if (tools.ContainsKey(actualChannel.ToolManager.PostCodeTool * EmbeddedDataReader.GetInt(88860)))
                    {
                        List<InterpreterException> resultErrors = results.Errors;
                        InterpreterException exception = InterpreterExceptionFactory.CreateGeneralException(StringResources.GetMessage(17389), null);
                        exception.SetData(GetCurrentExceptionData());
                        resultErrors.Add(exception);
                    }
                    else
                    {
                        List<InterpreterException> resultErrors = results.Errors;
                        InterpreterException exception = InterpreterExceptionFactory.CreateGeneralException(StringResources.GetMessage(13120), null);
                        exception.SetData(GetCurrentExceptionData());
                        resultErrors.Add(exception);
                    }
                }
                else
                {
                    // When tool checking is disabled and the key is missing, the error carries the
                    // tool number and the channel index.
                    List<Object> values = new List<Object>();
                    values.Add(actualChannel.ToolManager.PostCodeTool);
                    values.Add(_InterpretationData.ActualChannel);
                    List<Object> param = values;

                    List<InterpreterException> resultErrors = results.Errors;
                    InterpreterException exception = InterpreterExceptionFactory.CreateGeneralException(StringResources.GetMessage(17484), param.ToArray());
                    exception.SetData(GetCurrentExceptionData());
                    resultErrors.Add(exception);
                }
            }

            // The pause receives the machine's COM object, this function and the caller counter as
            // it stands before the increment below.
            MachinePause toolSetReferencePause = new MachinePause();
            toolSetReferencePause.SetComObject(_InterpretationData.Machine.ComObject);
            toolSetReferencePause.SetFunction(this);
            toolSetReferencePause.SetCallerCounter(_InterpretationData.GetCallerCounter());

            // Obtiene el bloque de acciones de la pausa
            ActionBlock actionBlock = toolSetReferencePause.GetActionBlock();

            // Obtiene los datos generales
            InterpretationDataGeneral interpretationDataGeneral = _InterpretationData;
            // Incrementa el contador de llamadas
            int callerCounter = interpretationDataGeneral.GetCallerCounter();
            // The counter is advanced only after the pause has captured it, so the pause keeps the
            // earlier count.
            interpretationDataGeneral.SetCallerCounter(callerCounter + EmbeddedDataReader.GetInt(88864));

            // Añade el bloque de acciones al resultado
            results.Actions.Add(actionBlock);

            // The end geometry is taken after all register changes, so the result records the
            // state both before and after the tool set.
            results.SetEndExecuteData(_InterpretationData.GetActualGeometryData());

            // A single result is returned in a list to match the base class signature.
            List<InterpreterResult> resultsList = new List<InterpreterResult>();
            resultsList.Add(results);

            return resultsList;
        }

        /// <summary>
        /// Establece la orientación para el eje.
        /// </summary>
        /// <param name="_AxisObject">Representa el eje que se va a posicionar.</param>
        /// <param name="_GeometryValues">Representa los valores geométricos del eje.</param>
        /// <param name="_InterpretationData">Datos procesados.</param>
        private static void SetOrientation(Tuple<int, Axis> _AxisObject, GeometryValues _GeometryValues, InterpretationDataGeneral _InterpretationData)
        {
            // The R values go to the current channel, whichever channel the adjusted axis belongs
            // to.
            InterpretationDataChannel channel = _InterpretationData.InterpretationSpace.Channels[_InterpretationData.ActualChannel];

            // The three direction tests are independent. Each matching direction adds two R
            // values, one carrying the geometry value and one a fixed embedded value; other
            // directions add none.
            if (_AxisObject.Item2.Direction == EnumAxisDirection.X)
            {
                VariableValue orientationValue = VariableValue.CreateInstance(EmbeddedDataReader.GetInt(88868), _GeometryValues.Value);

                channel.AddRValue(orientationValue);

                orientationValue = VariableValue.CreateInstance(EmbeddedDataReader.GetInt(88872), EmbeddedDataReader.GetDouble(88876));

                channel.AddRValue(orientationValue);
            }

            if ((int)_AxisObject.Item2.Direction == EmbeddedDataReader.GetInt(88884))
            {
                VariableValue orientationValue = VariableValue.CreateInstance(EmbeddedDataReader.GetInt(88888), _GeometryValues.Value);

                channel.AddRValue(orientationValue);

                orientationValue = VariableValue.CreateInstance(EmbeddedDataReader.GetInt(88892), EmbeddedDataReader.GetDouble(88896));

                channel.AddRValue(orientationValue);
            }

            if ((int)_AxisObject.Item2.Direction == EmbeddedDataReader.GetInt(88904))
            {
                VariableValue orientationValue = VariableValue.CreateInstance(EmbeddedDataReader.GetInt(88908), _GeometryValues.Value);

                channel.AddRValue(orientationValue);

                orientationValue = VariableValue.CreateInstance(EmbeddedDataReader.GetInt(88912), EmbeddedDataReader.GetDouble(88916));

                channel.AddRValue(orientationValue);
            }
        }

        /// <summary>
        /// Desplaza el centro.
        /// </summary>
        /// <param name="_InterpretationData">Datos generales.</param>
        /// <param name="_PointValue">Tupla de coordenadas</param>
        private void Offcentering(InterpretationDataGeneral _InterpretationData, Vector3D _PointValue)
        {
            InterpretationDataChannel channel = _InterpretationData.InterpretationSpace.Channels[_InterpretationData.ActualChannel];

            // The collected offsets are rotated by the head's matrix for its rotation axis
            // orientation and angle. Vector3D.Multiply ignores the matrix's translation part.
            Matrix3D matrix = _InterpretationData.OrientationHead.GetRotationMatrix(_InterpretationData.OrientationHead.RotationRegister.Axis.Orientation, _InterpretationData.OrientationHead.Angle);
            Vector3D offcenteringValue = Vector3D.Multiply(_PointValue, matrix);

            // Obtiene los ejes de posicionamiento
            Tuple<int, Axis> mX = channel.GetAxisByDirection((EnumAxisDirection)EmbeddedDataReader.GetInt(88936));
            // The target axes are found by embedded directions; if any one is missing, the whole
            // displacement is dropped.
            Tuple<int, Axis> mY = channel.GetAxisByDirection((EnumAxisDirection)EmbeddedDataReader.GetInt(88940));
            Tuple<int, Axis> mZ = channel.GetAxisByDirection((EnumAxisDirection)EmbeddedDataReader.GetInt(88944));

            // Si alguno de los valores de los ejes es null no se realiza el desplazamiento
            if (mX == null || mY == null || mZ == null)
            {
                return;
            }

            // Each register is read from the channel that owns its axis, which may differ from the
            // current channel.
            var X = _InterpretationData.InterpretationSpace.Channels[mX.Item1].AxisRegisters.FirstOrDefault(register => register.Key == mX.Item2);
            AxisRegister axisRegisterX = X.Value;

            var Y = _InterpretationData.InterpretationSpace.Channels[mY.Item1].AxisRegisters.FirstOrDefault(register => register.Key == mY.Item2);
            AxisRegister axisRegisterY = Y.Value;

            var Z = _InterpretationData.InterpretationSpace.Channels[mZ.Item1].AxisRegisters.FirstOrDefault(register => register.Key == mZ.Item2);
            AxisRegister axisRegisterZ = Z.Value;

            // Realiza el offcentering
            axisRegisterX.SetValue(axisRegisterX.GetValue() - offcenteringValue.X);
            // Each rotated component is subtracted from its register and stored as PartialValue,
            // like the per-axis offsets in Interprete.
            axisRegisterX.PartialValue = offcenteringValue.X;

            axisRegisterY.SetValue(axisRegisterY.GetValue() - offcenteringValue.Y);
            axisRegisterY.PartialValue = offcenteringValue.Y;

            axisRegisterZ.SetValue(axisRegisterZ.GetValue() - offcenteringValue.Z);
            axisRegisterZ.PartialValue = offcenteringValue.Z;
        }

        /// <summary>
        /// Busca el registro del otro eje.
        /// </summary>
        /// <param name="_InterpretationData">Datos generales.</param>
        /// <param name="_AxisRegister">Registro del eje del cabezal.</param>
        /// <returns>Registro del otro eje.</returns>
        protected AxisRegister SearchOtherAxisRegister(InterpretationDataGeneral _InterpretationData, AxisRegister _AxisRegister)
        {
            // The method returns null when the channel has no axis in the partner direction, and
            // the calculator path in Interprete then skips the axis.
            AxisRegister axisRegister = null;

            InterpretationDataChannel channel = _InterpretationData.InterpretationSpace.Channels[_InterpretationData.ActualChannel];
            // The partner direction is one of two embedded values, chosen by whether the given
            // axis has a third embedded direction.
            EnumAxisDirection direction = (EnumAxisDirection)((int)_AxisRegister.Axis.Direction == EmbeddedDataReader.GetInt(88924) ?
                EmbeddedDataReader.GetInt(88932) : EmbeddedDataReader.GetInt(88928));

            Tuple<int, Axis> axis = channel.GetAxisByDirection(direction);

            if (axis != null)
            {
                // The register comes from the channel that GetAxisByDirection reports for the
                // axis.
                axisRegister = _InterpretationData.GetAxisRegister(axis.Item1, axis.Item2.Name);
            }

            return axisRegister;
        }

        /// <summary>
        /// Crea una instancia de la función.
        /// </summary>
        /// <param name="_FunctionCodeElement">Token con la información de la función a crear.</param>
        /// <returns>Función creada.</returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // The constructor creates both parameter objects before
            // InitializeFunctionFromCodeElement fills the instance from the token.
            ToolSetFunction instance = new ToolSetFunction();

            // Inicializa la instancia con los datos del token.
            InterpretationUtils.InitializeFunctionFromCodeElement(instance, _FunctionCodeElement);

            return instance;
        }
        #endregion
    }
}
