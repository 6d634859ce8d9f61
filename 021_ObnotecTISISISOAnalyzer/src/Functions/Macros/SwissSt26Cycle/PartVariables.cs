/*
 * Turns the part parameters of a Swiss ST26 cycle block into variables in the interpreter's
 * variable store, then derives a few dependent values from them. CreateInstance builds a fresh
 * object for a code element and calls Initialize on it. Interprete then copies each parameter into
 * its structure_var variable. Missing required parameters are collected as problems on a single
 * InterpreterResult, and missing optional ones get fixed defaults. After that it computes a cut
 * tool angle offset and a feed start spindle position from the stored values and the machine's
 * tool magazine. All shared state lives in the InterpretationDataGeneral passed in. The rule check
 * runs before the variable writes and the validation after them.
 */
#region Using Directives

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using System;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;

#endregion Using Directives

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.SwissSt26Cycle
{
    /// <summary>
    /// The PartVariables Function
    /// </summary>
    [Function
        (
            HelpIdent = "G900",
            Description = "ISOAnalyzerSwissST26PartVariablesFunctionDescription",
            IsVariableInitializationFunction = true,
            ShortName = "ISOAnalyzerSwissST26PartVariablesFunctionShortName",
            Name = "ISOAnalyzerSwissST26PartVariablesFunctionName"
        )]
    public partial class PartVariables : SimpleFunction
    {

        #region Construction

        #region Parameters
        /// <summary>
        /// Required: if it is unset, Interprete records an empty interpreter exception instead of a
        /// value. Values above 99 are split into a supply part and a tool part before being stored.
        /// </summary>
        private FunctionParameter<int> cutToolNumber;
        /// <summary>
        /// The CutToolNumber.
        /// </summary>
        [FunctionParameter(
            Description = "ISOAnalyzerSwissST26PartVariablesCutToolDescription",
            LineOrder = 1,
            IsToolNumber = true,
            Name = "ISOAnalyzerSwissST26PartVariablesCutToolNumberName")]
        public FunctionParameter<int> CutToolNumber
        {
            get { return cutToolNumber; }
            set { cutToolNumber = value; }
        }

        /// <summary>
        /// Required; written to the BarDiameter variable. A missing value is reported as an
        /// interpreter problem rather than thrown.
        /// </summary>
        private FunctionParameter<double> barDiameter;
        /// <summary>
        /// The BarDiameter.
        /// </summary>
        [FunctionParameter(
            Description = "ISOAnalyzerSwissST26PartVariablesBarDiameterDescription",
            LineOrder = 2,
            UnitType = EnumUnitType.Length,
            Name = "ISOAnalyzerSwissST26PartVariablesBarDiameterName")]
        public FunctionParameter<double> BarDiameter
        {
            get { return barDiameter; }
            set { barDiameter = value; }
        }

        /// <summary>
        /// Required; its value is stored under the CutSpeed variable, not under a variable named
        /// after this parameter.
        /// </summary>
        private FunctionParameter<double> initialCuttingFeedRate;
        /// <summary>
        /// The InitialCuttingFeedRate.
        /// </summary>
        [FunctionParameter(
            Description = "ISOAnalyzerSwissST26PartVariablesInitialCuttingFeedRateDescription",
            LineOrder = 3,
            UnitType = EnumUnitType.Feed,
            Name = "ISOAnalyzerSwissST26PartVariablesInitialCuttingFeedRateName")]
        public FunctionParameter<double> InitialCuttingFeedRate
        {
            get { return initialCuttingFeedRate; }
            set { initialCuttingFeedRate = value; }
        }

        /// <summary>
        /// Required; stored as PartLength, and a missing value adds a problem to the result.
        /// </summary>
        private FunctionParameter<double> partLength;
        /// <summary>
        /// The PartLength.
        /// </summary>
        [FunctionParameter(
            Description = "ISOAnalyzerSwissST26PartVariablesPartLengthDescription",
            LineOrder = 4,
            UnitType = EnumUnitType.Length,
            Name = "ISOAnalyzerSwissST26PartVariablesPartLengthName")]
        public FunctionParameter<double> PartLength
        {
            get { return partLength; }
            set { partLength = value; }
        }

        /// <summary>
        /// Optional; when it is not set, Interprete writes a default of 2.0 to ExcessFeeding, so
        /// that variable is written on every run.
        /// </summary>
        private FunctionParameter<double> excessFeeding;
        /// <summary>
        /// The ExcessFeeding.
        /// </summary>
        [FunctionParameter(
            Description = "ISOAnalyzerSwissST26PartVariablesExcessFeedingDescription",
            LineOrder = 5,
            UnitType = EnumUnitType.Length,
            IsOptional = true,
            Name = "ISOAnalyzerSwissST26PartVariablesExcessFeedingName")]
        public FunctionParameter<double> ExcessFeeding
        {
            get { return excessFeeding; }
            set { excessFeeding = value; }
        }

        /// <summary>
        /// Required. After storing it, Interprete reads the width back and multiplies it by the
        /// tangent of the angle to get CutToolAngleOffset.
        /// </summary>
        private FunctionParameter<double> cutToolWidth;
        /// <summary>
        /// The CutToolWidth.
        /// </summary>
        [FunctionParameter(
            Description = "ISOAnalyzerSwissST26PartVariablesCutToolWidthDescription",
            LineOrder = 6,
            UnitType = EnumUnitType.Length,
            Name = "ISOAnalyzerSwissST26PartVariablesCutToolWidthName")]
        public FunctionParameter<double> CutToolWidth
        {
            get { return cutToolWidth; }
            set { cutToolWidth = value; }
        }

        /// <summary>
        /// Optional and typed as double; when it is absent, MainSpindleMode is set to 0 and no
        /// problem is reported.
        /// </summary>
        private FunctionParameter<double> mainSpindleMode;
        /// <summary>
        /// The MainSpindleMode.
        /// </summary>
        [FunctionParameter(
            Description = "ISOAnalyzerSwissST26PartVariablesMainSpindleModeDescription",
            LineOrder = 7,
            Name = "ISOAnalyzerSwissST26PartVariablesMainSpindleModeName",
            IsOptional = true)]
        public FunctionParameter<double> MainSpindleMode
        {
            get { return mainSpindleMode; }
            set { mainSpindleMode = value; }
        }

        /// <summary>
        /// Required; stored as PartPickoffLength, with a problem added to the result when it is
        /// missing.
        /// </summary>
        private FunctionParameter<double> partPickoffLength;
        /// <summary>
        /// The PartPickoffLength.
        /// </summary>
        [FunctionParameter(
            Description = "ISOAnalyzerSwissST26PartVariablesPartPickoffLengthDescription",
            LineOrder = 8,
            UnitType = EnumUnitType.Length,
            Name = "ISOAnalyzerSwissST26PartVariablesPartPickoffLengthName")]
        public FunctionParameter<double> PartPickoffLength
        {
            get { return partPickoffLength; }
            set { partPickoffLength = value; }
        }

        /// <summary>
        /// Required; feeds the tangent in the offset computation, and a stored value of exactly 0.0
        /// skips that computation.
        /// </summary>
        private FunctionParameter<double> cutToolAngle;
        /// <summary>
        /// The CutToolAngle.
        /// </summary>
        [FunctionParameter(
            Description = "ISOAnalyzerSwissST26PartVariablesCutToolAngleDescription",
            LineOrder = 9,
            UnitType = EnumUnitType.Angle,
            Name = "ISOAnalyzerSwissST26PartVariablesCutToolAngleName")]
        public FunctionParameter<double> CutToolAngle
        {
            get { return cutToolAngle; }
            set { cutToolAngle = value; }
        }

        /// <summary>
        /// Optional with no default. When it is not set, Interprete neither writes
        /// SecondCutToolSupport nor reports a problem, leaving that variable untouched.
        /// </summary>
        private FunctionParameter<int> secondCutToolSupport;
        /// <summary>
        /// The SecondCutToolSupport.
        /// </summary>
        [FunctionParameter(
            IsToolNumber = true,
            Description = "ISOAnalyzerSwissST26PartVariablesSecondCutToolSupportDescription",
            LineOrder = 10,
            IsOptional = true,
            Name = "ISOAnalyzerSwissST26PartVariablesSecondCutToolSupportName")]
        public FunctionParameter<int> SecondCutToolSupport
        {
            get { return secondCutToolSupport; }
            set { secondCutToolSupport = value; }
        }

        /// <summary>
        /// Required; stored as MainSpindleSpeed, with a problem added to the result when it is
        /// missing.
        /// </summary>
        private FunctionParameter<double> mainSpindleSpeed;
        /// <summary>
        /// The MainSpindleSpeed.
        /// </summary>
        [FunctionParameter(
            Description = "ISOAnalyzerSwissST26PartVariablesMainSpindleSpeedDescription",
            LineOrder = 11,
            UnitType = EnumUnitType.SpindleSpeed,
            Name = "ISOAnalyzerSwissST26PartVariablesMainSpindleSpeedName")]
        public FunctionParameter<double> MainSpindleSpeed
        {
            get { return mainSpindleSpeed; }
            set { mainSpindleSpeed = value; }
        }

        /// <summary>
        /// Optional; ExtraFacingThicknessFrontwork receives 0.0 when it is absent.
        /// </summary>
        private FunctionParameter<double> extraFacingThicknessFrontwork;
        /// <summary>
        /// The ExtraFacingThicknessFrontwork.
        /// </summary>
        [FunctionParameter(
            Description = "ISOAnalyzerSwissST26PartVariablesExtraFacingThicknessFrontworkDescription",
            LineOrder = 12,
            UnitType = EnumUnitType.Length,
            IsOptional = true,
            Name = "ISOAnalyzerSwissST26PartVariablesExtraFacingThicknessFrontworkName")]
        public FunctionParameter<double> ExtraFacingThicknessFrontwork
        {
            get { return extraFacingThicknessFrontwork; }
            set { extraFacingThicknessFrontwork = value; }
        }

        /// <summary>
        /// Optional; OverThicknessBackwork receives 0.0 when it is absent.
        /// </summary>
        private FunctionParameter<double> overThicknessBackwork;
        /// <summary>
        /// The OverThicknessBackwork.
        /// </summary>
        [FunctionParameter(
            Description = "ISOAnalyzerSwissST26PartVariablesOverThicknessBackworkDescription",
            LineOrder = 13,
            UnitType = EnumUnitType.Length,
            IsOptional = true,
            Name = "ISOAnalyzerSwissST26PartVariablesOverThicknessBackworkName")]
        public FunctionParameter<double> OverThicknessBackwork
        {
            get { return overThicknessBackwork; }
            set { overThicknessBackwork = value; }
        }

        #endregion

        /// <summary>
        ///  Standard constructor.
        /// </summary>
        public PartVariables()
        {
            // All thirteen parameter properties receive a new FunctionParameter named from the
            // resource strings. None of them is null when Interprete calls IsFunctionParameterSet
            // on it.
            CutToolNumber = new FunctionParameter<int>(ResourceStrings.ISOAnalyzerSwissST26PartVariablesCutToolNumberName);
            BarDiameter = new FunctionParameter<double>(ResourceStrings.ISOAnalyzerSwissST26PartVariablesBarDiameterName);
            InitialCuttingFeedRate = new FunctionParameter<double>(ResourceStrings.ISOAnalyzerSwissST26PartVariablesInitialCuttingFeedRateName);
            PartLength = new FunctionParameter<double>(ResourceStrings.ISOAnalyzerSwissST26PartVariablesPartLengthName);
            ExcessFeeding = new FunctionParameter<double>(ResourceStrings.ISOAnalyzerSwissST26PartVariablesExcessFeedingName);
            CutToolWidth = new FunctionParameter<double>(ResourceStrings.ISOAnalyzerSwissST26PartVariablesCutToolWidthName);
            MainSpindleMode = new FunctionParameter<double>(ResourceStrings.ISOAnalyzerSwissST26PartVariablesMainSpindleModeName);
            PartPickoffLength = new FunctionParameter<double>(ResourceStrings.ISOAnalyzerSwissST26PartVariablesPartPickoffLengthName);
            CutToolAngle = new FunctionParameter<double>(ResourceStrings.ISOAnalyzerSwissST26PartVariablesCutToolAngleName);
            MainSpindleSpeed = new FunctionParameter<double>(ResourceStrings.ISOAnalyzerSwissST26PartVariablesMainSpindleSpeedName);
            SecondCutToolSupport = new FunctionParameter<int>(ResourceStrings.ISOAnalyzerSwissST26PartVariablesSecondCutToolSupportName);
            ExtraFacingThicknessFrontwork = new FunctionParameter<double>(ResourceStrings.ISOAnalyzerSwissST26PartVariablesExtraFacingThicknessFrontworkName);
            OverThicknessBackwork = new FunctionParameter<double>(ResourceStrings.ISOAnalyzerSwissST26PartVariablesOverThicknessBackworkName);
        }
        #endregion

        #region SimpleFunction Implementation
        /// <summary>
        /// Interprets this Instance
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // This one result object gathers the information data, the rule checks and every
            // missing-parameter problem of this call, and it is the only item returned.
            InterpreterResult TheResult = new InterpreterResult();
            TheResult.AddInformationData(this);
            // Check runs before any variable is written and Validate only after all writes. The
            // two calls therefore bracket this function's changes to the variable store.
            RuleHelper.Check(TheResult, _InterpretationData.GetCurrentBlockInfo());
            double driveFactor;
            double cutToolAngleValue;
            double cutToolWidthValue;
            double cutToolAngleOffset;
            VariableValue variableValue;
            int feedAxisNumber;
            int mainDriveNumber;
            double tempMainSpindlePosition;
            IDictionary<int, ToolInformation> cutToolMagazine;
            double currentSpindlePosition;

            //  G	Ziseki[ 1, 10]	Cut tool number
            if (IsFunctionParameterSet(CutToolNumber))
            {
                // The value is read as a double and first stored whole with its description. Above
                // 99, the hundreds go to CutToolSupply and the remainder replaces CutToolNumber:
                // 205 gives supply 2 and tool 5. Up to 99, the number is floored and the supply is
                // 0, so 7 gives tool 7 and supply 0.
                double cutToolNumberFloat = GetFunctionParameterValue(CutToolNumber, _InterpretationData, TheResult);
                VariableValue tempVariableValue = new VariableValue(structure_var.CutToolNumber, cutToolNumberFloat, ResourceStrings.ISOAnalyzerSwissST26PartVariablesCutToolDescription);
                _InterpretationData.SetVariable(tempVariableValue);
                if (cutToolNumberFloat > 99)
                {
                    tempVariableValue = new VariableValue(structure_var.CutToolSupply, Math.Floor(cutToolNumberFloat / 100));
                    _InterpretationData.SetVariable(tempVariableValue);
                    tempVariableValue = new VariableValue(structure_var.CutToolNumber, cutToolNumberFloat % 100);
                    _InterpretationData.SetVariable(tempVariableValue);
                }
                else
                {
                    // CutToolSupply is written in this branch as well, as 0, so both branches
                    // always set both variables.
                    tempVariableValue = new VariableValue(structure_var.CutToolNumber, Math.Floor(cutToolNumberFloat));
                    _InterpretationData.SetVariable(tempVariableValue);
                    tempVariableValue = new VariableValue(structure_var.CutToolSupply, 0);
                    _InterpretationData.SetVariable(tempVariableValue);
                }
            }
            else
            {
                // A missing required parameter does not stop interpretation. An empty interpreter
                // exception, tagged with this function's InformationData, is appended to the
                // result's problem list, and the remaining parameters are still processed. The
                // same pattern repeats for every required parameter below.
                List<InterpreterException> exceptions = TheResult.GetInterpreterProblems();
                InterpreterException exception = ResourceStrings.EmptyInterpreterException.CreateInterpreterException(null);
                exception.SetFunctionOrigin(InformationData);
                exceptions.Add(exception);
            }

            //  G	Parap[	34],[ 0. 0]	Bar diameter [mm]
            if (IsFunctionParameterSet(BarDiameter))
            {
                VariableValue tempVariableValue = new VariableValue(structure_var.BarDiameter, GetFunctionParameterValue(BarDiameter, _InterpretationData, TheResult), ResourceStrings.ISOAnalyzerSwissST26PartVariablesBarDiameterDescription);
                _InterpretationData.SetVariable(tempVariableValue);
            }
            else
            {
                List<InterpreterException> exceptions = TheResult.GetInterpreterProblems();
                InterpreterException exception = ResourceStrings.EmptyInterpreterException.CreateInterpreterException(null);
                exception.SetFunctionOrigin(InformationData);
                exceptions.Add(exception);
            }

            //  G	Paraf[ 89],[ 0. 0]	Initial cutting feed [mm/rev]
            if (IsFunctionParameterSet(InitialCuttingFeedRate))
            {
                // The feed rate parameter is written to the CutSpeed variable; later code reading
                // CutSpeed sees this value.
                VariableValue tempVariableValue = new VariableValue(structure_var.CutSpeed, GetFunctionParameterValue(InitialCuttingFeedRate, _InterpretationData, TheResult), ResourceStrings.ISOAnalyzerSwissST26PartVariablesInitialCuttingFeedRateDescription);
                _InterpretationData.SetVariable(tempVariableValue);
            }
            else
            {
                List<InterpreterException> exceptions = TheResult.GetInterpreterProblems();
                InterpreterException exception = ResourceStrings.EmptyInterpreterException.CreateInterpreterException(null);
                exception.SetFunctionOrigin(InformationData);
                exceptions.Add(exception);
            }

            //  G	Parap[	35],[ 0. 0]	Part length [mm]
            if (IsFunctionParameterSet(PartLength))
            {
                VariableValue tempVariableValue = new VariableValue(structure_var.PartLength, GetFunctionParameterValue(PartLength, _InterpretationData, TheResult), ResourceStrings.ISOAnalyzerSwissST26PartVariablesPartLengthDescription);
                _InterpretationData.SetVariable(tempVariableValue);
            }
            else
            {
                List<InterpreterException> exceptions = TheResult.GetInterpreterProblems();
                InterpreterException exception = ResourceStrings.EmptyInterpreterException.CreateInterpreterException(null);
                exception.SetFunctionOrigin(InformationData);
                exceptions.Add(exception);
            }

            //  G	Parap0[ 38], 2 [mm]	Excess feeding [mm]
            if (IsFunctionParameterSet(ExcessFeeding))
            {
                VariableValue tempVariableValue = new VariableValue(structure_var.ExcessFeeding, GetFunctionParameterValue(ExcessFeeding, _InterpretationData, TheResult), ResourceStrings.ISOAnalyzerSwissST26PartVariablesExcessFeedingDescription);
                _InterpretationData.SetVariable(tempVariableValue);
            }
            else
            {
                // The default keeps ExcessFeeding defined for later reads; unlike the required
                // parameters, this branch adds no problem.
                VariableValue tempVariableValue = new VariableValue(structure_var.ExcessFeeding, 2.0, ResourceStrings.ISOAnalyzerSwissST26PartVariablesExcessFeedingDescription);
                _InterpretationData.SetVariable(tempVariableValue);
            }

            //  G	Parap[ 64],[ 0. 0]	Cut tool width [mm]
            if (IsFunctionParameterSet(CutToolWidth))
            {
                VariableValue tempVariableValue = new VariableValue(structure_var.CutToolWidth, GetFunctionParameterValue(CutToolWidth, _InterpretationData, TheResult), ResourceStrings.ISOAnalyzerSwissST26PartVariablesCutToolWidthDescription);
                _InterpretationData.SetVariable(tempVariableValue);
            }
            else
            {
                List<InterpreterException> exceptions = TheResult.GetInterpreterProblems();
                InterpreterException exception = ResourceStrings.EmptyInterpreterException.CreateInterpreterException(null);
                exception.SetFunctionOrigin(InformationData);
                exceptions.Add(exception);
            }

            //  G	Parap0[ 17], 0 	Main spindle mode (0=rotary, 1=fixed)
            if (IsFunctionParameterSet(MainSpindleMode))
            {
                VariableValue tempVariableValue = new VariableValue(structure_var.MainSpindleMode, GetFunctionParameterValue(MainSpindleMode, _InterpretationData, TheResult), ResourceStrings.ISOAnalyzerSwissST26PartVariablesMainSpindleModeDescription);
                _InterpretationData.SetVariable(tempVariableValue);
            }
            else
            {
                // An absent mode falls back to 0 without any entry in the problem list.
                VariableValue tempVariableValue = new VariableValue(structure_var.MainSpindleMode, 0, ResourceStrings.ISOAnalyzerSwissST26PartVariablesMainSpindleModeDescription);
                _InterpretationData.SetVariable(tempVariableValue);
            }

            //  Part pickoff length [mm]
            if (IsFunctionParameterSet(PartPickoffLength))
            {
                VariableValue tempVariableValue = new VariableValue(structure_var.PartPickoffLength, GetFunctionParameterValue(PartPickoffLength, _InterpretationData, TheResult), ResourceStrings.ISOAnalyzerSwissST26PartVariablesPartPickoffLengthDescription);
                _InterpretationData.SetVariable(tempVariableValue);
            }
            else
            {
                List<InterpreterException> exceptions = TheResult.GetInterpreterProblems();
                InterpreterException exception = ResourceStrings.EmptyInterpreterException.CreateInterpreterException(null);
                exception.SetFunctionOrigin(InformationData);
                exceptions.Add(exception);
            }

            //  G	Parap[ 75],[ 0. 0]	Cut tool angle [degree]
            if (IsFunctionParameterSet(CutToolAngle))
            {
                VariableValue tempVariableValue = new VariableValue(structure_var.CutToolAngle, GetFunctionParameterValue(CutToolAngle, _InterpretationData, TheResult), ResourceStrings.ISOAnalyzerSwissST26PartVariablesCutToolAngleDescription);
                _InterpretationData.SetVariable(tempVariableValue);
            }
            else
            {
                List<InterpreterException> exceptions = TheResult.GetInterpreterProblems();
                InterpreterException exception = ResourceStrings.EmptyInterpreterException.CreateInterpreterException(null);
                exception.SetFunctionOrigin(InformationData);
                exceptions.Add(exception);
            }

            //  Second cut tool support
            if (IsFunctionParameterSet(SecondCutToolSupport))
            {
                // There is no else branch here, so an omitted second cut tool support produces
                // neither a default nor a problem.
                VariableValue tempVariableValue = new VariableValue(structure_var.SecondCutToolSupport, GetFunctionParameterValue(SecondCutToolSupport, _InterpretationData, TheResult), ResourceStrings.ISOAnalyzerSwissST26PartVariablesSecondCutToolSupportDescription);
                _InterpretationData.SetVariable(tempVariableValue);
            }

            //  G	Parap[	28],[ 0. 0]	Main spindle speed [min-1]
            if (IsFunctionParameterSet(MainSpindleSpeed))
            {
                VariableValue tempVariableValue = new VariableValue(structure_var.MainSpindleSpeed, GetFunctionParameterValue(MainSpindleSpeed, _InterpretationData, TheResult), ResourceStrings.ISOAnalyzerSwissST26PartVariablesMainSpindleSpeedDescription);
                _InterpretationData.SetVariable(tempVariableValue);
            }
            else
            {
                List<InterpreterException> exceptions = TheResult.GetInterpreterProblems();
                InterpreterException exception = ResourceStrings.EmptyInterpreterException.CreateInterpreterException(null);
                exception.SetFunctionOrigin(InformationData);
                exceptions.Add(exception);
            }

            //  G	Paraf0[ 33], 0 [mm]	Extra facing thickness frontwork [mm]
            if (IsFunctionParameterSet(ExtraFacingThicknessFrontwork))
            {
                VariableValue tempVariableValue = new VariableValue(structure_var.ExtraFacingThicknessFrontwork, GetFunctionParameterValue(ExtraFacingThicknessFrontwork, _InterpretationData, TheResult), ResourceStrings.ISOAnalyzerSwissST26PartVariablesExtraFacingThicknessFrontworkDescription);
                _InterpretationData.SetVariable(tempVariableValue);
            }
            else
            {
                // An absent frontwork thickness is written as 0.0 rather than reported.
                VariableValue tempVariableValue = new VariableValue(structure_var.ExtraFacingThicknessFrontwork, 0.0, ResourceStrings.ISOAnalyzerSwissST26PartVariablesExtraFacingThicknessFrontworkDescription);
                _InterpretationData.SetVariable(tempVariableValue);
            }

            //  G	Parap0[ 32], 0 [mm]	Over-thickness backwork [mm]
            if (IsFunctionParameterSet(OverThicknessBackwork))
            {
                VariableValue tempVariableValue = new VariableValue(structure_var.OverThicknessBackwork, GetFunctionParameterValue(OverThicknessBackwork, _InterpretationData, TheResult), ResourceStrings.ISOAnalyzerSwissST26PartVariablesOverThicknessBackworkDescription);
                _InterpretationData.SetVariable(tempVariableValue);
            }
            else
            {
                // An absent backwork over-thickness is written as 0.0 rather than reported.
                VariableValue tempVariableValue = new VariableValue(structure_var.OverThicknessBackwork, 0.0, ResourceStrings.ISOAnalyzerSwissST26PartVariablesOverThicknessBackworkDescription);
                _InterpretationData.SetVariable(tempVariableValue);
            }

            // These three values are looked up by their description resource strings, with 0.0
            // passed as the second argument in each case. driveFactor is not among this function's
            // parameters, so its value comes from whatever the variable store already holds.
            driveFactor = _InterpretationData.GetVariable(ResourceStrings.ISOAnalyzerSwissST26PartVariablesDriveFactorDescription, 0.0);
            cutToolAngleValue = _InterpretationData.GetVariable(ResourceStrings.ISOAnalyzerSwissST26PartVariablesCutToolAngleDescription, 0.0);
            cutToolWidthValue = _InterpretationData.GetVariable(ResourceStrings.ISOAnalyzerSwissST26PartVariablesCutToolWidthDescription, 0.0);

            //  Length offset caused by the cut tool angle
            if (cutToolAngleValue != 0.0)
            {
                // The offset is the negative product of the tangent and the width. If Math.Tan
                // returns 0.5 and the width is 3.0, the offset is -1.5. An angle of exactly 0.0
                // skips the call and yields 0.0 directly.
                cutToolAngleOffset = -(Math.Tan(cutToolAngleValue) * cutToolWidthValue);
            }
            else
            {
                cutToolAngleOffset = 0.0;
            }
            // CutToolAngleOffset is written on every run, whichever branch computed it.
            variableValue = new VariableValue(structure_var.CutToolAngleOffset, cutToolAngleOffset);
            _InterpretationData.SetVariable(variableValue);

            // The three rotation-time counters are set to 0.0 on every call, so they start from
            // zero for this part definition.
            variableValue = new VariableValue(structure_var.FixedLenothDrivenMainSpindleRotationTimes, 0.0);
            _InterpretationData.SetVariable(variableValue);
            variableValue = new VariableValue(structure_var.FixedLenothDrivenSecondSpindleRotationTimes, 0.0);
            _InterpretationData.SetVariable(variableValue);
            variableValue = new VariableValue(structure_var.FixedDrivenMainSpindleRotationTimes, 0.0);
            _InterpretationData.SetVariable(variableValue);

            // Both numbers are computed from structure variables and truncated by the int cast;
            // for example, 2.7 becomes 2.
            feedAxisNumber = (int)ArithmeticHelper.CalculateFunction(_InterpretationData, structure_var.FeedAxisNumber, 0.0, false, false);
            mainDriveNumber = (int)ArithmeticHelper.CalculateFunction(_InterpretationData, structure_var.DriveMainSpindleNumber, 0.0, false, false);
            // 1000.0 is the fallback used when the magazine lookup below finds no matching entry.
            tempMainSpindlePosition = 1000.0;
            // The magazine comes from a copy of the machine's tool magazine. The lookup key packs
            // feed axis and drive into one int as feedAxisNumber * 1000 + mainDriveNumber, so feed
            // axis 2 and drive 3 give key 2003. Keys stay distinct only while the drive number is
            // below 1000.
            cutToolMagazine = BlockToolHelper.GetMachineToolManager_ToolMagazine(MachineInformationManager.GetToolMagazineCopy(_InterpretationData));
            if (cutToolMagazine.ContainsKey(feedAxisNumber * 1000 + mainDriveNumber))
            {
                IDictionary<string, GeometryValues> cutToolInformationMachine = MachineToolExtractionHelper.GetMachineCutToolInformation(cutToolMagazine[feedAxisNumber * 1000 + mainDriveNumber]);
                // The Z axis of the current station's feed axis names the geometry entry. Only if
                // the tool's geometry contains that axis does its InitialValue replace the 1000.0
                // fallback.
                string testAxisName = _InterpretationData.Machine.GetFeedAxis(_InterpretationData.CurrentStationNumber).GetAxis(EnumAxisDirection.Z).Identifier.Key;
                if (cutToolInformationMachine.ContainsKey(testAxisName))
                {
                    tempMainSpindlePosition = cutToolInformationMachine[testAxisName].InitialValue;
                }
            }

            // The position is the station number plus driveFactor times each of the four drive
            // numbers and the bar-picking dual drive mode, minus the spindle position found above.
            // With driveFactor 0, only station minus position remains: station 1 and no magazine
            // match give 1 - 1000 = -999. With driveFactor 2, a main drive of 1 and all other
            // terms 0, it is 1 + 2 - 1000 = -997.
            currentSpindlePosition = ArithmeticHelper.CalculateFunction(_InterpretationData, structure_var.StationNumber, 0.0, false, false) +
                driveFactor * ArithmeticHelper.CalculateFunction(_InterpretationData, structure_var.DriveMainSpindleNumber, 0.0, false, false) +
                driveFactor * ArithmeticHelper.CalculateFunction(_InterpretationData, structure_var.DriveSecondMainSpindleNumber, 0.0, false, false) +
                driveFactor * ArithmeticHelper.CalculateFunction(_InterpretationData, structure_var.DriveThirdMainSpindleNumber, 0.0, false, false) +
                driveFactor * ArithmeticHelper.CalculateFunction(_InterpretationData, structure_var.DriveFourthMainSpindleNumber, 0.0, false, false) -
                tempMainSpindlePosition +
                driveFactor * ArithmeticHelper.CalculateFunction(_InterpretationData, structure_var.BarPickingDualDriveMode, 0.0, false, false);
            // The result is stored as FeedStartSpindlePosition, the last variable this call
            // writes.
            variableValue = new VariableValue(structure_var.FeedStartSpindlePosition, currentSpindlePosition);
            _InterpretationData.SetVariable(variableValue);

            // Validation runs after all variables are written, and the single result, with any
            // problems collected above, is returned as a one-element list.
            RuleHelper.Validate(TheResult, _InterpretationData.GetCurrentBlockInfo());
            return new List<InterpreterResult> { TheResult };

        }

        /// <summary>
        /// Creates an instance of this Function
        /// </summary>
        /// <param name="_FunctionCodeElement">The FunctionCodeElement</param>
        /// <returns></returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // Each code element gets its own new instance, so parameter objects are not shared
            // between instances. Initialize is called with the element before the instance is
            // returned.
            PartVariables partVariables = new PartVariables();
            partVariables.Initialize(_FunctionCodeElement);

            return partVariables;
        }
        #endregion
    }
}
