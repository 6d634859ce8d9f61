/*
 * Interprets a hobbing-mode instruction by expanding it into a fixed sequence of other functions
 * and merging their results into one InterpreterResult. A nonzero activation value with a positive
 * part teeth number, material spindle code and material speed runs these steps in order: select
 * the tool, start the channel spindle and the material spindle at speed 0, pause, enable
 * polygoning with a teeth ratio, pause, bring the material spindle to the requested speed, then
 * pause again. An activation value of zero only disables polygoning. Every nested call receives
 * the same interpretation data and machine definition. Clones of the interpretation data are taken
 * before and after all of these calls to form the result's start and end states.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
    using System;
    using System.Collections.Generic;
    using System.Linq;

	using A = Obnotec.TISIS.Lexicon.Resources.DEF._99_BASE_DEF.B;

    /// <summary>
    /// Registers the hobbing-mode function under its lexicon name; the parameters below are bound
    /// in their LineOrder positions, and those without IsOptional are the ones this function cannot
    /// work without.
    /// </summary>
    [Function(Name = nameof(global::Obnotec.TISIS.Lexicon.Resources.DEF._99_BASE_DEF.B.ISOAnalyzerHobbingModeName))]
    public class HobbingMode : SimpleFunction
    {
        /// <summary>
        /// true or false
        /// </summary>
        [FunctionParameter(Name = A.ISOAnalyzerSpecialFunctionActivationParameterName, LineOrder = 1)]
        public FunctionParameter<int> ActiveMode { get; set; }
        
		/// <summary>
        /// Number of teeth of the part
        /// </summary>
        [FunctionParameter(Name = A.ISOAnalyzerHobbingModePartTeethNumberName, LineOrder = 2)]
        public FunctionParameter<int> PartTeethNumber { get; set; }

		/// <summary>
		/// Numbre of teeth of the tool.(Single Tooth= 1 SINGLE DOUBLE TRIPLE)
		/// </summary>
        [FunctionParameter(Name = A.ISOAnalyzerHobbingModeMillingTeethNumberName, Description = nameof(global::Obnotec.TISIS.Lexicon.Resources.DEF._99_BASE_DEF.B.ISOAnalyzerHobbingModeMillingTeethNumberDescription), LineOrder = 3, IsOptional = true)]
        public FunctionParameter<int> MillingTeethNumber { get; set; }

		/// <summary>
		/// Numberr of material the spindle.
		/// </summary>
        [FunctionParameter(Name = A.ISOAnalyzerSpecialFunctionMaterialSpindleName, LineOrder = 4)]
        public FunctionParameter<int> MaterialSpindle { get; set; }

		/// <summary>
		/// Speed of material the spindle.
		/// </summary>
        [FunctionParameter(Name = A.ISOAnalyzerSpecialFunctionMaterialSpeedName, UnitType = EnumUnitType.SurfaceSpindleSpeed, LineOrder = 5)]
        public FunctionParameter<double> MaterialSpeed { get; set; }

		/// <summary>
		/// Milling spindle spin direction.
		/// </summary>
        [FunctionParameter(Name = A.ISOAnalyzerSpecialFunctionToolRotationName, LineOrder = 6, IsOptional = true)]
        public FunctionParameter<int> ToolRotation { get; set; }

		/// <summary>
		/// Angle offset between both spindles.
		/// </summary>
        [FunctionParameter(Name = A.ISOAnalyzerSpecialFunctionDephasingName, UnitType = EnumUnitType.Angle, LineOrder = 7, IsOptional = true)]
        public FunctionParameter<double> Dephasing { get; set; }

		/// <summary>
		/// Tool number for correct the ratio.
		/// </summary>
        [FunctionParameter(Name = A.ISOAnalyzerSpecialFunctionToolNumberName, LineOrder = 8, IsOptional = true)]
        public FunctionParameter<int> ToolNumber { get; set; }
        
		/// <summary>
		/// Tool corrector for correct the ratio.
		/// </summary>
        [FunctionParameter(Name = A.ISOAnalyzerSpecialFunctionToolCorrectorName, LineOrder = 9, IsOptional = true)]
        public FunctionParameter<int> ToolCorrector { get; set; }

        /// <summary>
        /// Custom ratio used instead of the ratio of the tool.
        /// </summary>
        [FunctionParameter(Name = A.ISOAnalyzerSpecialFunctionCustomerRatioName, LineOrder = 10, IsOptional = true)]
        public FunctionParameter<double> CustomRatio { get; set; }

        /// <summary>
        /// Gives every parameter a named, non-null instance, so Interprete can test HasValue on
        /// each one directly.
        /// </summary>
        public HobbingMode()
        {
            this.ActiveMode = new FunctionParameter<int>(A.ISOAnalyzerSpecialFunctionActivationParameterName);
            this.PartTeethNumber = new FunctionParameter<int>(A.ISOAnalyzerHobbingModePartTeethNumberName);
            this.MillingTeethNumber = new FunctionParameter<int>(A.ISOAnalyzerHobbingModeMillingTeethNumberName);
            this.MaterialSpindle = new FunctionParameter<int>(A.ISOAnalyzerSpecialFunctionMaterialSpindleName);
            this.MaterialSpeed = new FunctionParameter<double>(A.ISOAnalyzerSpecialFunctionMaterialSpeedName);
            this.ToolRotation = new FunctionParameter<int>(A.ISOAnalyzerSpecialFunctionToolRotationName);
            this.Dephasing = new FunctionParameter<double>(A.ISOAnalyzerSpecialFunctionDephasingName);
            this.ToolNumber = new FunctionParameter<int>(A.ISOAnalyzerSpecialFunctionToolNumberName);
            this.ToolCorrector = new FunctionParameter<int>(A.ISOAnalyzerSpecialFunctionToolCorrectorName);
            this.CustomRatio = new FunctionParameter<double>(A.ISOAnalyzerSpecialFunctionCustomerRatioName);
        }

        /// <summary>
        /// Always returns a list holding exactly one result, whichever branch is taken.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationData _InterpretationData, MachineDefinition _MachineDefinition)
        {
            var result = new InterpreterResult();
            result.Function = this;
            // Snapshot taken before any nested function is interpreted; the clone at the end
            // records the state after all of them.
            result.StartState = (InterpretationData)_InterpretationData.Clone();

            // Without an activation value nothing is emitted, and an unknown-state error is
            // recorded instead.
            if (this.ActiveMode.HasValue)
            {
                var ActiveMode = this.GetFunctionParameterValue(this.ActiveMode, _InterpretationData, result);
                // Any nonzero value means enable; zero takes the disable branch further down.
                if (ActiveMode != 0)
                {
                    // Missing required values become -1, so the positivity check below fails and
                    // the else-if chain reports a malformed state.
                    var PartTeethNumber = this.PartTeethNumber.HasValue ? this.GetFunctionParameterValue(this.PartTeethNumber, _InterpretationData, result) : -1;
                    var MaterialSpindle = this.MaterialSpindle.HasValue ? this.GetFunctionParameterValue(this.MaterialSpindle, _InterpretationData, result) : -1;
                    var MaterialSpeed = this.MaterialSpeed.HasValue ? this.GetFunctionParameterValue(this.MaterialSpeed, _InterpretationData, result) : -1;

                    // All three values must be positive. When more than one fails, the else-if
                    // chain reports only the first one, in the order teeth, spindle, speed, and it
                    // uses the same error text for each.
                    if (PartTeethNumber > 0 && MaterialSpindle > 0 && MaterialSpeed > 0)
                    {
                        //Activate both spindles.
                        var ToolNumber = this.ToolNumber.HasValue ? this.GetFunctionParameterValue(this.ToolNumber, _InterpretationData, result) : _InterpretationData.ActiveToolNumber.ActiveToolNumber;                        
                        // The corrector is read only when a tool number is also given; otherwise
                        // the active geometry is used. A tool number without a corrector falls
                        // back to the active geometry, adds the missing-corrector error below, and
                        // processing still continues.
                        var ToolCorrector = this.ToolNumber.HasValue && this.ToolCorrector.HasValue ? this.GetFunctionParameterValue(this.ToolCorrector, _InterpretationData, result) : _InterpretationData.ActiveToolNumber.ActiveGeometry;
                        if (this.ToolNumber.HasValue)
                            if (!this.ToolCorrector.HasValue)
                                result.Errors.Add(new Interpreter.Exceptions.InterpreterException(A.HobbingModeMissingCorrector_Error) { Block = this.Block });;

                        // Defaults: one milling tooth, rotation code 4 (which flips the ratio sign
                        // further down), and no dephasing.
                        var MillingTeethNumber = this.MillingTeethNumber.HasValue ? this.GetFunctionParameterValue(this.MillingTeethNumber, _InterpretationData, result) : 1;
                        var ToolRotation = this.ToolRotation.HasValue ? this.GetFunctionParameterValue(this.ToolRotation, _InterpretationData, result) : 4;
                        var Dephasing = this.Dephasing.HasValue ? this.GetFunctionParameterValue(this.Dephasing, _InterpretationData, result) : 0;

                        // Lookup key that combines tool and corrector, for example tool 12 with
                        // corrector 3 gives 12003. It is used to find the tool's RotationRatio in
                        // ToolInformations.
                        var ToolCorrectorGeometry = ToolNumber * 1000 + ToolCorrector;
                        // Selects the chosen tool and geometry through ToolSetFunction; both its
                        // actions and its errors are merged below.
                        var ToolSetResult = new ToolSetFunction()
                        {
                            Block = this.Block,
                            ToolNumber = new FunctionParameter<int>(A.ISOAnalyzerSpecialFunctionToolNumberName, ToolNumber, null),
                            GeometryNumber = new FunctionParameter<int>(A.ISOAnalyzerSpecialFunctionToolCorrectorName, ToolCorrector, null),
                        }.Interprete(_InterpretationData, _MachineDefinition).ToList();
                        result.MachineActions.AddRange(ToolSetResult.SelectMany(r => r.MachineActions));
                        result.Errors.AddRange(ToolSetResult.SelectMany(r => r.Errors));

                        // The ratio comes from the tool's RotationRatio, or 1 if the key is
                        // absent, and CustomRatio overrides both. Only its sign reaches the
                        // polygoning step below, as a multiplier of the part teeth number.
                        var ratio = _MachineDefinition.ToolInformations.ContainsKey(ToolCorrectorGeometry) ? _MachineDefinition.ToolInformations[ToolCorrectorGeometry].RotationRatio : 1;
                        ratio = this.CustomRatio.HasValue ? this.GetFunctionParameterValue(this.CustomRatio, _InterpretationData, result) : ratio;
                        // Math.Sign gives -1, 0 or 1, so a zero ratio makes the polygoning tool
                        // ratio 0. Any rotation code other than 3, including the default 4, then
                        // flips the sign. Example: ratio 2 with rotation 4 gives sign -1, and 30
                        // part teeth become a tool ratio of -30.
                        var ratioSign = Math.Sign(ratio);
                        ratio = Math.Abs(ratio);


                        //Chage sign if changes in spin direction.
                        if (ToolRotation != 3)
                            ratioSign = -ratioSign;

                        //Activate material spindle
                        var ChannelNumber = _InterpretationData.Channel * 10 + 1;
                        // The channel spindle number is Channel * 10 + 1, so channel 2 gives 21,
                        // and the spindle name is the material-speed name with that number
                        // appended. It is started clockwise at speed 0; only its machine actions
                        // are merged, not its errors.
                        SetSpindleRotationSpeed SpindleOrder = new SetSpindleRotationSpeedClockWise()
                        {
                            Block = this.Block,
                            Spindle = A.ISOAnalyzerSpecialFunctionMaterialSpeedName + ChannelNumber,
                            Speed = new FunctionParameter<double>(A.ISOAnalyzerSpecialFunctionMaterialSpeedName, 0, null),
                            MSpindleNumber = ChannelNumber,
                        };
                        var MaterialSpindleActivationResults = SpindleOrder.Interprete(_InterpretationData, _MachineDefinition);
                        result.MachineActions.AddRange(MaterialSpindleActivationResults.SelectMany(r => r.MachineActions));

                        // The material spindle code carries the spindle number in its hundreds and
                        // the direction in its last two digits. For example, 103 means spindle 1
                        // clockwise, and 104 or any other remainder means spindle 1
                        // counterclockwise.
                        SpindleOrder = new SetSpindleRotationSpeedCounterClockWise();

                        if (MaterialSpindle % 100 == 3)
                            SpindleOrder = new SetSpindleRotationSpeedClockWise();

                        // Integer division drops the direction digits, so 103 / 100 gives spindle
                        // 1. The spindle is set to speed 0 here, and its actions and errors are
                        // merged.
                        SpindleOrder.Block = this.Block;
                        SpindleOrder.Spindle = A.ISOAnalyzerSpecialFunctionMaterialSpeedName + MaterialSpindle / 100;
                        SpindleOrder.Speed = new FunctionParameter<double>(A.ISOAnalyzerSpecialFunctionMaterialSpeedName, 0, null);
                        SpindleOrder.MSpindleNumber = MaterialSpindle / 100;
                        var MaterialSpindleSetResults = SpindleOrder.Interprete(_InterpretationData, _MachineDefinition).ToList();
                        result.MachineActions.AddRange(MaterialSpindleSetResults.SelectMany(r => r.MachineActions));
                        result.Errors.AddRange(MaterialSpindleSetResults.SelectMany(r => r.Errors));

                        //Wait for tool change
                        var PauseResult = new Functions.Pause.PauseFunction()
                        {
                            Block = this.Block,
                            Duration = new FunctionParameter<double>("PAUSE", 1, null),
                        }.Interprete(_InterpretationData, _MachineDefinition);
                        // A one-unit pause follows the spindle setup and comes before polygoning
                        // is enabled; only the pause's machine actions are merged.
                        result.MachineActions.AddRange(PauseResult.SelectMany(r => r.MachineActions));

                        //Configurar el polygoning
                        var polyResult = new Functions.Polygoning.EnablePolygoningFunction()
                        {
                            Block = this.Block,
                            SpindleRatio = new FunctionParameter<int>(A.ISOAnalyzerPolygoningSpindleRatioName, MillingTeethNumber, this.MillingTeethNumber.CodeElement),
                            ToolRatio = new FunctionParameter<int>(A.ISOAnalyzerPolygoningToolRatioName, PartTeethNumber * ratioSign, this.PartTeethNumber.CodeElement),
                            Dephasing = new FunctionParameter<double>(A.ISOAnalyzerSpecialFunctionCustomerRatioName, Dephasing, this.Dephasing.CodeElement),
                        }.Interprete(_InterpretationData, _MachineDefinition);
                        // The polygoning call above links the spindles with SpindleRatio set to
                        // the milling teeth number and ToolRatio set to part teeth times the ratio
                        // sign. For example, 1 milling tooth and 30 part teeth with sign -1 give 1
                        // : -30, with the dephasing angle passed through. Only its actions are
                        // merged.
                        result.MachineActions.AddRange(polyResult.SelectMany(r => r.MachineActions));

                        //Wait for polygon acceleration
                        PauseResult = new Functions.Pause.PauseFunction()
                        {
                            Block = this.Block,
                            Duration = new FunctionParameter<double>("PAUSE", 1, null),
                        }.Interprete(_InterpretationData, _MachineDefinition);
                        // A second one-unit pause follows enabling polygoning and comes before the
                        // material spindle is brought up to speed.
                        result.MachineActions.AddRange(PauseResult.SelectMany(r => r.MachineActions));

                        //Activate Part spindle
                        SpindleOrder = new SetSpindleRotationSpeedCounterClockWise();
                        // The direction is chosen from the code exactly as before. This time the
                        // requested MaterialSpeed is passed, so the spindle that ran at 0 until
                        // now is accelerated only after polygoning is enabled.
                        if (MaterialSpindle % 100 == 3)
                            SpindleOrder = new SetSpindleRotationSpeedClockWise();
                        SpindleOrder.Block = this.Block;
                        SpindleOrder.Spindle = A.ISOAnalyzerSpecialFunctionMaterialSpeedName + MaterialSpindle / 100;
                        SpindleOrder.Speed = new FunctionParameter<double>(A.ISOAnalyzerSpecialFunctionMaterialSpeedName, MaterialSpeed, null);
                        SpindleOrder.MSpindleNumber = MaterialSpindle / 100;
                        // The same spindle function is interpreted again with the new speed; its
                        // actions and errors are merged like those of the earlier zero-speed call.
                        MaterialSpindleSetResults = SpindleOrder.Interprete(_InterpretationData, _MachineDefinition).ToList();
                        result.MachineActions.AddRange(MaterialSpindleSetResults.SelectMany(r => r.MachineActions));
                        result.Errors.AddRange(MaterialSpindleSetResults.SelectMany(r => r.Errors));

                        //Wait for spindle acceleration
                        PauseResult = new Functions.Pause.PauseFunction()
                        {
                            Block = this.Block,
                            Duration = new FunctionParameter<double>("PAUSE", 1, null),
                        }.Interprete(_InterpretationData, _MachineDefinition);
                        // A final one-unit pause follows the acceleration, and then execution
                        // falls through to the end-state snapshot.
                        result.MachineActions.AddRange(PauseResult.SelectMany(r => r.MachineActions));
                    }
                    else if (PartTeethNumber <= 0)
                        result.Errors.Add(new Interpreter.Exceptions.InterpreterException(A.HobbingModeMalformedState_Error) { Block = this.Block });
                    else if (MaterialSpindle <= 0)
                        result.Errors.Add(new Interpreter.Exceptions.InterpreterException(A.HobbingModeMalformedState_Error) { Block = this.Block });
                    else if (MaterialSpeed <= 0)
                        result.Errors.Add(new Interpreter.Exceptions.InterpreterException(A.HobbingModeMalformedState_Error) { Block = this.Block });

                }
                else
                {
                    // Disabling only turns polygoning off; no spindle or tool orders are issued in
                    // this branch.
                    var polyResult = new Functions.Polygoning.DisablePolygoningFunction()
                    {
                        Block = this.Block,
                    }.Interprete(_InterpretationData, _MachineDefinition);
                    result.MachineActions.AddRange(polyResult.SelectMany(r => r.MachineActions));
                }
            }
            else
                result.Errors.Add(new Interpreter.Exceptions.InterpreterException(A.HobbingModeUnknownState_Error) { Block = this.Block });

            // Captured after every nested interpretation, so the result spans the whole expanded
            // sequence.
            result.EndState = (InterpretationData)_InterpretationData.Clone();
            return new List<InterpreterResult>() { result };
        }

        /// <summary>
        /// Produces a fresh instance tied to the given code element, with parameters starting from
        /// the constructor's empty named instances.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            return new HobbingMode() { CodeElement = _FunctionCodeElement };
        }
    }
}
