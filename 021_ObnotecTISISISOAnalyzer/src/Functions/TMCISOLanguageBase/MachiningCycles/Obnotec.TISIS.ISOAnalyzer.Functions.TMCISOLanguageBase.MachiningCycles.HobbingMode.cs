/*
 * Interprets a hobbing-mode instruction by expanding it into a fixed sequence of other
 * interpretable functions and merging their machine actions into one InterpreterResult. A nonzero
 * activation value does five things in order: it selects a tool, starts the channel's tool
 * spindle, stops the material spindle, engages polygoning between tool teeth and part teeth, and
 * then brings the material spindle to its requested speed, with short pauses between these steps.
 * A zero activation value only disables polygoning. A missing activation value yields an error and
 * no actions. Every sub-function is given this function's code element and the same interpretation
 * data, and each runs in the order written.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Polygoning;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using SetSpindleRotationSpeed = Obnotec.TISIS.ISOAnalyzer.Functions.Spindle.SetSpindleRotationSpeedClockWise;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    [FunctionAttribute(HelpIdent = "G952", Name = "ISOAnalyzerG952_HobbingMode")]
    public partial class HobbingMode : SimpleFunction
    {
        /// <summary>
        /// Creates the ten parameters without values, each named with the same resource key that
        /// its attribute carries as Name.
        /// </summary>
        public HobbingMode()
        {
            ActiveMode = new FunctionParameter<int>("ISOAnalyzerSpecialFunctionActivationParameterName");
            PartTeethNumber = new FunctionParameter<int>("ISOAnalyzerHobbingModePartTeethNumberName");
            MillingTeethNumber = new FunctionParameter<int>("ISOAnalyzerHobbingModeMillingTeethNumberName");
            MaterialSpindle = new FunctionParameter<int>("ISOAnalyzerSpecialFunctionMaterialSpindleName");
            MaterialSpeed = new FunctionParameter<double>("ISOAnalyzerSpecialFunctionMaterialSpeedName");
            ToolRotation = new FunctionParameter<int>("ISOAnalyzerSpecialFunctionToolRotationName");
            Dephasing = new FunctionParameter<double>("ISOAnalyzerSpecialFunctionDephasingName");
            ToolNumber = new FunctionParameter<int>("ISOAnalyzerSpecialFunctionToolNumberName");
            ToolCorrector = new FunctionParameter<int>("ISOAnalyzerSpecialFunctionToolCorrectorName");
            CustomRatio = new FunctionParameter<double>("ISOAnalyzerSpecialFunctionCustomerRatioName");
        }

        #region Public properties

        /// <summary>
        /// Interprete treats any nonzero value as enabling hobbing and zero as disabling it; if the
        /// parameter is absent, an activation error is reported instead.
        /// </summary>
        [FunctionParameterAttribute(Name = "ISOAnalyzerSpecialFunctionActivationParameterName", LineOrder = 1, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G952_A_ALL.png")]
        public FunctionParameter<int> ActiveMode { get; set; }

        /// <summary>
        /// This parameter is not marked optional, yet Interprete falls back to 0 when it is absent,
        /// which fails the teeth check and reports the minimum error.
        /// </summary>
        [FunctionParameterAttribute(Name = "ISOAnalyzerHobbingModePartTeethNumberName", LineOrder = 2, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G952_B_ALL.png")]
        public FunctionParameter<int> PartTeethNumber { get; set; }

        /// <summary>
        /// When absent, Interprete uses 1; the value is passed on as the polygoning tool teeth
        /// count I.
        /// </summary>
        [FunctionParameterAttribute(Name = "ISOAnalyzerHobbingModeMillingTeethNumberName", LineOrder = 3, IsOptional = true, Description = "ISOAnalyzerHobbingModeMillingTeethNumberDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G952_C_ALL.png")]
        public FunctionParameter<int> MillingTeethNumber { get; set; }

        /// <summary>
        /// When absent, Interprete uses 1; the number also forms the spindle name, as in
        /// "SpindleSpeed1".
        /// </summary>
        [FunctionParameterAttribute(Name = "ISOAnalyzerSpecialFunctionMaterialSpindleName", LineOrder = 4, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G952_M_ALL.png")]
        public FunctionParameter<int> MaterialSpindle { get; set; }

        /// <summary>
        /// When absent, Interprete uses 30000; hobbing is only enabled when the value is above
        /// 1000.
        /// </summary>
        [FunctionParameterAttribute(Name = "ISOAnalyzerSpecialFunctionMaterialSpeedName", LineOrder = 5, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G952_S_ALL.png", UnitType = EnumUnitType.SurfaceSpindleSpeed)]
        public FunctionParameter<double> MaterialSpeed { get; set; }

        /// <summary>
        /// Any value other than 1 reverses the sign of the teeth ratio; an absent value counts as
        /// 1.
        /// </summary>
        [FunctionParameterAttribute(Name = "ISOAnalyzerSpecialFunctionToolRotationName", LineOrder = 6, IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G952_E_ALL.png")]
        public FunctionParameter<int> ToolRotation { get; set; }

        /// <summary>
        /// When absent, Interprete uses 0; the value is passed on as the polygoning dephasing K.
        /// </summary>
        [FunctionParameterAttribute(Name = "ISOAnalyzerSpecialFunctionDephasingName", LineOrder = 7, IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G952_F_ALL.png", UnitType = EnumUnitType.SpindleSpeed)]
        public FunctionParameter<double> Dephasing { get; set; }

        /// <summary>
        /// If this is given without ToolCorrector, an error is reported and the current tool's
        /// corrector is used.
        /// </summary>
        [FunctionParameterAttribute(Name = "ISOAnalyzerSpecialFunctionToolNumberName", LineOrder = 8, IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G952_T_ALL.png")]
        public FunctionParameter<int> ToolNumber { get; set; }

        [FunctionParameterAttribute(Name = "ISOAnalyzerSpecialFunctionToolCorrectorName", LineOrder = 9, IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G952_D_ALL.png")]
        public FunctionParameter<int> ToolCorrector { get; set; }

        /// <summary>
        /// When given, this replaces the tool-table diameter, and only its sign is used, to orient
        /// the part teeth count.
        /// </summary>
        [FunctionParameterAttribute(Name = "ISOAnalyzerSpecialFunctionCustomerRatioName", LineOrder = 10, IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G952_R_ALL.png")]
        public FunctionParameter<double> CustomRatio { get; set; }

        #endregion

        #region IInterpretableFunction implementation

        /// <summary>
        /// Returns exactly one InterpreterResult holding this function plus the actions collected
        /// from the sub-functions. StartMachineState is captured before any sub-function runs and
        /// EndMachineState after all of them.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // The channel's CurrentTool supplies the tool number and corrector when they are not
            // given as parameters.
            var currentChannel = _InterpretationData.Channels.FirstOrDefault(x => x.Key == _InterpretationData.CurrentProgramChannelNumber).Value;

            var result = new InterpreterResult();
            result.Add(this);
            result.StartMachineState = _InterpretationData.MachineState;

            // There are three outcomes: absent means an error, zero means disable, and anything
            // else means the enable path.
            if (IsParameterReceived(this.ActiveMode))
            {
                if (GetFunctionParameterValue<int>(this.ActiveMode, _InterpretationData, result) != 0)
                {
                    // The defaults are 0 teeth, which forces the error branch, spindle 1 and speed
                    // 30000.
                    int partTeethNumber = IsParameterReceived(this.PartTeethNumber) ? GetFunctionParameterValue<int>(this.PartTeethNumber, _InterpretationData, result) : 0;
                    int materialSpindle = IsParameterReceived(this.MaterialSpindle) ? GetFunctionParameterValue<int>(this.MaterialSpindle, _InterpretationData, result) : 1;
                    double materialSpeed = IsParameterReceived(this.MaterialSpeed) ? GetFunctionParameterValue<double>(this.MaterialSpeed, _InterpretationData, result) : 30000;

                    // Example: 24 teeth with no speed given gives 30000 > 1000, so the enable path
                    // runs; a speed of 800 goes to the error branch instead.
                    if (partTeethNumber > 0 && materialSpindle > 0 && materialSpeed > 1000)
                    {
                        int toolNumber = IsParameterReceived(this.ToolNumber) ? GetFunctionParameterValue<int>(this.ToolNumber, _InterpretationData, result) : currentChannel.CurrentTool.ToolNumber;
                        int toolCorrector;
                        // The corrector comes from the parameter only when both tool number and
                        // corrector were received; otherwise it comes from the current tool.
                        if (IsParameterReceived(this.ToolNumber) && IsParameterReceived(this.ToolCorrector))
                            toolCorrector = GetFunctionParameterValue<int>(this.ToolCorrector, _InterpretationData, result);
                        else
                            toolCorrector = currentChannel.CurrentTool.ToolCorrector;

                        // The missing-corrector error is added, but interpretation still continues
                        // with the current tool's corrector.
                        if (IsParameterReceived(this.ToolNumber) && !IsParameterReceived(this.ToolCorrector))
                        {
                            var error = result.Errors;
                            var exception = new InterpreterException("ISOAnalyzerHobbingModeNeedOfTorsionCorrectorException", null);
                            exception.AddParameter(this.FunctionCodeElement);
                            error.Add(exception);
                        }

                        // When absent, this uses 1 milling tooth, rotation direction 1 and
                        // dephasing 0.
                        int millingTeethNumber = IsParameterReceived(this.MillingTeethNumber) ? GetFunctionParameterValue<int>(this.MillingTeethNumber, _InterpretationData, result) : 1;
                        int toolRotationDirection = IsParameterReceived(this.ToolRotation) ? GetFunctionParameterValue<int>(this.ToolRotation, _InterpretationData, result) : 1;
                        double dephasing = IsParameterReceived(this.Dephasing) ? GetFunctionParameterValue<double>(this.Dephasing, _InterpretationData, result) : 0;

                        // Example: tool 12 with corrector 3 gives 1203, the key used to look up
                        // ToolInformations.
                        int toolGroupNumber = toolNumber * 100 + toolCorrector;

                        // Tool selection runs first, and its actions and errors are both merged
                        // into the result.
                        var toolSetFunction = new ToolSetFunction();
                        toolSetFunction.FunctionCodeElement = this.FunctionCodeElement;
                        toolSetFunction.ToolNumber = new FunctionParameter<int>("Function", toolNumber, null);
                        toolSetFunction.ToolCorrector = new FunctionParameter<int>("Enable", toolCorrector, null);
                        var toolLib = toolSetFunction.Interprete(_InterpretationData).ToList();
                        foreach (var action in toolLib.SelectMany(x => x.Actions))
                            result.Actions.Add(action);
                        result.Errors.AddRange(toolLib.SelectMany(x => x.Errors));

                        var toolInformation = _InterpretationData.ConfigurationData.ToolInformations;

                        // A missing key gives 10000, which is positive, so the ratio stays +1
                        // unless the rotation flips it.
                        var toolDiameter = toolInformation.ContainsKey(toolGroupNumber) ? toolInformation[toolGroupNumber].Diameter : 10000;
                        toolDiameter = IsParameterReceived(this.CustomRatio) ? GetFunctionParameterValue<double>(this.CustomRatio, _InterpretationData, result) : toolDiameter;

                        // The ratio is only -1, 0 or +1. Example: CustomRatio -2.5 with
                        // ToolRotation 2 gives a sign of -1, which is then negated to +1. A value
                        // of zero gives 0, which makes J zero.
                        int ratio = Math.Sign(toolDiameter);
                        toolDiameter = Math.Abs(toolDiameter);
                        if (toolRotationDirection != 1)
                        {
                            ratio = -ratio;
                        }
                        // The tool spindle number is derived from the channel: channel 2 gives
                        // spindle 21, named "SpindleSpeed21".
                        int toolSpindle = _InterpretationData.CurrentProgramChannelNumber * 10 + 1;

                        // The tool spindle is set to the fixed value 30100; only its actions are
                        // merged into the result.
                        var spindleFunction = new SetSpindleRotationSpeed();
                        spindleFunction.FunctionCodeElement = this.FunctionCodeElement;
                        spindleFunction.SpindleName = "SpindleSpeed" + toolSpindle;
                        spindleFunction.SpindleSpeed = new FunctionParameter<double>("SpindleSpeed", 30100, null);
                        spindleFunction.SpindleNumber = toolSpindle;

                        var spindle = spindleFunction.Interprete(_InterpretationData).ToList();
                        foreach (var action in spindle.SelectMany(x => x.Actions))
                            result.Actions.Add(action);

                        // The material spindle is set to 0 before polygoning is enabled, so the
                        // coupling is engaged with that spindle stopped; its errors are merged as
                        // well.
                        spindleFunction = new SetSpindleRotationSpeed();
                        spindleFunction.FunctionCodeElement = this.FunctionCodeElement;
                        spindleFunction.SpindleName = "SpindleSpeed" + materialSpindle;
                        spindleFunction.SpindleSpeed = new FunctionParameter<double>("SpindleSpeed", 0, null);
                        spindleFunction.SpindleNumber = materialSpindle;
                        var materialSpindleStart = spindleFunction.Interprete(_InterpretationData).ToList();
                        foreach (var action in materialSpindleStart.SelectMany(x => x.Actions))
                            result.Actions.Add(action);
                        result.Errors.AddRange(materialSpindleStart.SelectMany(x => x.Errors));

                        // A 0.2 pause separates stopping the material spindle from enabling
                        // polygoning.
                        var pause1 = new PauseFunctionIsoC();
                        pause1.FunctionCodeElement = this.FunctionCodeElement;
                        pause1.Time = new FunctionParameter<double>("Time", 0.2, null);
                        foreach (var action in pause1.Interprete(_InterpretationData).SelectMany(x => x.Actions))
                            result.Actions.Add(action);

                        // Each of I, J and K carries the code element of the matching hobbing
                        // parameter, so it stays linked to that source parameter even when its
                        // value is a default.
                        var polygoning = new EnablePolygoningFunction();
                        polygoning.FunctionCodeElement = this.FunctionCodeElement;
                        polygoning.ToolTeethNumber = new FunctionParameter<int>("I", millingTeethNumber, this.MillingTeethNumber.CodeElement);
                        // J is the signed part teeth count: for example, 24 teeth with ratio -1
                        // gives -24.
                        polygoning.PartTeethNumber = new FunctionParameter<int>("J", partTeethNumber * ratio, this.PartTeethNumber.CodeElement);
                        polygoning.Dephasing = new FunctionParameter<double>("K", dephasing, this.Dephasing.CodeElement);
                        foreach (var action in polygoning.Interprete(_InterpretationData).SelectMany(x => x.Actions))
                            result.Actions.Add(action);

                        // A 0.1 pause follows engaging polygoning, before the material spindle
                        // speeds up.
                        var pause2 = new PauseFunctionIsoC();
                        pause2.FunctionCodeElement = this.FunctionCodeElement;
                        pause2.Time = new FunctionParameter<double>("Time", 0.1, null);
                        foreach (var action in pause2.Interprete(_InterpretationData).SelectMany(x => x.Actions))
                            result.Actions.Add(action);

                        // The material spindle now gets the requested speed, and its errors are
                        // merged.
                        spindleFunction = new SetSpindleRotationSpeed();
                        spindleFunction.FunctionCodeElement = this.FunctionCodeElement;
                        spindleFunction.SpindleName = "SpindleSpeed" + materialSpindle;
                        spindleFunction.SpindleSpeed = new FunctionParameter<double>("SpindleSpeed", materialSpeed, null);
                        spindleFunction.SpindleNumber = materialSpindle;
                        var spindle1 = spindleFunction.Interprete(_InterpretationData).ToList();
                        foreach (var action in spindle1.SelectMany(x => x.Actions))
                            result.Actions.Add(action);
                        result.Errors.AddRange(spindle1.SelectMany(x => x.Errors));

                        // A closing 0.1 pause ends the enable sequence.
                        var pause3 = new PauseFunctionIsoC();
                        pause3.FunctionCodeElement = this.FunctionCodeElement;
                        pause3.Time = new FunctionParameter<double>("Time", 0.1, null);
                        foreach (var action in pause3.Interprete(_InterpretationData).SelectMany(x => x.Actions))
                            result.Actions.Add(action);
                    }
                    else if (partTeethNumber <= 0 || materialSpeed <= 0 || materialSpeed <= 1000)
                    {
                        // This branch is reached when the teeth count is 0 or less, or the speed
                        // is 1000 or less; a speed of 0 or less is already covered by the second
                        // test.
                        var error = result.Errors;
                        var exception = new InterpreterException("ISOAnalyzerHobbingModeMaterialSpeedMinimumErrorException", null);
                        exception.AddParameter(this.FunctionCodeElement);
                        error.Add(exception);
                    }
                }
                else
                {
                    // A zero activation value only disables polygoning; no spindle or tool actions
                    // are produced.
                    var disablePoligoning = new DisablePolygoningFunction();
                    disablePoligoning.FunctionCodeElement = this.FunctionCodeElement;
                    foreach (var action in disablePoligoning.Interprete(_InterpretationData).SelectMany(x => x.Actions))
                        result.Actions.Add(action);
                }
            }
            else
            {
                // Without an activation value, no actions are added; the result carries only this
                // error.
                var error = result.Errors;
                var exception = new InterpreterException("ISOAnalyzerSpecialFunctionActivationValueIncorrectException", null);
                exception.AddParameter(this.FunctionCodeElement);
                error.Add(exception);
            }

            // EndMachineState is read after all sub-functions have run against the same
            // interpretation data.
            result.EndMachineState = _InterpretationData.MachineState;

            // The interface returns a sequence, but this function always yields a list of exactly
            // one result.
            var gf = new List<InterpreterResult>();
            gf.Add(result);
            return gf;
        }

        /// <summary>
        /// Builds a fresh HobbingMode for each code element and runs Analyze on it, so parameter
        /// objects are never shared between instances.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var gf = new HobbingMode();
            gf.Analyze(_FunctionCodeElement);
            return gf;
        }
        #endregion
    }
}
