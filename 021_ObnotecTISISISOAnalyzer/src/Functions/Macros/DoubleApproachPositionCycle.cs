/*
 * Turns one G980 double-approach block into an optional tool change, an optional spindle command
 * and a rapid move to the production coordinates, in that order. Interprete first checks that
 * dependent parameters come with the ones they rely on, and collects every error it finds. If any
 * check fails, it emits no motion at all. Each step builds a separate function object, interprets
 * it against the same interpretation data and merges its action blocks and exceptions into the
 * single result through AddResults. Because the steps share that data, tool and spindle state is
 * updated before the rapid move is interpreted.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Devices;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.SwissSt26;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros
{
    using IHasInterpreterOutputBlocks = Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction;
    [Function(HelpIdent = "G980", Name = "ISOAnalyzerDoubleApproachPositionName")]
    public partial class DoubleApproachPositionCycle : SimpleFunction
    {
        /// <summary>
        /// Each parameter is registered under its own property name, so the names used in RapidMove
        /// and in the error arguments match the property names exactly.
        /// </summary>
        public DoubleApproachPositionCycle()
        {
            PositionXProduction = new FunctionParameter<double>(nameof(PositionXProduction));
            PositionYProduction = new FunctionParameter<double>(nameof(PositionYProduction));
            PositionZProduction = new FunctionParameter<double>(nameof(PositionZProduction));
            PositionXSetting = new FunctionParameter<double>(nameof(PositionXSetting));
            PositionYSetting = new FunctionParameter<double>(nameof(PositionYSetting));
            PositionZSetting = new FunctionParameter<double>(nameof(PositionZSetting));
            ToolNumber = new FunctionParameter<int>(nameof(ToolNumber));
            CorrectorNumber = new FunctionParameter<int>(nameof(CorrectorNumber));
            CodeM = new FunctionParameter<int>(nameof(CodeM));
            SpindleSpeed = new FunctionParameter<double>(nameof(SpindleSpeed));
        }

        /// <summary>
        /// All ten parameters are optional, and LineOrder 1 to 10 sets their display order; which
        /// combinations are accepted is decided only in Interprete.
        /// </summary>
        [FunctionParameter(LineOrder = 1, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G980_X_ALL.png", 
            UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerrDoubleApproachPositionPositionXProductionName")]
        public FunctionParameter<double> PositionXProduction { get; set; }

        [FunctionParameter(LineOrder = 2, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G980_Y_ALL.png",
            UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerrDoubleApproachPositionPositionYProductionName")]
        public FunctionParameter<double> PositionYProduction { get; set; }

        [FunctionParameter(LineOrder = 3, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G980_Z_ALL.png",
            UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerrDoubleApproachPositionPositionZProductionName")]
        public FunctionParameter<double> PositionZProduction { get; set; }

        /// <summary>
        /// The setting coordinates are never passed to a move here; they only take part in the
        /// check that each production axis is present wherever its setting axis is given.
        /// </summary>
        [FunctionParameter(LineOrder = 4, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G980_U_ALL.png",
            UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerrDoubleApproachPositionPositionXSettingName")]
        public FunctionParameter<double> PositionXSetting { get; set; }

        [FunctionParameter(LineOrder = 5, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G980_V_ALL.png",
            UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerrDoubleApproachPositionPositionYSettingName")]
        public FunctionParameter<double> PositionYSetting { get; set; }

        [FunctionParameter(LineOrder = 6, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G980_W_ALL.png",
            UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerrDoubleApproachPositionPositionZSettingName")]
        public FunctionParameter<double> PositionZSetting { get; set; }

        [FunctionParameter(IsOptional= true, LineOrder = 7, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G980_T_ALL.png", 
            Name = "ISOAnalyzerToolSetFunctionToolNumberName")]
        public FunctionParameter<int> ToolNumber { get; set; }

        /// <summary>
        /// A corrector number is only accepted together with a tool number; ToolChange copies it
        /// only when it is present.
        /// </summary>
        [FunctionParameter(IsOptional= true, LineOrder = 8, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G980_D_ALL.png", 
            Name = "ISOAnalyzerBAxisFunctionSettingsGeometryNumberName")]
        public FunctionParameter<int> CorrectorNumber { get; set; }

        /// <summary>
        /// CodeM packs the spindle number and the rotation command into one integer, which Spindle
        /// splits with / 100 and % 100; SpindleSpeed is rejected unless CodeM is also given.
        /// </summary>
        [FunctionParameter(IsOptional = true, LineOrder = 9, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G980_M_ALL.png", 
            Name = "ISOAnalyzerrDoubleApproachPositionCodeMName")]
        public FunctionParameter<int> CodeM { get; set; }

        [FunctionParameter(LineOrder = 10, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G980_S_ALL.png", 
            UnitType = EnumUnitType.SpindleSpeed, IsOptional = true, Name = "ISOAnalyzerVariableInitializationSpindleSpeedName")]
        public FunctionParameter<double> SpindleSpeed { get; set; }

        /// <summary>
        /// Returns a list that always holds exactly one result, whatever the outcome, so callers
        /// see a single entry for this block with all nested output merged into it.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            var results = new List<InterpreterResult>();
            var result = new InterpreterResult();
            results.Add(result);
            result.SetFunction(this);
            // Info is captured before any sub-function runs and InfoAfter once they are done, so
            // the result carries the interpreter state on both sides of the whole cycle.
            result.Info = Info_Interpreter(_InterpretationData);
            var valid = true;
            // A corrector without a tool is an error. The exception is created with the X setting
            // position resource name and no arguments.
            if (ToolNumber.IsParameterOmitted(this))
            {
                if (!CorrectorNumber.IsParameterOmitted(this))
                {
                    var exs = result.Exceptions;
                    var exception = new InterpreterException(nameof(Resources.Resources.ISOAnalyzerrDoubleApproachPositionPositionXSettingName), null);
                    exception.SetFunction(CodeElement);
                    exs.Add(exception);
                    valid = false;
                }
            }
            // For each axis the setting value depends on the production value. For example, giving
            // U without X fails, while giving X without U passes. All three axes produce the one
            // generic error with the argument "ErrSettingPointNotCorrect".
            if ((PositionXProduction.IsParameterOmitted(this) && !PositionXSetting.IsParameterOmitted(this))
                || (PositionYProduction.IsParameterOmitted(this) && !PositionYSetting.IsParameterOmitted(this))
                || (PositionZProduction.IsParameterOmitted(this) && !PositionZSetting.IsParameterOmitted(this)))
            {
                var ays = new List<object>();
                ays.Add("ErrSettingPointNotCorrect");
                var exs = result.Exceptions;
                var exception = new InterpreterException(nameof(Obnotec.TISIS.ISOAnalyzer.Resources.Resources.SetGeometryFunctionErrorGeneric), ays.ToArray());
                exception.SetFunction(CodeElement);
                exs.Add(exception);
                valid = false;
            }
            // A spindle speed without CodeM is an error; the name "CodeM" is passed as the
            // argument of the generic message.
            if (CodeM.IsParameterOmitted(this))
            {
                if (!SpindleSpeed.IsParameterOmitted(this))
                {
                    var ays = new List<object>();
                    ays.Add(nameof(CodeM));
                    var exs = result.Exceptions;
                    var exception = new InterpreterException(nameof(Obnotec.TISIS.ISOAnalyzer.Resources.Resources.SetGeometryFunctionErrorGeneric), ays.ToArray());
                    exception.SetFunction(CodeElement);
                    exs.Add(exception);
                    valid = false;
                }
            }
            // Every check runs before this point, so one block can report several errors at once;
            // any failure skips all three steps.
            if (valid)
            {
                // The order decides the order of the action blocks: tool change, then spindle,
                // then rapid move.
                ToolChange(_InterpretationData, result);
                Spindle(_InterpretationData, result);
                RapidMove(_InterpretationData, result);
            }
            result.InfoAfter = Info_Interpreter(_InterpretationData);
            return results;
        }

        /// <summary>
        /// Only the production X, Y and Z parameters are handed to the rapid move, keyed by their
        /// property names; they are added whether or not they were written in the block.
        /// </summary>
        private void RapidMove(InterpretationDataGeneral _InterpretationData, InterpreterResult result)
        {
            var rapidMoveFunction = new RapidMoveFunction();
            rapidMoveFunction.SetFunction(CodeElement);
            rapidMoveFunction.AxisParameters.Add(nameof(PositionXProduction), PositionXProduction);
            rapidMoveFunction.AxisParameters.Add(nameof(PositionYProduction), PositionYProduction);
            rapidMoveFunction.AxisParameters.Add(nameof(PositionZProduction), PositionZProduction);
            var addResult = (IHasInterpreterOutputBlocks)rapidMoveFunction;
            // The nested function is interpreted through the interface alias, and its results are
            // merged instead of returned separately.
            var moveResults = addResult.Interprete(_InterpretationData);
            AddResults(result, moveResults);
        }

        /// <summary>
        /// Does nothing when CodeM is omitted. With CodeM but no speed, it emits the raw M code.
        /// With both, it decodes CodeM into a spindle number and a direction and emits a speed
        /// command.
        /// </summary>
        private void Spindle(InterpretationDataGeneral _InterpretationData, InterpreterResult result)
        {
            if (!CodeM.IsParameterOmitted(this))
            {
                // The value is read through GetFunctionParameterValue, which also receives result.
                var codeM = GetFunctionParameterValue<int>(CodeM, _InterpretationData, result);

                if (!SpindleSpeed.IsParameterOmitted(this))
                {
                    // The last two digits give the direction code and the digits above them give
                    // the spindle number. For example, codeM 203 gives direction 3 and spindle 2,
                    // so the spindle name becomes "SpindleSpeed2". A plain 3 gives spindle 0 and
                    // the name "SpindleSpeed0".
                    var spindleRotationDirection = codeM % 100;
                    // The value from GetValueInBounds is truncated to an int; zero selects the
                    // standard spindle functions, and any other value selects the MachineAsia
                    // variants.
                    var machineAsia = (int)_InterpretationData.GetValueInBounds(0, 0d, false, false);

                    // Each branch ends with return, so exactly one spindle command is emitted and
                    // the raw M-code fallback further down is never reached once a speed is given.
                    if (spindleRotationDirection == (int)EnumSpindleRotationSpeed.ClockWise)
                    {
                        if (machineAsia == 0)
                        {
                            var setSpindleRotationSpeedClockWiseInstance = new SetSpindleRotationSpeedClockWise();
                            setSpindleRotationSpeedClockWiseInstance.SetFunction(CodeElement);
                            setSpindleRotationSpeedClockWiseInstance.SpindleName = nameof(SpindleSpeed) + (codeM / 100).ToString();
                            setSpindleRotationSpeedClockWiseInstance.SpindleNumber = codeM / 100;
                            setSpindleRotationSpeedClockWiseInstance.SpindleSpeed = SpindleSpeed;
                            var addResult = (IHasInterpreterOutputBlocks)setSpindleRotationSpeedClockWiseInstance;
                            AddResults(result, addResult.Interprete(_InterpretationData));
                            return;
                        }

                        var setSpindleRotationSpeedClockwiseMachineAsiaInstance = new SetSpindleRotationSpeedClockwiseMachineAsia();
                        setSpindleRotationSpeedClockwiseMachineAsiaInstance.SetFunction(CodeElement);
                        setSpindleRotationSpeedClockwiseMachineAsiaInstance.SpindleName = nameof(SpindleSpeed) + (codeM / 100).ToString();
                        // The MachineAsia variant takes its spindle number as a FunctionParameter,
                        // so a new one is built that keeps the existing parameter name and carries
                        // the decoded number.
                        setSpindleRotationSpeedClockwiseMachineAsiaInstance.SpindleNumber = new FunctionParameter<int>(setSpindleRotationSpeedClockwiseMachineAsiaInstance.SpindleNumber.ParameterName, codeM / 100);
                        setSpindleRotationSpeedClockwiseMachineAsiaInstance.SpindleSpeed = SpindleSpeed;
                        // The geometry number is set to the same decoded spindle number, under the
                        // ZZCorrectorName resource name.
                        setSpindleRotationSpeedClockwiseMachineAsiaInstance.GeometryNumber = new FunctionParameter<int>(Obnotec.TISIS.IXML.Resources.XmlResources.ZZCorrectorName, codeM / 100, null);
                        var addAsiaResult = (IHasInterpreterOutputBlocks)setSpindleRotationSpeedClockwiseMachineAsiaInstance;
                        AddResults(result, addAsiaResult.Interprete(_InterpretationData));
                        return;
                    }
                    // The counter-clockwise branch mirrors the clockwise one, switching on the
                    // same machine value between the standard and MachineAsia functions.
                    if (spindleRotationDirection == (int)EnumSpindleRotationSpeed.CounterClockWise)
                    {
                        if (machineAsia == 0)
                        {
                            var setSpindleRotationSpeedCounterClockWiseInstance = new SetSpindleRotationSpeedCounterClockWise();
                            setSpindleRotationSpeedCounterClockWiseInstance.SetFunction(CodeElement);
                            setSpindleRotationSpeedCounterClockWiseInstance.SpindleName = nameof(SpindleSpeed) + (codeM / 100).ToString();
                            setSpindleRotationSpeedCounterClockWiseInstance.SpindleNumber = codeM / 100;
                            setSpindleRotationSpeedCounterClockWiseInstance.SpindleSpeed = SpindleSpeed;
                            var addResult = (IHasInterpreterOutputBlocks)setSpindleRotationSpeedCounterClockWiseInstance;
                            AddResults(result, addResult.Interprete(_InterpretationData));
                            return;
                        }

                        var setSpindleRotationSpeedCounterClockWiseMachineAsia = new SetSpindleRotationSpeedCounterClockWiseMachineAsia();
                        setSpindleRotationSpeedCounterClockWiseMachineAsia.SetFunction(CodeElement);
                        setSpindleRotationSpeedCounterClockWiseMachineAsia.SpindleName = nameof(SpindleSpeed) + (codeM / 100).ToString();
                        setSpindleRotationSpeedCounterClockWiseMachineAsia.SpindleNumber = new FunctionParameter<int>(setSpindleRotationSpeedCounterClockWiseMachineAsia.SpindleNumber.ParameterName, codeM / 100);
                        setSpindleRotationSpeedCounterClockWiseMachineAsia.SpindleSpeed = SpindleSpeed;
                        setSpindleRotationSpeedCounterClockWiseMachineAsia.GeometryNumber = new FunctionParameter<int>(Obnotec.TISIS.IXML.Resources.XmlResources.ZZCorrectorName, codeM / 100, null);
                        var addAsiaResult = (IHasInterpreterOutputBlocks)setSpindleRotationSpeedCounterClockWiseMachineAsia;
                        AddResults(result, addAsiaResult.Interprete(_InterpretationData));
                        return;
                    }

                    // A direction that matches neither rotation value adds a generic error with no
                    // arguments and emits no spindle block, but the rapid move still runs because
                    // valid was already decided.
                    var exs = result.Exceptions;
                    var exception = new InterpreterException(nameof(Obnotec.TISIS.ISOAnalyzer.Resources.Resources.SetGeometryFunctionErrorGeneric), null);
                    exception.SetFunction(CodeElement);
                    exs.Add(exception);
                    return;
                }

                // Without a speed, the whole CodeM value, spindle digits included, is passed
                // unchanged as a plain M code.
                var mCodeFunction = new ThreeMCodeFunctionISO();
                mCodeFunction.SetFunction(CodeElement);
                mCodeFunction.MCode = codeM;
                var addMCodeResult = (IHasInterpreterOutputBlocks)mCodeFunction;
                AddResults(result, addMCodeResult.Interprete(_InterpretationData));
            }
        }

        /// <summary>
        /// Flattens every nested result into the single outer result, keeping the order of the
        /// action blocks. Each nested exception is stamped with this block's code element, so
        /// errors from the tool, spindle or move functions point at the G980 line.
        /// </summary>
        private void AddResults(InterpreterResult result, IEnumerable<InterpreterResult> subResults)
        {
            foreach (var subResult in subResults)
            {
                foreach (var actionBlock in subResult.ActionBlocks)
                {
                    result.ActionBlocks.Add(actionBlock);
                }
                foreach (var exception in subResult.Exceptions)
                {
                    exception.SetFunction(CodeElement);
                    result.Exceptions.Add(exception);
                }
            }
        }

        /// <summary>
        /// Emits nothing when no tool number is given; the validation in Interprete has already
        /// rejected a corrector given on its own.
        /// </summary>
        private void ToolChange(InterpretationDataGeneral _InterpretationData, InterpreterResult result)
        {
            if (!ToolNumber.IsParameterOmitted(this))
            {
                var toolSetFunction = new ToolSetFunction();
                toolSetFunction.SetFunction(CodeElement);

                toolSetFunction.ToolNumber = ToolNumber;

                // When the corrector is omitted, the ToolSetFunction keeps whatever
                // CorrectorNumber it holds by default.
                if (!CorrectorNumber.IsParameterOmitted(this))
                {
                    toolSetFunction.CorrectorNumber = CorrectorNumber;
                }

                var addResult = (IHasInterpreterOutputBlocks)toolSetFunction;
                AddResults(result, addResult.Interprete(_InterpretationData));
            }
        }

        /// <summary>
        /// Factory used to get a fresh instance per code element; Init binds the element, and that
        /// element is then used by SetFunction on every nested function and exception.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var w = new DoubleApproachPositionCycle();
            w.Init(_FunctionCodeElement);
            return w;
        }
    }
}
