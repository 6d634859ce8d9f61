/*
 * Defines the G801 variable-initialization function. It reads ten parameters and writes each one
 * as a named variable into the interpreter's shared interpretation data. The interpreter gets a
 * new instance through CreateInstance and then calls Interprete with that data. Each parameter is
 * checked, sometimes unit-converted, and stored through VariableAssigner. A required parameter
 * that fails its check adds an InterpreterException to the single returned result instead of
 * stopping, so the later parameters are still processed. Most optional parameters that fail their
 * check get a fallback value from AssignerVariableInternational.G5T_GetVariableWithDefaultRecord,
 * and default variables are assigned after everything else.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
    using System;
    using System.Collections.Generic;
    using Singletons;
    using Obnotec.ISIS.ISOAnalyzer.Data;

    [Function(HelpIdent = "G801", Description = "ISOAnalyzerVariableInitializationCutFunctionDescription", IsVariableInitializationFunction = true, ShortName = "ISOAnalyzerVariableInitializationCutFunctionShortName", Name = "ISOAnalyzerG801_VariableInitializationCut")]
    public partial class VariableInitializationCut : SimpleFunction
    {
        /// <summary>
        /// Builds each of the ten parameter objects from an entry in the string resource table, so
        /// every instance owns its own parameter objects; the resource numbers only select table
        /// entries.
        /// </summary>
        public VariableInitializationCut()
        {
            // GeomToolNumber is the only integer parameter; the other nine hold doubles.
            this.GeomToolNumber = new FunctionParameter<int>(StringResources.ReadString(4852));
            this.CuttingToolWidth = new FunctionParameter<double>(StringResources.ReadString(4855));
            this.CuttingToolAngle = new FunctionParameter<double>(StringResources.ReadString(2876));
            this.SpindleMode = new FunctionParameter<double>(StringResources.ReadString(9000));
            this.SpindleSpeed = new FunctionParameter<double>(StringResources.ReadString(9089));
            this.InitialCutFeed = new FunctionParameter<double>(StringResources.ReadString(8338));
            this.SpindleSpeedLimit = new FunctionParameter<double>(StringResources.ReadString(9077));
            this.IncrementInterruptedCut = new FunctionParameter<double>(StringResources.ReadString(9080));
            this.DwellBreakingChipInterruptedCut = new FunctionParameter<double>(StringResources.ReadString(9083));
            this.RetractBreakingChipInterruptedCut = new FunctionParameter<double>(StringResources.ReadString(7801));
        }

        /// <summary>
        /// Marked as both tool number and geometry number and placed first on the line. It is not
        /// optional, so an invalid value is reported as an error in Interprete rather than replaced
        /// by a default.
        /// </summary>
        [FunctionParameter(    IsToolNumber = true, Description = "ISOAnalyzerVariableInitializationCutGeomToolNumberDescription", LineOrder = 1, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G801_A_ISO.png", IsGeometryNumber = true, Name = "ISOAnalyzerVariableInitializationCutNumberCutterName")]
        [MastercamParameter(    Name = "GlobalPP_CutoffToolNumber")]
        public FunctionParameter<int> GeomToolNumber { get; set; }

        /// <summary>
        /// Required; Interprete passes its value through MetricConvert.ConvertUnit before storing
        /// it, unlike the angle below.
        /// </summary>
        [MastercamParameter(    Name = "GlobalPP_CutoffWidth")]
        [FunctionParameter(    LineOrder = 2, Description = "ISOAnalyzerVariableInitializationCutCuttingToolWidthDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G801_B_ISO.png", UnitType = EnumUnitType.FeedG95, Name = "ISOAnalyzerVariableInitializationCutCutterWidthName")]
        public FunctionParameter<double> CuttingToolWidth { get; set; }

        /// <summary>
        /// Required and stored exactly as read, with no unit conversion.
        /// </summary>
        [MastercamParameter(    Name = "GlobalPP_CutOffToolAngle")]
        [FunctionParameter(    LineOrder = 3, Description = "ISOAnalyzerVariableInitializationCuttingToolAngleDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G801_C_ISO.png", UnitType = EnumUnitType.Angle, Name = "ISOAnalyzerVariableInitializationCutCutterAngleName")]
        public FunctionParameter<double> CuttingToolAngle { get; set; }

        /// <summary>
        /// Optional, so a failed check in Interprete stores a computed default instead of reporting
        /// an error; it is typed double like the other non-tool parameters.
        /// </summary>
        [MastercamParameter(    Name = "GlobalPP_CutOffSpindleSpeedMode")]
        [FunctionParameter(    LineOrder = 4, Description = "ISOAnalyzerVariableInitializationCutSpindleModeDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G801_D_ISO.png", IsOptional = true, Name = "ISOAnalyzerVariableInitializationCutInitialSpindleModeName")]
        public FunctionParameter<double> SpindleMode { get; set; }

        /// <summary>
        /// Two external-name attributes map onto this one parameter. It is required and stored
        /// without unit conversion.
        /// </summary>
        [FunctionParameter(    LineOrder = 5, Description = "ISOAnalyzerVariableInitializationCutSpindleSpeedDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G801_E_ISO.png", UnitType = EnumUnitType.SpindleSpeed, Name = "ISOAnalyzerVariableInitializationSpindleSpeedName")]
        [MastercamParameter(    Name = "GlobalPP_CutoffMPM")]
        [MastercamParameter(    Name = "GlobalPP_CutoffRPM")]
        public FunctionParameter<double> SpindleSpeed { get; set; }

        /// <summary>
        /// Required; stored without conversion as V_G5T_InitialFeed.
        /// </summary>
        [FunctionParameter(    LineOrder = 6, Description = "ISOAnalyzerVariableInitializationCutInitialCutFeedDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G801_F_ISO.png", UnitType = EnumUnitType.Feed, Name = "ISOAnalyzerVariableInitializationCutInitialeCuttingFeedName")]
        [MastercamParameter(    Name = "GlobalPP_InitialCuttingFeed")]
        public FunctionParameter<double> InitialCutFeed { get; set; }
        
        /// <summary>
        /// Optional with a computed fallback; only a supplied value is unit-converted before being
        /// stored as V_G5T_MaxRPM.
        /// </summary>
        [FunctionParameter(    Description = "ISOAnalyzerVariableInitializationCutSpindleSpeedLimitDescription", LineOrder = 7, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G801_I_ISO.png", UnitType = EnumUnitType.SpindleSpeed, IsOptional = true, Name = "ISOAnalyzerVariableInitializationCutSpindleSpeedLimitName")]
        [MastercamParameter(    Name = "SpindleSpeedLimit")]
        public FunctionParameter<double> SpindleSpeedLimit { get; set; }

        /// <summary>
        /// Optional, and the only optional parameter without a fallback branch: when its check
        /// fails, nothing in Interprete writes V_G5T_IncInterruptedCut.
        /// </summary>
        [FunctionParameter(    Description = "ISOAnalyzerVariableInitializationCutIncrementIfInterruptedCutDescription", LineOrder = 8, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G801_J_ISO.png", UnitType = EnumUnitType.FeedG95, IsOptional = true, Name = "ISOAnalyzerVariableInitializationCutIncrementIfInterruptedCutName")]
        public FunctionParameter<double> IncrementInterruptedCut { get; set; }

        /// <summary>
        /// Optional and time-typed; its fallback in Interprete is computed from the master and
        /// library interrupted chip-break dwell variables.
        /// </summary>
        [FunctionParameter(    Description = "ISOAnalyzerVariableInitializationCutDwellForBreakingChipDescription", LineOrder = 9, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G801_K_ISO.png", UnitType = EnumUnitType.Time, IsOptional = true, Name = "ISOAnalyzerVariableInitializationCutDwellForBreakingChipName")]
        public FunctionParameter<double> DwellBreakingChipInterruptedCut { get; set; }

        /// <summary>
        /// Optional; its fallback mirrors the dwell parameter but uses the master and library
        /// interrupted chip-break retract variables.
        /// </summary>
        [FunctionParameter(    Description = "ISOAnalyzerVariableInitializationCutRetractForBreakingChipDescription", LineOrder = 10, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G801_M_ISO.png", UnitType = EnumUnitType.FeedG95, IsOptional = true, Name = "ISOAnalyzerVariableInitializationCutRetractForBreakingChipName")]
        public FunctionParameter<double> RetractBreakingChipInterruptedCut { get; set; }

        /// <summary>
        /// Handles the parameters one after another in line order, writing variables into
        /// _InterpretationData and collecting errors on one InterpreterResult instead of returning
        /// early. The returned sequence therefore always holds exactly that one result, even when
        /// every required parameter failed.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral _InterpretationData)
        {
            // The result records this element and the interpretation data, so the errors added
            // below stay tied to this call.
            InterpreterResult ir = new InterpreterResult();
            ir.Element = this;
            ir.InterpretationData = _InterpretationData;
            // A failed check here skips all three tool-derived variables, not just the first.
            if (GetValidatedFunctionParameterValue(this.GeomToolNumber))
            {
                // The integer parameter is read into a double, so the quotient and remainder below
                // are computed in floating point.
                double tool = GetFunctionParameterValue(this.GeomToolNumber, _InterpretationData, ir);

                // The raw tool value is stored unchanged as the geometry number. Every
                // AssignVariable call in this method passes the same flag, which is true whenever
                // G5T_IgnoreVariableFormat is nonzero.
                VariableValue v = new VariableValue(VariableNames.V_G5T_GeometryNumber, tool, predefinedGlobalVariableNames.G5TCutoffToolNumber);
                VariableAssigner.AssignVariable(_InterpretationData, v, VariableNames.G5T_IgnoreVariableFormat != 0);

                // The cutter number is the floored quotient of the tool value by a divisor read
                // from embedded data. Math.Floor rounds toward negative infinity, so a negative
                // tool value gives a more negative quotient than plain truncation would.
                v = new VariableValue(VariableNames.V_G5T_CutterNumber, Math.Floor(tool / EmbeddedDataReader.ReadDouble(110504)));
                VariableAssigner.AssignVariable(_InterpretationData, v, VariableNames.G5T_IgnoreVariableFormat != 0);

                // This remainder uses a divisor read from a different embedded offset than the
                // quotient above, so the two divisors need not be equal. C# % on doubles keeps the
                // sign of the tool value.
                v = new VariableValue(VariableNames.V_G5T_Number, tool % EmbeddedDataReader.ReadDouble(110520));
                VariableAssigner.AssignVariable(_InterpretationData, v, VariableNames.G5T_IgnoreVariableFormat != 0);
            }
            else
            {
                // The error goes into the result's own exception list, tagged with this element's
                // IdPlantilla, and processing continues with the next parameter.
                List<InterpreterException> listExceptions = ir.Exceptions;
                InterpreterException ie = new InterpreterException(predefinedGlobalVariableNames.InvalidElementSpecified, null);
                ie.ElementWithError = this.IdPlantilla;
                listExceptions.Add(ie);
            }

            // Same pattern as the tool number: a failed check on a required parameter becomes an
            // error entry, not an exception thrown to the caller.
            if (GetValidatedFunctionParameterValue(this.CuttingToolWidth))
            {
                // The width is converted by MetricConvert.ConvertUnit before it is stored. The
                // speed limit, increment, dwell and retract values get the same conversion; the
                // angle, spindle mode, spindle speed and initial feed do not.
                VariableValue v = new VariableValue(VariableNames.V_G5T_Width, MetricConvert.ConvertUnit(this.GetFunctionParameterValue(this.CuttingToolWidth, _InterpretationData, ir)), predefinedGlobalVariableNames.G5TCutoffWidth);
                VariableAssigner.AssignVariable(_InterpretationData, v, VariableNames.G5T_IgnoreVariableFormat != 0);
            }
            else
            {
                List<InterpreterException> listExceptions = ir.Exceptions;
                InterpreterException ie = new InterpreterException(predefinedGlobalVariableNames.InvalidElementSpecified, null);
                ie.ElementWithError = this.IdPlantilla;
                listExceptions.Add(ie);
            }

            // The angle value is stored as read; a failed check adds the same error entry as the
            // other required parameters.
            if (GetValidatedFunctionParameterValue(this.CuttingToolAngle))
            {
                VariableValue v = new VariableValue(VariableNames.V_G5T_Angle, this.GetFunctionParameterValue(this.CuttingToolAngle, _InterpretationData, ir), predefinedGlobalVariableNames.G5TCutoffAngle);
                VariableAssigner.AssignVariable(_InterpretationData, v, VariableNames.G5T_IgnoreVariableFormat != 0);
            }
            else
            {
                List<InterpreterException> listExceptions = ir.Exceptions;
                InterpreterException ie = new InterpreterException(predefinedGlobalVariableNames.InvalidElementSpecified, null);
                ie.ElementWithError = this.IdPlantilla;
                listExceptions.Add(ie);
            }

            // Spindle mode is the first parameter whose failed check produces a fallback value
            // instead of an error.
            if (GetValidatedFunctionParameterValue(this.SpindleMode))
            {
                VariableValue v = new VariableValue(VariableNames.V_G5T_SpindleMode, this.GetFunctionParameterValue(this.SpindleMode, _InterpretationData, ir), predefinedGlobalVariableNames.G5TCutoffSpindleMode);
                VariableAssigner.AssignVariable(_InterpretationData, v, VariableNames.G5T_IgnoreVariableFormat != 0);
            }
            else
            {
                // The fallback comes from G5T_GetVariableWithDefaultRecord, called with an integer
                // and a double read from embedded data, the ignore-format flag, and a last flag
                // that is true when the integer at a third embedded offset is nonzero. The
                // fallback is stored under the same variable and predefined name as a supplied
                // value.
                double newVarValue = AssignerVariableInternational.G5T_GetVariableWithDefaultRecord(_InterpretationData, EmbeddedDataReader.ReadInt32(110556), EmbeddedDataReader.ReadDouble(110560), VariableNames.G5T_IgnoreVariableFormat != 0, EmbeddedDataReader.ReadInt32(110572) != 0);
                VariableValue v = new VariableValue(VariableNames.V_G5T_SpindleMode, newVarValue, predefinedGlobalVariableNames.G5TCutoffSpindleMode);
                VariableAssigner.AssignVariable(_InterpretationData, v, VariableNames.G5T_IgnoreVariableFormat != 0);
            }

            // Required; a failed check is reported like the other required parameters.
            if (GetValidatedFunctionParameterValue(this.SpindleSpeed))
            {
                // Unlike the other assignments, this variable's third constructor argument is read
                // from the string resources rather than taken from predefinedGlobalVariableNames.
                VariableValue v = new VariableValue(VariableNames.V_G5T_SpindleSpeed, this.GetFunctionParameterValue(this.SpindleSpeed, _InterpretationData, ir), StringResources.ReadString(19519));
                VariableAssigner.AssignVariable(_InterpretationData, v, VariableNames.G5T_IgnoreVariableFormat != 0);
            }
            else
            {
                List<InterpreterException> listExceptions = ir.Exceptions;
                InterpreterException ie = new InterpreterException(predefinedGlobalVariableNames.InvalidElementSpecified, null);
                ie.ElementWithError = this.IdPlantilla;
                listExceptions.Add(ie);
            }

            // Required; a supplied feed is stored as read, with no unit conversion.
            if (GetValidatedFunctionParameterValue(this.InitialCutFeed))
            {
                VariableValue v = new VariableValue(VariableNames.V_G5T_InitialFeed, this.GetFunctionParameterValue(this.InitialCutFeed, _InterpretationData, ir), predefinedGlobalVariableNames.G5TCutoffInitialFeed);
                VariableAssigner.AssignVariable(_InterpretationData, v, VariableNames.G5T_IgnoreVariableFormat != 0);
            }
            else
            {
                List<InterpreterException> listExceptions = ir.Exceptions;
                InterpreterException ie = new InterpreterException(predefinedGlobalVariableNames.InvalidElementSpecified, null);
                ie.ElementWithError = this.IdPlantilla;
                listExceptions.Add(ie);
            }

            if (GetValidatedFunctionParameterValue(this.SpindleSpeedLimit))
            {
                VariableValue v = new VariableValue(VariableNames.V_G5T_MaxRPM, MetricConvert.ConvertUnit(this.GetFunctionParameterValue(this.SpindleSpeedLimit, _InterpretationData, ir)), predefinedGlobalVariableNames.G5TCutoffMaxRPM);
                VariableAssigner.AssignVariable(_InterpretationData, v, VariableNames.G5T_IgnoreVariableFormat != 0);
            }
            else
            {
                // Same fallback scheme as spindle mode, with its own embedded offsets. The
                // fallback is stored without unit conversion, while a supplied limit is converted.
                double newVarValue = AssignerVariableInternational.G5T_GetVariableWithDefaultRecord(_InterpretationData, EmbeddedDataReader.ReadInt32(110608), EmbeddedDataReader.ReadDouble(110612), VariableNames.G5T_IgnoreVariableFormat != 0, EmbeddedDataReader.ReadInt32(110624) != 0);
                VariableValue v = new VariableValue(VariableNames.V_G5T_MaxRPM, newVarValue, predefinedGlobalVariableNames.G5TCutoffMaxRPM);
                VariableAssigner.AssignVariable(_InterpretationData, v, VariableNames.G5T_IgnoreVariableFormat != 0);
            }

            // There is no else branch, so a failed check on the increment neither records an error
            // nor writes a default.
            if (GetValidatedFunctionParameterValue(this.IncrementInterruptedCut))
            {
                VariableValue v = new VariableValue(VariableNames.V_G5T_IncInterruptedCut, MetricConvert.ConvertUnit(this.GetFunctionParameterValue(this.IncrementInterruptedCut, _InterpretationData, ir)), predefinedGlobalVariableNames.G5TCutoffIncrement);
                VariableAssigner.AssignVariable(_InterpretationData, v, VariableNames.G5T_IgnoreVariableFormat != 0);
            }

            // A supplied dwell is unit-converted; a failed check falls through to the
            // master/library fallback below.
            if (GetValidatedFunctionParameterValue(this.DwellBreakingChipInterruptedCut))
            {
                VariableValue v = new VariableValue(VariableNames.V_G5T_BreakingDwellInterruptedCut, MetricConvert.ConvertUnit(this.GetFunctionParameterValue(this.DwellBreakingChipInterruptedCut, _InterpretationData, ir)), predefinedGlobalVariableNames.G5TCutoffDwellBreakingChip);
                VariableAssigner.AssignVariable(_InterpretationData, v, VariableNames.G5T_IgnoreVariableFormat != 0);
            }
            else
            {
                // Here the two lookup arguments are the master and library interrupted chip-break
                // dwell variables. The last flag is true only when
                // VariableNames.G5TCutoffDwellBreakingChip differs from
                // predefinedGlobalVariableNames.G5TCutoffDwellBreakingChip. The fallback is stored
                // without unit conversion.
                double newVarValue = AssignerVariableInternational.G5T_GetVariableWithDefaultRecord(_InterpretationData, VariableNames.V_MasterInterruptedChipBreakDwellTime, VariableNames.V_LibInterruptedChipBreakDwellTime, VariableNames.G5T_IgnoreVariableFormat != 0, VariableNames.G5TCutoffDwellBreakingChip != predefinedGlobalVariableNames.G5TCutoffDwellBreakingChip);
                VariableValue v = new VariableValue(VariableNames.V_G5T_BreakingDwellInterruptedCut, newVarValue, predefinedGlobalVariableNames.G5TCutoffDwellBreakingChip);
                VariableAssigner.AssignVariable(_InterpretationData, v, VariableNames.G5T_IgnoreVariableFormat != 0);
            }

            // A supplied retract value is unit-converted; a failed check uses the fallback below.
            if (GetValidatedFunctionParameterValue(this.RetractBreakingChipInterruptedCut))
            {
                VariableValue v = new VariableValue(VariableNames.V_G5T_BreakingRetractInterruptedCut, MetricConvert.ConvertUnit(this.GetFunctionParameterValue(this.RetractBreakingChipInterruptedCut, _InterpretationData, ir)), predefinedGlobalVariableNames.G5TCutoffRetractBreakingChip);
                VariableAssigner.AssignVariable(_InterpretationData, v, VariableNames.G5T_IgnoreVariableFormat != 0);
            }
            else
            {
                // Mirrors the dwell fallback but with the retract variables and the retract name
                // comparison as the last flag.
                double newVarValue = AssignerVariableInternational.G5T_GetVariableWithDefaultRecord(_InterpretationData, VariableNames.V_MasterInterruptedChipBreakRetract, VariableNames.V_LibInterruptedChipBreakRetract, VariableNames.G5T_IgnoreVariableFormat != 0, VariableNames.G5TCutoffRetractBreakingChip != predefinedGlobalVariableNames.G5TCutoffRetractBreakingChip);
                VariableValue v = new VariableValue(VariableNames.V_G5T_BreakingRetractInterruptedCut, newVarValue, predefinedGlobalVariableNames.G5TCutoffRetractBreakingChip);
                VariableAssigner.AssignVariable(_InterpretationData, v, VariableNames.G5T_IgnoreVariableFormat != 0);
            }

            // Runs after every explicit and fallback assignment above, so it sees the values
            // written during this call. It receives this element's IdPlantilla.
            VariableAssigner.AssignDefaultVariables(_InterpretationData, this.IdPlantilla);

            // The single result is wrapped in a list to fit the IEnumerable return type; callers
            // get exactly one result per call.
            List<InterpreterResult> lResult = new List<InterpreterResult>();
            lResult.Add(ir);
            return lResult;
        }

        /// <summary>
        /// Gives each parsed code element its own new instance with newly built parameter objects.
        /// The instance this method is called on is never modified here.
        /// </summary>
        public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
        {
            VariableInitializationCut fi = new VariableInitializationCut();
            // Initialize is called on the new instance with the code element before it is
            // returned.
            fi.Initialize(_FunctionCodeElement);
            return fi;
        }
    }
}
