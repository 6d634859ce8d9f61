/*
 * Interprets a thread-milling mode function by expanding it into calls to other interpretable
 * functions and merging their actions into one result. Interprete reads the activation parameter
 * first. When that value is at or below an embedded threshold, it disables polygoning. Above the
 * threshold, it runs a fixed chain, in order: a tool selection, two spindle speed settings, a
 * pause, polygoning enabled with a diameter-based correction, another pause, a spindle speed
 * setting with the programmed material speed, and a final pause. Missing or insufficient
 * parameters are reported as exceptions on the returned result rather than thrown.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    using System.Collections.Generic;
    using System.Linq;
    using Singletons;
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Polygoning;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
    using SetSpindleRotationSpeed = Obnotec.TISIS.ISOAnalyzer.Functions.Spindle.SetSpindleRotationSpeedClockWise;

    [Function(Name = "ISOAnalyzerG953_ThreadMillingMode", HelpIdent = "G953")]
    public partial class ThreadMillingMode : SimpleFunction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ThreadMillingMode"/> class
        /// </summary>
        public ThreadMillingMode()
        {
            // Each parameter is created with a localized name, so the parameters can be matched
            // against the parsed code; the attribute on each property supplies its display order,
            // image and whether it may be omitted.
            this.ActiveMode = new FunctionParameter<int>(Strings.ISOAnalyzerSpecialFunctionActivationParameterName);

            this.MaterialSpindle = new FunctionParameter<int>(Strings.ISOAnalyzerSpecialFunctionMaterialSpindleName);

            this.MaterialSpeed = new FunctionParameter<double>(Strings.ISOAnalyzerSpecialFunctionMaterialSpeedName);

            this.ToolRotation = new FunctionParameter<int>(Strings.ISOAnalyzerSpecialFunctionToolRotationName);

            this.Dephasing = new FunctionParameter<double>(Strings.ISOAnalyzerSpecialFunctionDephasingName);

            this.ToolNumber = new FunctionParameter<int>(Strings.ISOAnalyzerToolT);

            this.ToolCorrector = new FunctionParameter<int>(Strings.ISOAnalyzerToolD);

            this.CustomRatio = new FunctionParameter<double>(Strings.ISOAnalyzerSpecialFunctionCustomerRatioName);
        }

        /// <summary>
        /// Gets or sets the active mode
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionActivationParameterName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G953_A_ALL.png", LineOrder = 1)]
        public FunctionParameter<int> ActiveMode { get; set; }

        /// <summary>
        /// Gets or sets the material spindle
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionMaterialSpindleName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G953_M_ALL.png", LineOrder = 2)]
        public FunctionParameter<int> MaterialSpindle { get; set; }

        /// <summary>
        /// Gets or sets the material speed
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionMaterialSpeedName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G953_S_ALL.png", LineOrder = 3, UnitType = EnumUnitType.SurfaceSpindleSpeed)]
        public FunctionParameter<double> MaterialSpeed { get; set; }

        /// <summary>
        /// Gets or sets the tool rotation
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionToolRotationName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G953_E_ALL.png", LineOrder = 4, IsOptional = true)]
        public FunctionParameter<int> ToolRotation { get; set; }

        /// <summary>
        /// Gets or sets the dephasing value
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionDephasingName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G953_F_ALL.png", LineOrder = 5, IsOptional = true, UnitType = EnumUnitType.Angle)]
        public FunctionParameter<double> Dephasing { get; set; }

        /// <summary>
        /// Gets or sets the tool number
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionToolNumberName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G953_T_ALL.png", LineOrder = 6, IsOptional = true)]
        public FunctionParameter<int> ToolNumber { get; set; }

        /// <summary>
        /// Gets or sets the tool corrector
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionToolCorrectorName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G953_D_ALL.png", LineOrder = 7, IsOptional = true)]
        public FunctionParameter<int> ToolCorrector { get; set; }

        /// <summary>
        /// Gets or sets the custom ratio
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionCustomerRatioName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G953_R_ALL.png", LineOrder = 8, IsOptional = true)]
        public FunctionParameter<double> CustomRatio { get; set; }

        /// <inheritdoc />
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // The channel is only read later when the tool number or corrector falls back to the
            // channel's active tool.
            InterpretationDataChannel interpretationDataChannel = _InterpretationData.InterpretationDataChannels.FirstOrDefault(channel => channel.Key == _InterpretationData.CurrentChannel).Value;

            InterpreterResult interpreterResult = new InterpreterResult();

            // The function's own code element stays on the result while the nested functions below
            // are interpreted, and it is removed again just before returning.
            interpreterResult.AddBeingExecuted(this);      

            interpreterResult.Add(_InterpretationData.GetCodeElement());

            // Without the activation parameter nothing is executed; only an exception is recorded
            // further down.
            if (this.HasFunctionParameter(this.ActiveMode))
            {
                // Evaluating a parameter may itself add exceptions to interpreterResult, which is
                // why the result is passed into every GetFunctionParameterValue call.
                int activeMode = this.GetFunctionParameterValue(this.ActiveMode, _InterpretationData, interpreterResult);
                // Both sides are cast to uint, so a negative mode compares as a very large
                // unsigned value rather than as a negative number.
                if ((uint)activeMode > (uint)EmbeddedDataReader.ReadInt32(114852))
                {
                    // Material spindle and material speed fall back to embedded defaults when
                    // omitted; the fallbacks only matter if they pass the thresholds checked next.
                    int materialSpindle = this.HasFunctionParameter(this.MaterialSpindle) ? this.GetFunctionParameterValue(this.MaterialSpindle, _InterpretationData, interpreterResult) : EmbeddedDataReader.ReadInt32(114856);
                    double materialSpeed = this.HasFunctionParameter(this.MaterialSpeed) ? this.GetFunctionParameterValue(this.MaterialSpeed, _InterpretationData, interpreterResult) : EmbeddedDataReader.ReadDouble(114860);
                    if (materialSpindle > EmbeddedDataReader.ReadInt32(114868) && materialSpeed > EmbeddedDataReader.ReadDouble(114872))
                    {
                        // T comes from the parameter when given, otherwise from the channel's
                        // active tool group.
                        int toolNumberT = this.HasFunctionParameter(this.ToolNumber) ? this.GetFunctionParameterValue(this.ToolNumber, _InterpretationData, interpreterResult) : FunctionParameter<int>.GetFunctionParameterValue(interpretationDataChannel.ActiveToolGroup);
                        // D is taken from the parameter only when both T and D are programmed; in
                        // every other case it comes from the channel's active tool number, so a
                        // programmed D without T is ignored.
                        int toolNumberD = this.HasFunctionParameter(this.ToolNumber) && this.HasFunctionParameter(this.ToolCorrector) ? this.GetFunctionParameterValue(this.ToolCorrector, _InterpretationData, interpreterResult) : FunctionParameter<int>.GetFunctionParameterValue(interpretationDataChannel.ActiveToolNumber);

                        // A programmed T without D is reported as an error, but interpretation
                        // continues using the active tool number as D.
                        if (this.HasFunctionParameter(this.ToolNumber) && !this.HasFunctionParameter(this.ToolCorrector))
                        {
                            List<InterpreterException> exceptionList = interpreterResult.Exception;
                            InterpreterException interpreterException = new InterpreterException(Common.Utils.Strings.ISOAnalyzerToolNotInformed, null);
                            interpreterException.CodeElement = this.GetFunctionCodeElement();
                            exceptionList.Add(interpreterException);
                        }

                        // Both the tool rotation and the dephasing are optional; when omitted,
                        // embedded defaults are used.
                        int toolValue = this.HasFunctionParameter(this.ToolRotation) ? this.GetFunctionParameterValue(this.ToolRotation, _InterpretationData, interpreterResult) : EmbeddedDataReader.ReadInt32(114880);
                        double dephasingValue = this.HasFunctionParameter(this.Dephasing) ? this.GetFunctionParameterValue(this.Dephasing, _InterpretationData, interpreterResult) : EmbeddedDataReader.ReadDouble(114884);

                        // Combines T and D into the key used for the tool information lookup
                        // below: T is scaled by an embedded factor and D is added, so T = 3 and D
                        // = 2 give three times the factor plus 2.
                        int toondesch = toolNumberT * EmbeddedDataReader.ReadInt32(114892) + toolNumberD;

                        // The tool selection is interpreted first so its actions lead the
                        // sequence, ahead of any spindle or polygoning action.
                        ToolSetFunction toolSetFunction = new ToolSetFunction();
                        toolSetFunction.CreateCodeElementForFunction(this.GetFunctionCodeElement());
                        toolSetFunction.AddParameter(new ParameterCodeElement(Strings.ISOAnalyzerToolT, toolNumberT, null));
                        toolSetFunction.AddParameter(new ParameterCodeElement(Strings.ISOAnalyzerToolD, toolNumberD, null));

                        // The lazily produced results are materialized once so that actions and
                        // exceptions are read from the same set of results instead of interpreting
                        // the function twice.
                        List<InterpreterResult> tmres1 = toolSetFunction.Interprete(_InterpretationData).ToList();
                        foreach (ActionBlock actionBlock in tmres1.SelectMany(result => result.Actions))
                        {
                            interpreterResult.Actions.Add(actionBlock);
                        }

                        interpreterResult.Exception.AddRange(tmres1.SelectMany(result => result.Exception));

                        IDictionary<int, ToolInformation> toolInformationD = _InterpretationData.MachineInformation.ToolInformation;

                        // A key with no entry in the machine's tool table falls back to an
                        // embedded default diameter instead of failing.
                        double diameter = toolInformationD.ContainsKey(toondesch) ? toolInformationD[toondesch].Diameter : EmbeddedDataReader.ReadDouble(114896);

                        // A programmed custom ratio replaces the looked-up diameter entirely; it
                        // is not combined with it.
                        diameter = this.HasFunctionParameter(this.CustomRatio) ? this.GetFunctionParameterValue(this.CustomRatio, _InterpretationData, interpreterResult) : diameter;

                        // The cast truncates toward zero and keeps the sign, so 12.7 gives 12 and
                        // -12.7 gives -12.
                        int intDiameter = (int)diameter;
                        diameter = System.Math.Abs(diameter);
                        // When the tool rotation differs from an embedded reference value, the
                        // correction is negated, so 12 becomes -12.
                        if (toolValue != EmbeddedDataReader.ReadInt32(114904))
                        {
                            intDiameter = -intDiameter;
                        }

                        // Derived from the current channel number scaled by one embedded constant
                        // plus another, so each channel addresses its own spindle.
                        int Qteo = _InterpretationData.CurrentChannel * EmbeddedDataReader.ReadInt32(114908) + EmbeddedDataReader.ReadInt32(114912);

                        SetSpindleRotationSpeed setSpindleRotationSpeed = new SetSpindleRotationSpeed();
                        setSpindleRotationSpeed.CreateCodeElementForFunction(this.GetFunctionCodeElement());
                        // The same derived value is passed as both the speed and the spindle
                        // number of this first spindle setting.
                        setSpindleRotationSpeed.AddParameter(new ParameterCodeElement(Strings.ISOAnalyzerSpecialFunctionSpindleSpeedParameterName, Qteo, null));
                        setSpindleRotationSpeed.AddParameter(new ParameterCodeElement(Strings.ISOAnalyzerSpecialFunctionMaterialSpeedName, EmbeddedDataReader.ReadDouble(114916), null));
                        setSpindleRotationSpeed.AddParameter(new ParameterCodeElement(Strings.ISOAnalyzerSpecialFunctionSpindleNumberName, Qteo, null));

                        // Only the actions of this first spindle setting are merged; its
                        // exceptions are not added to the result.
                        IList<InterpreterResult> anyResult = setSpindleRotationSpeed.Interprete(_InterpretationData).ToList();

                        foreach (ActionBlock actionBlock in anyResult.SelectMany(result => result.Actions))
                        {
                            interpreterResult.Actions.Add(actionBlock);
                        }

                        setSpindleRotationSpeed = new SetSpindleRotationSpeed();
                        if (materialSpindle % EmbeddedDataReader.ReadInt32(114924) == EmbeddedDataReader.ReadInt32(114928))
                        {
                            setSpindleRotationSpeed = new SetSpindleRotationSpeed();
                        }

                        string spindleSpeedParameterName = Strings.ISOAnalyzerSpecialFunctionSpindleSpeedParameterName;
                        // Integer division, so any remainder of the material spindle is dropped;
                        // the spindle number on the next lines is derived the same way.
                        int count = materialSpindle / EmbeddedDataReader.ReadInt32(114932);
                        setSpindleRotationSpeed.CreateCodeElementForFunction(this.GetFunctionCodeElement());
                        setSpindleRotationSpeed.AddParameter(new ParameterCodeElement(spindleSpeedParameterName, count, null));
                        // This second spindle setting uses an embedded material speed, not the
                        // programmed one; the programmed speed is applied only in the third
                        // setting further down.
                        setSpindleRotationSpeed.AddParameter(new ParameterCodeElement(Strings.ISOAnalyzerSpecialFunctionMaterialSpeedName, EmbeddedDataReader.ReadDouble(114936), null));
                        setSpindleRotationSpeed.AddParameter(new ParameterCodeElement(Strings.ISOAnalyzerSpecialFunctionSpindleNumberName, materialSpindle / EmbeddedDataReader.ReadInt32(114944), null));

                        anyResult = setSpindleRotationSpeed.Interprete(_InterpretationData).ToList();

                        foreach (ActionBlock actionBlock in anyResult.SelectMany(result => result.Actions))
                        {
                            interpreterResult.Actions.Add(actionBlock);
                        }

                        // Exceptions from this spindle setting are merged, unlike those of the
                        // first one.
                        interpreterResult.Exception.AddRange(anyResult.SelectMany(result => result.Exception));

                        // Inserts a pause with an embedded duration between the spindle settings
                        // and the polygoning activation; only its actions are merged.
                        PauseFunctionIsoC pauseFunctionIsoC1 = new PauseFunctionIsoC();
                        pauseFunctionIsoC1.CreateCodeElementForFunction(this.GetFunctionCodeElement());
                        pauseFunctionIsoC1.AddParameter(new ParameterCodeElement(Strings.ISOAnalyzerPauseFunctionParameter, EmbeddedDataReader.ReadDouble(114948), null));

                        foreach (ActionBlock actionBlock in pauseFunctionIsoC1.Interprete(_InterpretationData).SelectMany(result => result.Actions))
                        {
                            interpreterResult.Actions.Add(actionBlock);
                        }

                        EnablePolygoningFunction enablePolygoningFunction = new EnablePolygoningFunction();
                        enablePolygoningFunction.CreateCodeElementForFunction(this.GetFunctionCodeElement());
                        // Polygoning is enabled against an embedded reference spindle, with the
                        // signed, truncated diameter as the correction and the dephasing passed as
                        // an angle.
                        enablePolygoningFunction.AddParameter(new ParameterCodeElement(Strings.ISOAnalyzerSpecialFunctionReferenceSpindleName, EmbeddedDataReader.ReadInt32(114956), null));
                        enablePolygoningFunction.AddParameter(new ParameterCodeElement(Strings.ISOAnalyzerSpecialFunctionSpindleToPolygonCorrectionParameterName, intDiameter, null));
                        enablePolygoningFunction.AddParameter(new ParameterCodeElement(Strings.ISOAnalyzerSpecialFunctionCustomerRatioName, dephasingValue, EnumUnitType.Angle));

                        foreach (ActionBlock actionBlock in enablePolygoningFunction.Interprete(_InterpretationData).SelectMany(result => result.Actions))
                        {
                            interpreterResult.Actions.Add(actionBlock);
                        }

                        // A second pause, with its own embedded duration, separates the polygoning
                        // activation from the final spindle setting.
                        PauseFunctionIsoC pauseFunctionIsoC2 = new PauseFunctionIsoC();
                        pauseFunctionIsoC2.CreateCodeElementForFunction(this.GetFunctionCodeElement());
                        pauseFunctionIsoC2.AddParameter(new ParameterCodeElement(Strings.ISOAnalyzerPauseFunctionParameter, EmbeddedDataReader.ReadDouble(114960), null));

                        foreach (ActionBlock actionBlock in pauseFunctionIsoC2.Interprete(_InterpretationData).SelectMany(result => result.Actions))
                        {
                            interpreterResult.Actions.Add(actionBlock);
                        }

                        setSpindleRotationSpeed = new SetSpindleRotationSpeed();
                        if (materialSpindle % EmbeddedDataReader.ReadInt32(114968) == EmbeddedDataReader.ReadInt32(114972))
                        {
                            setSpindleRotationSpeed = new SetSpindleRotationSpeed();
                        }

                        spindleSpeedParameterName = Strings.ISOAnalyzerSpecialFunctionSpindleSpeedParameterName;
                        count = materialSpindle / EmbeddedDataReader.ReadInt32(114976);
                        setSpindleRotationSpeed.CreateCodeElementForFunction(this.GetFunctionCodeElement());
                        setSpindleRotationSpeed.AddParameter(new ParameterCodeElement(spindleSpeedParameterName, count, null));
                        // This final spindle setting applies the programmed or default material
                        // speed to the spindle derived from the material spindle.
                        setSpindleRotationSpeed.AddParameter(new ParameterCodeElement(Strings.ISOAnalyzerSpecialFunctionMaterialSpeedName, materialSpeed, null));
                        setSpindleRotationSpeed.AddParameter(new ParameterCodeElement(Strings.ISOAnalyzerSpecialFunctionSpindleNumberName, materialSpindle / EmbeddedDataReader.ReadInt32(114980), null));

                        anyResult = setSpindleRotationSpeed.Interprete(_InterpretationData).ToList();

                        foreach (ActionBlock actionBlock in anyResult.SelectMany(result => result.Actions))
                        {
                            interpreterResult.Actions.Add(actionBlock);
                        }

                        // Exceptions from the final spindle setting are merged here, so all errors
                        // from these spindle settings surface on the single returned result.
                        interpreterResult.Exception.AddRange(anyResult.SelectMany(result => result.Exception));

                        // A final pause with an embedded duration closes the sequence; only its
                        // actions are merged.
                        PauseFunctionIsoC pauseFunctionIsoC3 = new PauseFunctionIsoC();
                        pauseFunctionIsoC3.CreateCodeElementForFunction(this.GetFunctionCodeElement());
                        pauseFunctionIsoC3.AddParameter(new ParameterCodeElement(Strings.ISOAnalyzerPauseFunctionParameter, EmbeddedDataReader.ReadDouble(114984), null));

                        foreach (ActionBlock actionBlock in pauseFunctionIsoC3.Interprete(_InterpretationData).SelectMany(result => result.Actions))
                        {
                            interpreterResult.Actions.Add(actionBlock);
                        }
                    }
                    else if (materialSpindle <= EmbeddedDataReader.ReadDouble(114992) || materialSpeed <= EmbeddedDataReader.ReadDouble(115000))
                    {
                        // The exception points at this function's code element so the reported
                        // error is tied to the programmed line.
                        List<InterpreterException> numList = interpreterResult.Exception;
                        InterpreterException interpreterException = new InterpreterException(Common.Utils.Strings.ISOAnalyzerSpindleNotInformed, null);
                        interpreterException.CodeElement = this.GetFunctionCodeElement();
                        numList.Add(interpreterException);
                    }
                }
                else
                {
                    // At or below the activation threshold, the mode only switches polygoning off;
                    // no tool or spindle parameters are read on this path.
                    DisablePolygoningFunction polygoningFunction = new DisablePolygoningFunction();
                    polygoningFunction.CreateCodeElementForFunction(this.GetFunctionCodeElement());
                    foreach (ActionBlock actionBlock in polygoningFunction.Interprete(_InterpretationData).SelectMany(result => result.Actions))
                    {
                        interpreterResult.Actions.Add(actionBlock);
                    }
                }
            }
            else
            {
                // The missing activation parameter is reported as an exception on the result; no
                // actions are produced.
                List<InterpreterException> exceptions = interpreterResult.Exception;
                InterpreterException interpreterException = new InterpreterException(Common.Utils.Strings.ISOAnalyzerSpecialFunctionActivationParameterNameNotInformed, null);
                interpreterException.CodeElement = this.GetFunctionCodeElement();
                exceptions.Add(interpreterException);
            }

            // Removes the code element added at the start now that all nested functions have been
            // interpreted.
            interpreterResult.Remove(_InterpretationData.GetCodeElement());
            // Every path returns exactly one merged result, even when it holds only exceptions.
            List<InterpreterResult> results = new List<InterpreterResult>();
            results.Add(interpreterResult);
            return results;
        }

        /// <inheritdoc />
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A fresh instance is created for each code element, so parameter values bound to one
            // occurrence never leak into another.
            ThreadMillingMode result = new ThreadMillingMode();
            result.CreateCodeElementForFunction(_FunctionCodeElement);
            return result;
        }
    }
}
