/*
 * Interprets a B-axis settings command on the current channel and returns its outcome as a single
 * InterpreterResult. Interprete first resolves the active mode, falling back to a default when
 * that parameter is absent. Mode 0 writes the axis registers held in the shared
 * InterpretationData.AxisRegisterDictionary back into their channels, then clears that store and
 * the channel's B-axis settings. The two activation modes check the tool and geometry against the
 * machine tool list and record the registers of the X, Y and Z path axes in that same store. They
 * then check the optional parameters against their allowed values and mark machine coordinates as
 * programmed, so a later mode 0 restores what this branch saved. Problems become diagnostics on
 * the result rather than thrown exceptions, and any other mode yields a not-supported diagnostic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.SwissDecoBAxis
{
    using Resources = Obnotec.TISIS.ISOAnalyzer.Functions.Resources.Resources;

    [Function(Description = "ISOAnalyzerBAxisFunctionSettingsDescription", Name = "ISOAnalyzerBAxisFunctionSettingsName")]
    public partial class BAxisFunctionSettingsSwissDeco : SimpleFunction
    {
        #region Parameters

        /// <summary>
        /// Selects the branch in Interprete: 0 deactivates, DefaultHelicalActiveMode or 2
        /// activates, and anything else is reported as unsupported. When the parameter is omitted,
        /// Interprete uses DefaultHelicalActiveMode.
        /// </summary>
        private FunctionParameter<int> _ActiveMode;
        [FunctionParameter(Description = "ISOAnalyzerBAxisFunctionSettingsDeactivationModeDescription", LineOrder = 1,
            IsOptional = true, Name = "ISOAnalyzerBAxisFunctionSettingsDeactivationModeName")]
        public FunctionParameter<int> ActiveMode
        {
            get => _ActiveMode;
            set => _ActiveMode = value;
        }
        /// <summary>
        /// The attribute does not mark this parameter optional, but Interprete still tolerates its
        /// absence by adding a ParameterMissing diagnostic and keeping DefaultHelicalToolNumber.
        /// </summary>
        private FunctionParameter<int> _ToolNumber;
        [FunctionParameter(IsToolNumber = true, LineOrder = 2, Name = "ISOAnalyzerBAxisFunctionSettingsToolNumberName")]
        public FunctionParameter<int> ToolNumber
        {
            get { return _ToolNumber; }
            set { _ToolNumber = value; }
        }
        /// <summary>
        /// Optional geometry number, combined with the tool number to form the key looked up in the
        /// machine tool list.
        /// </summary>
        private FunctionParameter<int> _ToolCorrector;
        [FunctionParameter(IsOptional = true, LineOrder = 3, IsGeometryNumber = true,
            Name = "ISOAnalyzerBAxisFunctionSettingsGeometryNumberName")]
        public FunctionParameter<int> ToolCorrector
        {
            get { return _ToolCorrector; }
            set { _ToolCorrector = value; }
        }

        /// <summary>
        /// X, Y, Z and Angle are only checked for presence, and only in PositionedActiveMode;
        /// Interprete never reads their values.
        /// </summary>
        private FunctionParameter<double> _XPosition;
        [FunctionParameter(LineOrder = 4, UnitType = EnumUnitType.Length, Name = "ISOAnalyzerBAxisFunctionSettingsXPositionName")]
        public FunctionParameter<double> XPosition
        {
            get { return _XPosition; }
            set { _XPosition = value; }
        }

        private FunctionParameter<double> _YPosition;
        [FunctionParameter(LineOrder = 5, UnitType = EnumUnitType.Length, Name = "ISOAnalyzerBAxisFunctionSettingsYPositionName")]
        public FunctionParameter<double> YPosition
        {
            get { return _YPosition; }
            set { _YPosition = value; }
        }

        private FunctionParameter<double> _ZPosition;
        [FunctionParameter(LineOrder = 6, UnitType = EnumUnitType.Length, Name = "ISOAnalyzerBAxisFunctionSettingsZPositionName")]
        public FunctionParameter<double> ZPosition
        {
            get { return _ZPosition; }
            set { _ZPosition = value; }
        }

        private FunctionParameter<double> _Angle;
        [FunctionParameter(LineOrder = 7, UnitType = EnumUnitType.Angle, Name = "ISOAnalyzerBAxisFunctionSettingsAngleName")]
        public FunctionParameter<double> Angle
        {
            get { return _Angle; }
            set { _Angle = value; }
        }

        /// <summary>
        /// Accepted values are StringResources.InvertedGeometryOff and InvertedGeometryOn; any
        /// other value gives a ParameterValueOutOfRange diagnostic.
        /// </summary>
        private FunctionParameter<int> _InvertedGeometry;
        [FunctionParameter(Description = "ISOAnalyzerBAxisFunctionSettingInvertedGeometryDescription", LineOrder = 8,
            IsOptional = true, Name = "ISOAnalyzerBAxisFunctionSettingInvertedGeometry")]
        public FunctionParameter<int> InvertedGeometry
        {
            get { return _InvertedGeometry; }
            set { _InvertedGeometry = value; }
        }

        /// <summary>
        /// Declared as an int although its unit type is Angle; only 0 and
        /// StringResources.MaximumToolAngle pass validation.
        /// </summary>
        private FunctionParameter<int> _ToolAngle;
        [FunctionParameter(IsOptional = true, LineOrder = 9, UnitType = EnumUnitType.Angle,
            Name = "ISOAnalyzerBAxisFunctionSettingToolAngle")]
        public FunctionParameter<int> ToolAngle
        {
            get { return _ToolAngle; }
            set { _ToolAngle = value; }
        }

        /// <summary>
        /// Only 0 and StringResources.DefaultHelicalPivotingPointCenter pass validation.
        /// </summary>
        private FunctionParameter<int> _PivotingPoint;
        [FunctionParameter(Description = "ISOAnalyzerBAxisFunctionSettingPivotingPointDescription", LineOrder = 10, IsOptional = true,
            Name = "ISOAnalyzerBAxisFunctionSettingPivotingPoint")]
        public FunctionParameter<int> PivotingPoint
        {
            get => _PivotingPoint;
            set => _PivotingPoint = value;
        }

        #endregion

        /// <summary>
        /// Every backing field gets an instance here, so Interprete can hand any parameter to
        /// FieldIncluded. The same Resources values reappear as the detail text of the
        /// missing-parameter and out-of-range diagnostics.
        /// </summary>
        public BAxisFunctionSettingsSwissDeco()
        {
            _ActiveMode = new FunctionParameter<int>(Resources.ISOAnalyzerBAxisFunctionSettingDefaultActivationMode);
            _ToolNumber = new FunctionParameter<int>(Resources.ISOAnalyzerBAxisFunctionSettingDefaultToolNumber);
            _ToolCorrector = new FunctionParameter<int>(Resources.ISOAnalyzerBAxisFunctionSettingDefaultGeometryNumber);
            _XPosition = new FunctionParameter<double>(Resources.ISOAnalyzerBAxisFunctionSettingDefaultXPosition);
            _YPosition = new FunctionParameter<double>(Resources.ISOAnalyzerBAxisFunctionSettingDefaultYPosition);
            _ZPosition = new FunctionParameter<double>(Resources.ISOAnalyzerBAxisFunctionSettingDefaultZPosition);
            _Angle = new FunctionParameter<double>(Resources.ISOAnalyzerBAxisFunctionSettingDefaultAngle);
            _InvertedGeometry = new FunctionParameter<int>(Resources.ISOAnalyzerBAxisFunctionSettingDefaultInvertedGeometry);
            _ToolAngle = new FunctionParameter<int>(Resources.ISOAnalyzerBAxisFunctionSettingDefaultToolAngle);
            _PivotingPoint = new FunctionParameter<int>(Resources.ISOAnalyzerBAxisFunctionSettingDefaultPivotingPoint);
        }

        /// <summary>
        /// Builds exactly one result and adds every problem to result.Diagnostic, so the caller
        /// always receives a one-element list. Parameter values are read through
        /// GetFunctionParameterValue, which is also given the result.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            #region Aux

            // Finds the current channel's entry with a linear search over Channels; the B-axis and
            // machine-coordinate flags below are written to this channel.
            var channel = _InterpretationData.Channels
                .FirstOrDefault(m_KeyPair => m_KeyPair.Key == _InterpretationData.CurrentChannel).Value;
            InterpreterResult result = new InterpreterResult();
            result.Function = this;
            result.OriginalToken = _InterpretationData.CurrentToken;
            Int32 activeMode;
            // An omitted mode behaves exactly like an explicit DefaultHelicalActiveMode, which
            // falls into the activation branch.
            if (FieldIncluded(ActiveMode))
                activeMode = GetFunctionParameterValue<Int32>(ActiveMode, _InterpretationData, result);
            else
                activeMode = StringResources.DefaultHelicalActiveMode;

            #endregion

            // 0: Deactivate B Axis
            if (activeMode == 0)
            {
                // Restore the saved axis registers in their channels.
                foreach (var savedRegister in _InterpretationData.AxisRegisterDictionary)
                {
                    // Each saved register is returned to the channel named by its own axis, not to
                    // the current one. If that channel or its current register is missing, the
                    // entry is skipped and is lost when the store is cleared below.
                    var axisChannel = _InterpretationData.Channels
                        .FirstOrDefault(m_KeyPair => m_KeyPair.Key == savedRegister.Axis.Channel).Value;
                    if (axisChannel == null) continue;
                    var currentRegister = axisChannel.AxisRegisterDictionary
                        .FirstOrDefault(m_Kp => m_Kp.Key == savedRegister.Axis).Value;
                    if (currentRegister == null) continue;
                    // Removing first keeps the following Add from meeting an existing key, so the
                    // saved register replaces the live one.
                    axisChannel.AxisRegisterDictionary.Remove(currentRegister.Axis);
                    axisChannel.AxisRegisterDictionary.Add(savedRegister.Axis, savedRegister);
                }
                // Emptying the store keeps a later deactivation from restoring the same snapshot
                // again, and lets the next activation start with no entries.
                _InterpretationData.AxisRegisterDictionary.Clear();

                // IsActive is lowered before the reference is dropped, so any other holder of this
                // settings object sees it as inactive.
                if (channel.BAxisSettings != null)
                {
                    channel.BAxisSettings.IsActive = StringResources.DeactivatedBAxisSettingsActive != 0;
                    channel.BAxisSettings = null;
                }
                channel.IsMachineCoordinateProgrammed = StringResources.DeactivatedMachineCoordinateProgrammed != 0;
            }

            else if (activeMode == StringResources.DefaultHelicalActiveMode || activeMode == 2)
            {
                // The defaults only survive when their parameters are omitted. The tool-list check
                // below is skipped without an explicit tool number, so the default tool number is
                // never looked up.
                var toolNumber = StringResources.DefaultHelicalToolNumber;
                var toolCorrector = StringResources.DefaultHelicalToolCorrector;
                if (FieldIncluded(ToolNumber))
                {
                    toolNumber =
                        GetFunctionParameterValue<Int32>(ToolNumber, _InterpretationData, result);
                }
                else
                {
                    // Reports the missing tool number against the whole function code element,
                    // because no parameter element exists to point at.
                    var details = new List<object> { Resources.ISOAnalyzerBAxisFunctionSettingDefaultToolNumber };
                    InterpreterException missingToolNumber = new InterpreterException(StringResources.ParameterMissing, details.ToArray());
                    missingToolNumber.CodeElement = FunctionCodeElement;
                    result.Diagnostic.Add(missingToolNumber);
                }
                if (FieldIncluded(ToolCorrector))
                {
                    toolCorrector =
                    GetFunctionParameterValue<Int32>(ToolCorrector, _InterpretationData, result);
                }

                var toolList = _InterpretationData.Machine.ToolList;

                // The lookup key is toolNumber * MaximumNumberOfCorrectors + toolCorrector. For
                // example, with a factor of 10, tool 3 and corrector 2 give key 32. An omitted
                // corrector still takes part, using DefaultHelicalToolCorrector.
                if (FieldIncluded(ToolNumber) &&
                    !toolList.ContainsKey(toolNumber * StringResources.MaximumNumberOfCorrectors+toolCorrector))
                {
                    InterpreterException toolException;
                    // The failed key is classified by probing the requested tool's base key. If that
                    // key is missing the tool itself is unknown, otherwise only the geometry is.
                    if (!toolList.ContainsKey(toolNumber * StringResources.ActiveToolKeyFactor))
                    {
                        // Both outcomes attach the error to the tool number element, even when
                        // only the geometry is missing.
                        toolException = new InterpreterException(StringResources.ToolNotDefined, null);
                        toolException.ParameterCodeElement = ToolNumber.CodeElement;
                    }
                    else
                    {
                        toolException = new InterpreterException(StringResources.GeometryNotDefined, null);
                        toolException.ParameterCodeElement = ToolNumber.CodeElement;
                    }
                    result.Diagnostic.Add(toolException);
                }

                // Save the registers of the linear axes of the path.
                foreach (var pathParameter in channel.PathParameters)
                {
                    // Only the linear path axes are saved; path parameters under any other
                    // direction key are ignored.
                    if (!(pathParameter.Key == EnumAxisDirection.X ||
                          pathParameter.Key == EnumAxisDirection.Y ||
                          pathParameter.Key == EnumAxisDirection.Z)) continue;
                    // The register is located by the pair's first item and the name of its second.
                    // An axis with no register is skipped, so it will not be restored on
                    // deactivation.
                    var axisRegister = _InterpretationData.GetAxisRegister(pathParameter.Value.Item1,
                        pathParameter.Value.Item2.Name);
                    if (axisRegister != null)
                    {
                        // Stores what GetCopy returns; mode 0 later writes these entries back into
                        // their channels.
                        _InterpretationData.AxisRegisterDictionary.Add(
                            (AxisRegister)axisRegister.GetCopy());
                    }
                }

                // In positioned mode each of X, Y, Z and Angle must be written. An omission only
                // adds a diagnostic and does not stop the activation.
                if (activeMode == StringResources.PositionedActiveMode)
                {
                    if (!FieldIncluded(XPosition))
                    {
                        var details = new List<object> { Resources.ISOAnalyzerBAxisFunctionSettingDefaultXPosition };
                        InterpreterException missingXPosition = new InterpreterException(StringResources.ParameterMissing, details.ToArray());
                        missingXPosition.CodeElement = FunctionCodeElement;
                        result.Diagnostic.Add(missingXPosition);
                    }
                    if (!FieldIncluded(YPosition))
                    {
                        var details = new List<object> { Resources.ISOAnalyzerBAxisFunctionSettingDefaultYPosition };
                        InterpreterException missingYPosition = new InterpreterException(StringResources.ParameterMissing, details.ToArray());
                        missingYPosition.CodeElement = FunctionCodeElement;
                        result.Diagnostic.Add(missingYPosition);
                    }
                    if (!FieldIncluded(ZPosition))
                    {
                        var details = new List<object> { Resources.ISOAnalyzerBAxisFunctionSettingDefaultZPosition };
                        InterpreterException missingZPosition = new InterpreterException(StringResources.ParameterMissing, details.ToArray());
                        missingZPosition.CodeElement = FunctionCodeElement;
                        result.Diagnostic.Add(missingZPosition);
                    }
                    if (!FieldIncluded(Angle))
                    {
                        var details = new List<object> { Resources.ISOAnalyzerBAxisFunctionSettingDefaultAngle };
                        InterpreterException missingAngle = new InterpreterException(StringResources.ParameterMissing, details.ToArray());
                        missingAngle.CodeElement = FunctionCodeElement;
                        result.Diagnostic.Add(missingAngle);
                    }
                }

                // An omitted value takes DefaultHelicalInvertedGeometry. The out-of-range detail
                // joins the parameter label with the rejected value, for example the label
                // followed by "5".
                int invertedGeometry = FieldIncluded(InvertedGeometry)
                    ? GetFunctionParameterValue<Int32>(InvertedGeometry, _InterpretationData, result)
                    : StringResources.DefaultHelicalInvertedGeometry;
                if (invertedGeometry != StringResources.InvertedGeometryOff &&
                    invertedGeometry != StringResources.InvertedGeometryOn)
                {
                    var details = new List<object> { Resources.ISOAnalyzerBAxisFunctionSettingDefaultInvertedGeometry + invertedGeometry.ToString() };
                    InterpreterException invertedGeometryException = new InterpreterException(StringResources.ParameterValueOutOfRange, details.ToArray());
                    invertedGeometryException.CodeElement = FunctionCodeElement;
                    result.Diagnostic.Add(invertedGeometryException);
                }

                // ToolAngle follows the same pattern: the default applies when omitted, and only 0
                // or MaximumToolAngle is accepted.
                int toolAngle = FieldIncluded(ToolAngle)
                    ? GetFunctionParameterValue<Int32>(ToolAngle, _InterpretationData, result)
                    : StringResources.DefaultHelicalToolAngle;
                if (toolAngle != 0 && toolAngle != StringResources.MaximumToolAngle)
                {
                    var details = new List<object> { Resources.ISOAnalyzerBAxisFunctionSettingDefaultToolAngle + toolAngle.ToString() };
                    InterpreterException toolAngleException = new InterpreterException(StringResources.ParameterValueOutOfRange, details.ToArray());
                    toolAngleException.CodeElement = FunctionCodeElement;
                    result.Diagnostic.Add(toolAngleException);
                }

                // An omitted value takes DefaultHelicalPivotingPoint; anything other than 0 or the
                // center value is reported.
                int pivotingPoint = FieldIncluded(PivotingPoint)
                    ? GetFunctionParameterValue<Int32>(PivotingPoint, _InterpretationData, result)
                    : StringResources.DefaultHelicalPivotingPoint;
                if (pivotingPoint != 0 && pivotingPoint != StringResources.DefaultHelicalPivotingPointCenter)
                {
                    var details = new List<object> { Resources.ISOAnalyzerBAxisFunctionSettingDefaultPivotingPoint + pivotingPoint.ToString() };
                    InterpreterException pivotingPointException = new InterpreterException(StringResources.ParameterValueOutOfRange, details.ToArray());
                    pivotingPointException.CodeElement = FunctionCodeElement;
                    result.Diagnostic.Add(pivotingPointException);
                }

                // Both flags are set even when diagnostics were added above. Validation errors
                // therefore never cancel the activation's effect on the channel.
                channel.IsMachineCoordinateProgrammed = true;
                channel.IsNewMachineCoordinateProgrammed = true;
            }
            else
            {
                // Reached for any mode that is neither 0 nor one of the two activation values. No
                // channel state is changed and no registers are saved.
                var diagnostic = result.Diagnostic;
                var notSupported = new InterpreterException(StringResources.FunctionalityNotDefinedOrSupported, null);
                notSupported.CodeElement = FunctionCodeElement;
                diagnostic.Add(notSupported);
            }

            // FinalToken is read again after all parameters have been evaluated, so the result
            // spans whatever tokens that evaluation advanced over.
            result.FinalToken = _InterpretationData.CurrentToken;
            List<InterpreterResult> results = new List<InterpreterResult>();
            results.Add(result);
            return results;
        }

        /// <summary>
        /// Returns a fresh instance carrying the constructor defaults, then applies the given code
        /// element through CopyProperties. This instance therefore serves only as a template for
        /// each call.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var function = new BAxisFunctionSettingsSwissDeco();
            function.CopyProperties(_FunctionCodeElement);
            return function;
        }
    }
}
