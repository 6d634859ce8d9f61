/*
 * Implements the G802 variable-initialization function, which writes six dwell-time fixed
 * variables into the interpreter's shared data. CreateInstance builds a fresh object and lets
 * TransferIntoInstance fill its optional time parameters from the parsed code element. Interprete
 * then handles the parameters in a fixed order and writes one VariableValue per parameter into
 * InterpretationDataGeneral. A parameter with a real value token is written as given. An absent
 * one falls back to a time that ConvertUnitToDefaultProgram derives from a paired distance and
 * feedrate variable, and the call returns exactly one InterpreterResult.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    [Function(Description = "ISOAnalyzerVariableInitializationDwellFunctionDescription", HelpIdent = "G802", IsVariableInitializationFunction = true, ShortName = "ISOAnalyzerVariableInitializationDwellFunctionShortName", Name = "ISOAnalyzerG802_VariableInitializationDwell")]
    public partial class VariableInitializationDwell : SimpleFunction
    {
        /// <summary>
        /// Gives every parameter a default with empty text, a value of 0 and a null third argument,
        /// so no property is null when Interprete or TransferIntoInstance reaches it.
        /// </summary>
        public VariableInitializationDwell()
        {
            OpenColletSpindleDwell = new FunctionParameter<double>(string.Empty, 0, null);
            CloseColletSpindleDwell = new FunctionParameter<double>(string.Empty, 0, null);
            OpenColletCounterSpindleDwell = new FunctionParameter<double>(string.Empty, 0, null);
            CloseColletCounterSpindleDwell = new FunctionParameter<double>(string.Empty, 0, null);
            FeedOffDwell = new FunctionParameter<double>(string.Empty, 0, null);
            BeforeClosingColletSpindleDwell = new FunctionParameter<double>(string.Empty, 0, null);
        }

        #region Function parameters

        /// <summary>
        /// All six parameters are optional time values shown in LineOrder 1 to 6, and each also
        /// carries an external parameter name. This one and CloseColletSpindleDwell both write
        /// ENUM_OPENCLOSESPINDLECOLLETDWELLTIME in Interprete.
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerVariableInitializationDwellOpenColletSpindleDwellDescription", IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G802_A_ISO.png", LineOrder = 1, Name = "ISOAnalyzerVariableInitializationDwellDwellAfterOpeningSpindleColletName", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Time)]
        [MastercamParameter(Name = "OpenSpindleColletDwell")]
        public FunctionParameter<double> OpenColletSpindleDwell { get; set; }

        [FunctionParameter(Description = "ISOAnalyzerVariableInitializationDwellCloseColletSpindleDwellDescription", IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G802_B_ISO.png", LineOrder = 2, Name = "ISOAnalyzerVariableInitializationDwellDwellAfterClosingSpindleColletName", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Time)]
        [MastercamParameter(Name = "CloseSpindleColletDwell")]
        public FunctionParameter<double> CloseColletSpindleDwell { get; set; }

        /// <summary>
        /// This one and CloseColletCounterSpindleDwell both write
        /// ENUM_OPENCLOSESUBSPINDLECOLLETDWELLTIME, just as the spindle pair shares a single
        /// variable.
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerVariableInitializationDwellOpenColletCounterSpindleDwellDescription", IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G802_C_ISO.png", LineOrder = 3, Name = "ISOAnalyzerVariableInitializationDwellDwellAfterOpeningBackSpindleColletName", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Time)]
        [MastercamParameter(Name = "OpenCounterSpindleColletDwell")]
        public FunctionParameter<double> OpenColletCounterSpindleDwell { get; set; }

        [FunctionParameter(Description = "ISOAnalyzerVariableInitializationDwellCloseColletCounterSpindleDwellDescription", IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G802_D_ISO.png", LineOrder = 4, Name = "ISOAnalyzerVariableInitializationDwellDwellAfterClosingBackSpindleColletName", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Time)]
        [MastercamParameter(Name = "CloseCounterSpindleColletDwell")]
        public FunctionParameter<double> CloseColletCounterSpindleDwell { get; set; }

        /// <summary>
        /// Interprete stores this value in ENUM_GOTOAXISXZTCDWELLTIME, and its fallback uses the
        /// ENUM_GOTOAXISXZTC distance and feedrate variables.
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerVariableInitializationDwellFeedOffDwellDescription", IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G802_E_ISO.png", LineOrder = 5, Name = "ISOAnalyzerVariableInitializationDwellDwellAfterThrustBarLoaderName", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Time)]
        [MastercamParameter(Name = "FeedOffDwell")]
        public FunctionParameter<double> FeedOffDwell { get; set; }

        /// <summary>
        /// Interprete stores this value in ENUM_FEEDINGPARTDWELLTIME, with the ENUM_FEEDINGPART
        /// distance and feedrate variables as fallback.
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerVariableInitializationDwellBeforeClosingColletSpindleDwellDescription", IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G802_F_ISO.png", LineOrder = 6, Name = "ISOAnalyzerVariableInitializationDwellDwellBeforeClosingColletForFeedingPartName", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Time)]
        [MastercamParameter(Name = "BeforeClosingSpindleColletDwell")]
        public FunctionParameter<double> BeforeClosingColletSpindleDwell { get; set; }

        #endregion Function parameters

        /// <summary>
        /// Each of the six blocks below follows one pattern: an explicit value if the token is
        /// present, otherwise a derived time. The blocks run in LineOrder sequence, so when two of
        /// them share a target variable, the later block's assignment comes second.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // A single result gathers everything this call produces, and it is also handed to
            // every GetFunctionParameterValue call below.
            InterpreterResult onlyResult = new InterpreterResult();
            onlyResult.LinkedInterpretableElements.Add(this);
            onlyResult.LinkedApplicationElements.AddRange(_InterpretationData.ApplicationElementsList);

            // Takes the value from the token only when a real value was written for this
            // parameter. Otherwise the dwell is derived from distance and feedrate.
            if (IsRealValueTokenSpecified(OpenColletSpindleDwell))
            {
                VariableValue value1 = new VariableValue(EnumFixedVariables.ENUM_OPENCLOSESPINDLECOLLETDWELLTIME, GetFunctionParameterValue<double>(OpenColletSpindleDwell, _InterpretationData, onlyResult), EnumVariableValueType.ENUM_REAL);
                // Unlike every other assignment in this method, the second argument here is a
                // constant true instead of a check on whether the dwell variable has been assigned
                // yet.
                _InterpretationData.AddVariableValueAssignment(value1, true);
            }
            else
            {
                // Each flag is true when its variable has no recorded assignments yet, meaning
                // GetEnumAssigns() returns 0.
                bool conversion1 = EnumFixedVariables.ENUM_OPENCLOSESPINDLECOLLETFEEDRATEMILLIMETERSMINUTE.GetEnumAssigns() == 0;
                bool conversion2 = EnumFixedVariables.ENUM_OPENCLOSESPINDLECOLLETDISTANCEMILLIMETERS.GetEnumAssigns() == 0;
                // The argument order matters: first the distance identifier, then the feedrate
                // identifier, and the flags follow that order too. conversion2 belongs to distance
                // and goes first; conversion1 belongs to feedrate and goes second.
                double dwellTime = ConvertUnitToDefaultProgram(EnumFixedVariables.ENUM_OPENCLOSESPINDLECOLLETDISTANCEMILLIMETERS, EnumFixedVariables.ENUM_OPENCLOSESPINDLECOLLETFEEDRATEMILLIMETERSMINUTE, conversion2, conversion1);
                VariableValue value1 = new VariableValue(EnumFixedVariables.ENUM_OPENCLOSESPINDLECOLLETDWELLTIME, dwellTime, EnumVariableValueType.ENUM_REAL);
                // The second argument is true only if the dwell variable has no assignments at the
                // moment this call is made.
                _InterpretationData.AddVariableValueAssignment(value1, EnumFixedVariables.ENUM_OPENCLOSESPINDLECOLLETDWELLTIME.GetEnumAssigns() == 0);
            }

            // Targets the same variable as the open-collet block above. For example, with both
            // tokens present, the variable is assigned the open value first and then this close
            // value.
            if (IsRealValueTokenSpecified(CloseColletSpindleDwell))
            {
                VariableValue value1 = new VariableValue(EnumFixedVariables.ENUM_OPENCLOSESPINDLECOLLETDWELLTIME, GetFunctionParameterValue<double>(CloseColletSpindleDwell, _InterpretationData, onlyResult), EnumVariableValueType.ENUM_REAL);
                _InterpretationData.AddVariableValueAssignment(value1, EnumFixedVariables.ENUM_OPENCLOSESPINDLECOLLETDWELLTIME.GetEnumAssigns() == 0);
            }
            else
            {
                // Repeats the open-collet fallback exactly, so when neither token is given the
                // same derived time is assigned twice, once by each block.
                bool conversion1 = EnumFixedVariables.ENUM_OPENCLOSESPINDLECOLLETFEEDRATEMILLIMETERSMINUTE.GetEnumAssigns() == 0;
                bool conversion2 = EnumFixedVariables.ENUM_OPENCLOSESPINDLECOLLETDISTANCEMILLIMETERS.GetEnumAssigns() == 0;
                double dwellTime = ConvertUnitToDefaultProgram(EnumFixedVariables.ENUM_OPENCLOSESPINDLECOLLETDISTANCEMILLIMETERS, EnumFixedVariables.ENUM_OPENCLOSESPINDLECOLLETFEEDRATEMILLIMETERSMINUTE, conversion2, conversion1);
                VariableValue value1 = new VariableValue(EnumFixedVariables.ENUM_OPENCLOSESPINDLECOLLETDWELLTIME, dwellTime, EnumVariableValueType.ENUM_REAL);
                _InterpretationData.AddVariableValueAssignment(value1, EnumFixedVariables.ENUM_OPENCLOSESPINDLECOLLETDWELLTIME.GetEnumAssigns() == 0);
            }

            // Counter-spindle pair: these blocks mirror the two spindle blocks but use the
            // ENUM_OPENCLOSESUBSPINDLECOLLET variables.
            if (IsRealValueTokenSpecified(OpenColletCounterSpindleDwell))
            {
                VariableValue value1 = new VariableValue(EnumFixedVariables.ENUM_OPENCLOSESUBSPINDLECOLLETDWELLTIME, GetFunctionParameterValue<double>(OpenColletCounterSpindleDwell, _InterpretationData, onlyResult), EnumVariableValueType.ENUM_REAL);
                _InterpretationData.AddVariableValueAssignment(value1, EnumFixedVariables.ENUM_OPENCLOSESUBSPINDLECOLLETDWELLTIME.GetEnumAssigns() == 0);
            }
            else
            {
                bool conversion1 = EnumFixedVariables.ENUM_OPENCLOSESUBSPINDLECOLLETFEEDRATEMILLIMETERSMINUTE.GetEnumAssigns() == 0;
                bool conversion2 = EnumFixedVariables.ENUM_OPENCLOSESUBSPINDLECOLLETDISTANCEMILLIMETERS.GetEnumAssigns() == 0;
                // Same argument order as the spindle fallback: the distance identifier and its
                // flag come before the feedrate identifier and its flag.
                double dwellTime = ConvertUnitToDefaultProgram(EnumFixedVariables.ENUM_OPENCLOSESUBSPINDLECOLLETDISTANCEMILLIMETERS, EnumFixedVariables.ENUM_OPENCLOSESUBSPINDLECOLLETFEEDRATEMILLIMETERSMINUTE, conversion2, conversion1);
                VariableValue value1 = new VariableValue(EnumFixedVariables.ENUM_OPENCLOSESUBSPINDLECOLLETDWELLTIME, dwellTime, EnumVariableValueType.ENUM_REAL);
                _InterpretationData.AddVariableValueAssignment(value1, EnumFixedVariables.ENUM_OPENCLOSESUBSPINDLECOLLETDWELLTIME.GetEnumAssigns() == 0);
            }

            // Like the spindle close block, this writes the variable already assigned by the
            // open-counter-spindle block just above.
            if (IsRealValueTokenSpecified(CloseColletCounterSpindleDwell))
            {
                VariableValue value1 = new VariableValue(EnumFixedVariables.ENUM_OPENCLOSESUBSPINDLECOLLETDWELLTIME, GetFunctionParameterValue<double>(CloseColletCounterSpindleDwell, _InterpretationData, onlyResult), EnumVariableValueType.ENUM_REAL);
                _InterpretationData.AddVariableValueAssignment(value1, EnumFixedVariables.ENUM_OPENCLOSESUBSPINDLECOLLETDWELLTIME.GetEnumAssigns() == 0);
            }
            else
            {
                bool conversion1 = EnumFixedVariables.ENUM_OPENCLOSESUBSPINDLECOLLETFEEDRATEMILLIMETERSMINUTE.GetEnumAssigns() == 0;
                bool conversion2 = EnumFixedVariables.ENUM_OPENCLOSESUBSPINDLECOLLETDISTANCEMILLIMETERS.GetEnumAssigns() == 0;
                double dwellTime = ConvertUnitToDefaultProgram(EnumFixedVariables.ENUM_OPENCLOSESUBSPINDLECOLLETDISTANCEMILLIMETERS, EnumFixedVariables.ENUM_OPENCLOSESUBSPINDLECOLLETFEEDRATEMILLIMETERSMINUTE, conversion2, conversion1);
                VariableValue value1 = new VariableValue(EnumFixedVariables.ENUM_OPENCLOSESUBSPINDLECOLLETDWELLTIME, dwellTime, EnumVariableValueType.ENUM_REAL);
                _InterpretationData.AddVariableValueAssignment(value1, EnumFixedVariables.ENUM_OPENCLOSESUBSPINDLECOLLETDWELLTIME.GetEnumAssigns() == 0);
            }

            // Unlike the collet pairs, this variable has only one writer in this method.
            if (IsRealValueTokenSpecified(FeedOffDwell))
            {
                VariableValue value1 = new VariableValue(EnumFixedVariables.ENUM_GOTOAXISXZTCDWELLTIME, GetFunctionParameterValue<double>(FeedOffDwell, _InterpretationData, onlyResult), EnumVariableValueType.ENUM_REAL);
                _InterpretationData.AddVariableValueAssignment(value1, EnumFixedVariables.ENUM_GOTOAXISXZTCDWELLTIME.GetEnumAssigns() == 0);
            }
            else
            {
                bool conversion1 = EnumFixedVariables.ENUM_GOTOAXISXZTCFEEDRATEMILLIMETERSMINUTE.GetEnumAssigns() == 0;
                bool conversion2 = EnumFixedVariables.ENUM_GOTOAXISXZTCDISTANCEMILLIMETERS.GetEnumAssigns() == 0;
                // Derives the fallback dwell from the ENUM_GOTOAXISXZTC distance and feedrate
                // variables, with flags computed the same way as above.
                double dwellTime = ConvertUnitToDefaultProgram(EnumFixedVariables.ENUM_GOTOAXISXZTCDISTANCEMILLIMETERS, EnumFixedVariables.ENUM_GOTOAXISXZTCFEEDRATEMILLIMETERSMINUTE, conversion2, conversion1);
                VariableValue value1 = new VariableValue(EnumFixedVariables.ENUM_GOTOAXISXZTCDWELLTIME, dwellTime, EnumVariableValueType.ENUM_REAL);
                _InterpretationData.AddVariableValueAssignment(value1, EnumFixedVariables.ENUM_GOTOAXISXZTCDWELLTIME.GetEnumAssigns() == 0);
            }

            // This is the last assignment the method makes, so every dwell variable has been
            // written by the time axis values are linked below.
            if (IsRealValueTokenSpecified(BeforeClosingColletSpindleDwell))
            {
                VariableValue value1 = new VariableValue(EnumFixedVariables.ENUM_FEEDINGPARTDWELLTIME, GetFunctionParameterValue<double>(BeforeClosingColletSpindleDwell, _InterpretationData, onlyResult), EnumVariableValueType.ENUM_REAL);
                _InterpretationData.AddVariableValueAssignment(value1, EnumFixedVariables.ENUM_FEEDINGPARTDWELLTIME.GetEnumAssigns() == 0);
            }
            else
            {
                bool conversion1 = EnumFixedVariables.ENUM_FEEDINGPARTFEEDRATEMILLIMETERSMINUTE.GetEnumAssigns() == 0;
                bool conversion2 = EnumFixedVariables.ENUM_FEEDINGPARTDISTANCEMILLIMETERS.GetEnumAssigns() == 0;
                // Derives the fallback from the ENUM_FEEDINGPART distance and feedrate variables,
                // with the distance flag again passed before the feedrate flag.
                double dwellTime = ConvertUnitToDefaultProgram(EnumFixedVariables.ENUM_FEEDINGPARTDISTANCEMILLIMETERS, EnumFixedVariables.ENUM_FEEDINGPARTFEEDRATEMILLIMETERSMINUTE, conversion2, conversion1);
                VariableValue value1 = new VariableValue(EnumFixedVariables.ENUM_FEEDINGPARTDWELLTIME, dwellTime, EnumVariableValueType.ENUM_REAL);
                _InterpretationData.AddVariableValueAssignment(value1, EnumFixedVariables.ENUM_FEEDINGPARTDWELLTIME.GetEnumAssigns() == 0);
            }

            // Axis values are attached only after all six assignments have been made, so the
            // result holds the axis state as it stands at the end of this function.
            onlyResult.LinkedAxisValues.AddRange(_InterpretationData.AxisValues);
            // The list always holds exactly one element, because nothing else in this method
            // produces a result.
            List<InterpreterResult> interpreterResults = new List<InterpreterResult>();
            interpreterResults.Add(onlyResult);

            return interpreterResults;
        }

        /// <summary>
        /// Returns a new object on every call, so parameters parsed from one code element never end
        /// up shared with another instance.
        /// </summary>
        public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
        {
            VariableInitializationDwell function = new VariableInitializationDwell();

            // Fills this instance's parameters from the code element. Without this step they would
            // keep the constructor defaults, and every IsRealValueTokenSpecified check would
            // decide with those defaults in place.
            function.TransferIntoInstance(_FunctionCodeElement);

            return function;
        }
    }
}
