/*
 * Turns the inputs of a G800 part-setup function into numbered local numeric variables (210–215,
 * 220, 222, 224 and 270) on the shared interpretation data. Interprete builds a single result and
 * runs the plane variable update once before and once after InitializeVariables.
 * InitializeVariables sets each variable from its parameter. When the parameter is absent, it
 * either records a non-critical exception (for the three required ones) or stores a computed or
 * fixed default. Errors never stop the run; they are appended to the result's non-critical
 * exception list, and variables are still written where a value exists.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    [Function(Name = "ISOAnalyzerG800_VariableInitializationPart",
        ShortName = "ISOAnalyzerVariableInitializationPartFunctionShortName",
        Description = "ISOAnalyzerVariableInitializationPartFunctionDescription",
        IsVariableInitializationFunction = true)]
    public abstract partial class VariableInitializationPartBase : SimpleFunction
    {
        /// <summary>
        /// Every parameter starts as a non-null FunctionParameter built with an empty string. So
        /// the null-check fallbacks in InitializeVariables only run if a caller later sets a
        /// property to null.
        /// </summary>
        protected VariableInitializationPartBase()
        {
            BarDiameter = new FunctionParameter<double>("");
            PartLength = new FunctionParameter<double>("");
            TakingPartLength = new FunctionParameter<double>("");
            FeedingExcess = new FunctionParameter<double>("");
            OverThicknessFacingOp = new FunctionParameter<double>("");
            OverThicknessFacingBackOp = new FunctionParameter<double>("");
            InternalDiameter = new FunctionParameter<double>("");
            ClampingPartNumber = new FunctionParameter<int>("");
            BarFeedingNumber = new FunctionParameter<int>("");
        }

        /// <summary>
        /// The first three parameters are not marked IsOptional; if one is null,
        /// InitializeVariables reports exception _6014 and writes no variable for it. Each
        /// MastercamParameterAttribute links a parameter to the named Mastercam global.
        /// </summary>
        [FunctionParameter(LineOrder = 1,
            Description = "ISOAnalyzerVariableInitializationPartBarDiameterDescription",
            Name = "ISOAnalyzerVariableInitializationPartBarDiameterName",
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G800_A_ISO.png",
            UnitType = EnumUnitType.Length
            )]
        [MastercamParameterAttribute(Name = "GlobalPP_RawDiameter")]
        public FunctionParameter<double> BarDiameter { get; set; }

        [FunctionParameter(LineOrder = 2,
            Description = "ISOAnalyzerVariableInitializationPartPartLengthDescription",
            Name = "ISOAnalyzerVariableInitializationPartPartLengthName",
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G800_B_ISO.png",
            UnitType = EnumUnitType.Length
            )]
        [MastercamParameterAttribute(Name = "GlobalPP_PartLength")]
        public FunctionParameter<double> PartLength { get; set; }

        [FunctionParameter(LineOrder = 3,
            Description = "ISOAnalyzerVariableInitializationPartTakingPartLengthDescription",
            Name = "ISOAnalyzerVariableInitializationPartTakingPartLengthName",
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G800_C_ISO.png",
            UnitType = EnumUnitType.Length
            )]
        [MastercamParameterAttribute(Name = "GlobalPP_PartPickoffLength")]
        public FunctionParameter<double> TakingPartLength { get; set; }

        /// <summary>
        /// Optional from here on; a null value is replaced by a default in InitializeVariables
        /// rather than reported.
        /// </summary>
        [FunctionParameter(LineOrder = 4,
            IsOptional = true,
            Description = "ISOAnalyzerVariableInitializationPartFeedingExcessDescription",
            Name = "ISOAnalyzerVariableInitializationPartFeedingExcessName",
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G800_D_ISO.png",
            UnitType = EnumUnitType.Length
            )]
        [MastercamParameterAttribute(Name = "GlobalPP_FeedingAllowance")]
        public FunctionParameter<double> FeedingExcess { get; set; }

        [FunctionParameter(LineOrder = 5,
            IsOptional = true,
            Description = "ISOAnalyzerVariableInitializationPartOverThicknessFacingOpDescription",
            Name = "ISOAnalyzerVariableInitializationPartOverThicknessFacingOpName",
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G800_E_ISO.png",
            UnitType = EnumUnitType.Length
            )]
        [MastercamParameterAttribute(Name = "GlobalPP_FacingAllowanceMainWork")]
        public FunctionParameter<double> OverThicknessFacingOp { get; set; }

        [FunctionParameter(LineOrder = 6,
            IsOptional = true,
            Description = "ISOAnalyzerVariableInitializationPartOverThicknessFacingBackOpDescription",
            Name = "ISOAnalyzerVariableInitializationPartOverThicknessFacingBackOpName",
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G800_F_ISO.png",
            UnitType = EnumUnitType.Length
            )]
        [MastercamParameterAttribute(Name = "GlobalPP_FacingAllowanceBackWork")]
        public FunctionParameter<double> OverThicknessFacingBackOp { get; set; }

        /// <summary>
        /// LineOrder jumps from 6 to 8, and unlike the parameters above this one has no
        /// MastercamParameterAttribute; when null, variable 220 is set to 0.
        /// </summary>
        [FunctionParameter(LineOrder = 8,
            IsOptional = true,
            Description = "ISOAnalyzerVariableInitializationPartInternalDiameterDescription",
            Name = "ISOAnalyzerVariableInitializationInternalDiameterBarName",
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G800_I_ISO.png",
            UnitType = EnumUnitType.Length
            )]
        public FunctionParameter<double> InternalDiameter { get; set; }

        /// <summary>
        /// The two integer parameters carry no Description, UnitType or Mastercam mapping; their
        /// values are range-adjusted before being stored as variables 222 and 224.
        /// </summary>
        [FunctionParameter(LineOrder = 9,
            IsOptional = true,
            Name = "ISOAnalyzerVariableInitializationNumberPartByFeedingName",
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G800_J_ISO.png"
            )]
        public FunctionParameter<int> ClampingPartNumber { get; set; }

        [FunctionParameter(LineOrder = 10,
            IsOptional = true,
            Name = "ISOAnalyzerVariableInitializationNumberFeedingByPartName",
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G800_K_ISO.png"
            )]
        public FunctionParameter<int> BarFeedingNumber { get; set; }

        /// <summary>
        /// Returns a list holding exactly one InterpreterResult, tagged with this function as its
        /// generator.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpreterResult _Result = new InterpreterResult();

            _Result.AddGeneratedByFunction(this);

            // The first plane update's results are merged whole into the result before any
            // variable is set.
            _Result.AddRange(_InterpretationData.UpdateVariableOnPlane());

            InitializeVariables(_InterpretationData, _Result);

            // The update runs again after InitializeVariables, so this second output is produced
            // once variables 210 to 270 have been added. Only its interpreted codes are taken, not
            // the whole result.
            _Result.AddInterpretedCodes(_InterpretationData.UpdateVariableOnPlane());

            List<InterpreterResult> _Results = new List<InterpreterResult>();

            _Results.Add(_Result);

            return _Results;
        }

        /// <summary>
        /// No forma parte de las funciones incluidas en el lenguaje de alto nivel. Método que inicializa variables, 
        /// principalmente a través de los parámetros de entrada de las funciones.
        /// </summary>
        /// <param name="_InterpretationData">El objeto que guarda toda la información de la interpretación actual</param>
        /// <param name="_Result">Para guardar los errores que se puedan dar, problemas de inicialización de variables</param>
        public void InitializeVariables(InterpretationDataGeneral _InterpretationData,
            InterpreterResult _Result)
        {
            #region nº 210 G800_A_ISO
            // Variable 210 (bar diameter) is required: when the parameter is null, _6014 is logged
            // with the translated function name and no variable is written.
            if (BarDiameter != null)
            {
                double _BarDiameter = GetFunctionParameterValue<double>(BarDiameter, 
                    _InterpretationData, 
                    _Result);

                // The bar diameter is compared with the maximum workpiece diameter reported by
                // CommonUtilities for the arguments 0, 4, false, false. A larger value only adds
                // the non-critical exception _6004.
                if (_BarDiameter > CommonUtilities.GetMaximumWorkPieceDiameterWithXMinusDirection(_InterpretationData, 0,
                    5 - 1, 
                    false,
                    false))
                {
                    List<InterpreterException> _Exceptions = _Result.GetNoCriticalExceptions();

                    InterpreterException _Exception = new InterpreterException(ResourcesISOAnalyzer._6004,
                        null);

                    // AdditionalInformation2 names the offending parameter, while the
                    // missing-parameter case below names the whole function instead.
                    _Exception.AdditionalInformation2 = LanguageUtilities.GetTranslatedFunctionParameter(BarDiameter);

                    _Exceptions.Add(_Exception);
                }

                // The diameter is stored even when it exceeded the maximum, so later code sees the
                // entered value, not a limited one.
                VariableValue _VariableValue = new VariableValue(210,
                    _BarDiameter,
                    Comment: ResourcesISOAnalyzer._4906,
                    Parameter: BarDiameter);

                _InterpretationData.AddLocalNumVariableValue(
                    _VariableValue,
                    false);
            }
            else
            {
                List<InterpreterException> _Exceptions = _Result.GetNoCriticalExceptions();

                InterpreterException _Exception = new InterpreterException(ResourcesISOAnalyzer._6014,
                    null);

                _Exception.AdditionalInformation2 = LanguageUtilities.GetTranslatedFunctionName(this);

                _Exceptions.Add(_Exception);
            }
            #endregion

            #region nº 211 G800_B_ISO
            // Variable 211 (part length) follows the same required-parameter rule as 210 but has
            // no range check.
            if (PartLength != null)
            {
                VariableValue _VariableValue = new VariableValue(211,
                    GetFunctionParameterValue<double>(PartLength,
                        _InterpretationData,
                        _Result),
                    Comment: ResourcesISOAnalyzer._4908,
                    Parameter: PartLength);

                _InterpretationData.AddLocalNumVariableValue(
                    _VariableValue,
                    false);
            }
            else
            {
                List<InterpreterException> _Exceptions = _Result.GetNoCriticalExceptions();

                InterpreterException _Exception = new InterpreterException(ResourcesISOAnalyzer._6014,
                    null);

                _Exception.AdditionalInformation2 = LanguageUtilities.GetTranslatedFunctionName(this);

                _Exceptions.Add(_Exception);
            }
            #endregion

            #region nº 212 G800_C_ISO
            // Variable 212 is stored unchecked as well; a null parameter yields _6014 and no
            // variable.
            if (TakingPartLength != null)
            {
                VariableValue _VariableValue = new VariableValue(212,
                    GetFunctionParameterValue<double>(TakingPartLength,
                    _InterpretationData,
                    _Result),
                    Comment: ResourcesISOAnalyzer._4904,
                    Parameter: TakingPartLength);

                _InterpretationData.AddLocalNumVariableValue(
                    _VariableValue,
                    false);
            }
            else
            {
                List<InterpreterException> _Exceptions = _Result.GetNoCriticalExceptions();

                InterpreterException _Exception = new InterpreterException(ResourcesISOAnalyzer._6014,
                    null);

                _Exception.AdditionalInformation2 = LanguageUtilities.GetTranslatedFunctionName(this);

                _Exceptions.Add(_Exception);
            }
            #endregion

            #region nº 213 G800_D_ISO
            // Variable 213 always gets a value: the parameter's value if present, otherwise the
            // result of CheckParameterExcessValueWithinLimits with limits 0 and 5.
            if (FeedingExcess != null)
            {
                VariableValue _VariableValue = new VariableValue(213,
                    GetFunctionParameterValue<double>(FeedingExcess,
                    _InterpretationData,
                    _Result),
                    Comment: ResourcesISOAnalyzer._5230,
                    Parameter: FeedingExcess);

                _InterpretationData.AddLocalNumVariableValue(
                    _VariableValue,
                    false);
            }
            else
            {
                // In every fallback the VariableValue is built with Parameter null, so the stored
                // variable is not linked to any function parameter.
                VariableValue _VariableValue = new VariableValue(213,
                    CommonUtilities.CheckParameterExcessValueWithinLimits(_InterpretationData, 0, 5),
                    Comment: ResourcesISOAnalyzer._5230,
                    Parameter: null);

                _InterpretationData.AddLocalNumVariableValue(
                    _VariableValue,
                    false);
            }
            #endregion

            #region nº 214 G800_E_ISO
            // Variable 214 falls back to GetMachiningExcessValueWithinLimits with limits 0 and 5
            // when the parameter is null.
            if (OverThicknessFacingOp != null)
            {
                VariableValue _VariableValue = new VariableValue(214,
                    GetFunctionParameterValue<double>(OverThicknessFacingOp,
                        _InterpretationData,
                        _Result),
                    Comment: ResourcesISOAnalyzer._6490,
                    Parameter: OverThicknessFacingOp);

                _InterpretationData.AddLocalNumVariableValue(
                    _VariableValue,
                    false);
            }
            else
            {
                VariableValue _VariableValue = new VariableValue(214,
                    CommonUtilities.GetMachiningExcessValueWithinLimits(_InterpretationData, 0, 5),
                    Comment: ResourcesISOAnalyzer._6490,
                    Parameter: null);

                _InterpretationData.AddLocalNumVariableValue(
                    _VariableValue,
                    false);
            }
            #endregion

            #region nº 215 G800_F_ISO
            // The back-operation allowance is taken from the parameter only when the current part
            // runs a two-face program. That flag is read from InterpreterData.ActualPart, not from
            // the _InterpretationData argument. Even a supplied value is ignored when the flag is
            // false, and the same default as variable 214 is stored.
            if (OverThicknessFacingBackOp != null && InterpreterData.ActualPart.Running2FaceProgram)
            {
                VariableValue _VariableValue = new VariableValue(215,
                    GetFunctionParameterValue<double>(OverThicknessFacingBackOp,
                        _InterpretationData,
                        _Result),
                    Comment: ResourcesISOAnalyzer._6496,
                    Parameter: OverThicknessFacingBackOp);
                _InterpretationData.AddLocalNumVariableValue(
                    _VariableValue,
                    false);
            }
            else
            {
                VariableValue _VariableValue = new VariableValue(215,
                    CommonUtilities.GetMachiningExcessValueWithinLimits(_InterpretationData, 0, 5),
                    Comment: ResourcesISOAnalyzer._6496,
                    Parameter: null);

                _InterpretationData.AddLocalNumVariableValue(
                    _VariableValue,
                    false);
            }
            #endregion

            #region nº 220 G800_I_ISO Diametro interior
            // Variable 220 defaults to 0 when no internal diameter is given.
            if (InternalDiameter != null)
            {
                VariableValue _VariableValue = new VariableValue(220,
                    GetFunctionParameterValue<double>(InternalDiameter,
                        _InterpretationData,
                        _Result),
                    Comment: ResourcesISOAnalyzer._7002,
                    Parameter: InternalDiameter);

                _InterpretationData.AddLocalNumVariableValue(
                    _VariableValue,
                    false);
            }
            else
            {
                VariableValue _VariableValue = new VariableValue(220,
                    0,
                    Comment: ResourcesISOAnalyzer._7002,
                    Parameter: null);

                _InterpretationData.AddLocalNumVariableValue(
                    _VariableValue,
                    false);
            }

            #endregion

            #region nº 222 G800_J_ISO
            // Variable 222 never holds a negative number: a value such as -3 is stored as 0, and a
            // null parameter also stores 0.
            if (ClampingPartNumber != null)
            {
                int _ClampingPartNumber = GetFunctionParameterValue<int>(ClampingPartNumber,
                        _InterpretationData,
                        _Result);

                if (_ClampingPartNumber < 0)
                {
                    _ClampingPartNumber = 0;
                }

                VariableValue _VariableValue = new VariableValue(222,
                    _ClampingPartNumber,
                    Comment: ResourcesISOAnalyzer._5066,
                    Parameter: ClampingPartNumber);

                _InterpretationData.AddLocalNumVariableValue(
                    _VariableValue,
                    false);
            }
            else
            {
                VariableValue _VariableValue = new VariableValue(222,
                    0,
                    Comment: ResourcesISOAnalyzer._5066,
                    Parameter: null);

                _InterpretationData.AddLocalNumVariableValue(
                    _VariableValue,
                    false);
            }
            #endregion

            #region nº 224 G800_K_ISO
            // Declared outside the branches because the check for variable 280 below reads it
            // after both paths have assigned it.
            int _BarFeedingNumber;

            if (BarFeedingNumber != null)
            {
                // Only positive counts are kept, and anything else becomes -1. For example, 4 is
                // stored as 4, while 0 or -2 are stored as -1. The parameter value is read twice,
                // once for the test and once for the assignment.
                if (GetFunctionParameterValue<int>(BarFeedingNumber,
                    _InterpretationData,
                    _Result) > 0)
                {
                    _BarFeedingNumber = GetFunctionParameterValue<int>(BarFeedingNumber,
                        _InterpretationData,
                        _Result);
                }
                else
                {
                    _BarFeedingNumber = -1;
                }

                VariableValue _VariableValue = new VariableValue(224,
                    _BarFeedingNumber,
                    Comment: ResourcesISOAnalyzer._7240,
                    Parameter: BarFeedingNumber);

                _InterpretationData.AddLocalNumVariableValue(
                    _VariableValue,
                    false);
            }
            else
            {
                // A missing parameter gives the same -1 as a non-positive one. The later check
                // therefore treats "absent" and "zero or less" alike.
                _BarFeedingNumber = -1;

                VariableValue _VariableValue = new VariableValue(224,
                    -1,
                    Comment: ResourcesISOAnalyzer._7240,
                    Parameter: null);

                _InterpretationData.AddLocalNumVariableValue(
                    _VariableValue,
                    false);
            }
            #endregion


            #region nº 270 Identificador de euskera o castellano a la salida
            // Variable 270 is filled from the active machine's language setting rather than from
            // any parameter, so it is written on every call with no Parameter link.
            VariableValue _VariableValueLanguage = new VariableValue(270,
            LanguageUtilities.GetMachineLanguage(_InterpretationData.ActualMachine),
            Comment: ResourcesISOAnalyzer._7280);

            _InterpretationData.AddLocalNumVariableValue(
                _VariableValueLanguage,
               false);
            #endregion

            #region nº 280 Comprobación de número de pieza en parámetros
            // The check runs only when variable 224 got a positive count; with -1 it is skipped.
            // The second condition applies > to the two FunctionParameter objects, not to the
            // local values read above. So the clamping applied to variable 222 plays no part in
            // it.
            if (_BarFeedingNumber > 0
                && ClampingPartNumber > BarFeedingNumber)
            {
                // A failed check is recorded as the non-critical exception _6008 with no extra
                // information, and the variables already written stay in place.
                List<InterpreterException> _Exceptions = _Result.GetNoCriticalExceptions();

                InterpreterException _Exception = new InterpreterException(ResourcesISOAnalyzer._6008,
                    null);

                _Exceptions.Add(_Exception);
            }
            #endregion
        }
    }
}
