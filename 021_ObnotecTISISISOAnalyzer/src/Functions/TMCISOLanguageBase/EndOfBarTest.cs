/*
 * Interprets a G913 end-of-bar call for the ISO analyzer and returns a single interpreter result.
 * The constructor creates ten labeled optional parameters, and CreateInstance builds a fresh
 * instance whose parameters are filled from a parsed code element. Interprete takes its action
 * blocks from a pause function's interpretation, then runs two checks on the interpretation data.
 * Failed checks are added to the result's error list instead of being thrown, so one call can
 * report both errors and still return its actions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    [Function(ShortName = "ISOAnalyzerEndOfBarTestFunctionShortName", Description = "ISOAnalyzerEndOfBarTestFunctionDescription", Name = "ISOAnalyzerG913_ExtractionEndOfBar", HelpIdent = "G913")]
    public partial class EndOfBarTest : SimpleFunction
    {
        #region Properties

        /// <summary>
        /// Backing field for the multiplier applied to one variable value in the length check of
        /// Interprete. The constructor sets it to 1, and only the setter changes it afterwards.
        /// </summary>
        private int _inversingFactor;
        public int InversingFactor
        {
            get
            {
                return _inversingFactor;
            }
            set
            {
                _inversingFactor = value;
            }
        }

        /// <summary>
        /// The attributes give the ten parameters LineOrder 1 to 10 and mark each as optional.
        /// Interprete reads only CuttingMaterialLength; the others are filled by CreateInstance and
        /// exposed through their attributes.
        /// </summary>
        [FunctionParameter(LineOrder = 1, Description = "ISOAnalyzerEndOfBarTestDeburringTypeDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G913_A_ISO.png", IsOptional = true, Name = "ISOAnalyzerG913_ExtractionEndOfBarTypeOfDeburringName")]
        public FunctionParameter<Double> DeburringType { set; get; }

        [FunctionParameter(Description = "ISOAnalyzerEndOfBarTestFeedInOutBushZAxisDescription", LineOrder = 2, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G913_B_ISO.png", UnitType = EnumUnitType.Feed, IsOptional = true, Name = "ISOAnalyzerG913_ExtractionEndOfBarFeedrateName")]
        public FunctionParameter<Double> FeedInOutBushZAxis { set; get; }

        [FunctionParameter(LineOrder = 3, Description = "ISOAnalyzerEndOfBarTestCoolantDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G913_C_ISO.png", IsOptional = true, Name = "ISOAnalyzerG913_ExtractionEndOfBarCoolantModeName")]
        public FunctionParameter<Double> Coolant { set; get; }

        [FunctionParameter(Description = "ISOAnalyzerEndOfBarTestSpindleSpeedDescription", LineOrder = 4, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G913_D_ISO.png", UnitType = EnumUnitType.SpindleSpeed, IsOptional = true, Name = "ISOAnalyzerG913_ExtractionEndOfBarSpindleSpeedDuringExtractAndLoadingBarName")]
        public FunctionParameter<Double> SpindleSpeed { set; get; }

        [FunctionParameter(Description = "ISOAnalyzerEndOfBarTestClosingColletDwellDescription", LineOrder = 5, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G913_E_ISO.png", UnitType = EnumUnitType.Time, IsOptional = true, Name = "ISOAnalyzerEndOfBarTestClosingColletDwellName")]
        public FunctionParameter<Double> ClosingColletDwell { set; get; }

        [FunctionParameter(Description = "ISOAnalyzerEndOfBarTestDeburringValueDescription", LineOrder = 6, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G913_F_ISO.png", UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerG913_ExtractionEndOfBarDistanceDeburringName")]
        public FunctionParameter<Double> DeburringValue { set; get; }

        [FunctionParameter(Description = "ISOAnalyzerEndOfBarTestInOutBarLengthDescription", LineOrder = 7, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G913_H_ISO.png", UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerG913_ExtractionEndOfBarDistanceRetractEndOfBarName")]
        public FunctionParameter<Double> InOutBarLength { set; get; }

        /// <summary>
        /// This parameter and CuttingNumber are typed as int, unlike the Double parameters around
        /// them.
        /// </summary>
        [FunctionParameter(LineOrder = 8, Description = "ISOAnalyzerEndOfBarTestAdjustableGuideBushDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G913_I_ISO.png", IsOptional = true, Name = "ISOAnalyzerManagementAjustableGuideBushGuidebushStateName")]
        public FunctionParameter<int> AdjustableGuideBush { set; get; }

        [FunctionParameter(LineOrder = 9, Description = "ISOAnalyzerEndOfBarTestCuttingNumberDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G913_J_ISO.png", IsOptional = true, Name = "ISOAnalyzerG914_PreparationNewBarNumberOfCuttingName")]
        public FunctionParameter<int> CuttingNumber { set; get; }

        [FunctionParameter(Description = "ISOAnalyzerEndOfBarTestCuttingMaterialLengthDescription", LineOrder = 10, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G913_K_ISO.png", UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerG914_PreparationNewBarQuantityMaterialByCuttingName")]
        public FunctionParameter<Double> CuttingMaterialLength { set; get; }
        #endregion

        /// <summary>
        /// Every parameter is created here with its resource label, so none is null when
        /// InitializeParametersFromTokens fills it or when Interprete tests HasValue.
        /// </summary>
        public EndOfBarTest()
        {
            this.DeburringType = new FunctionParameter<Double>(FunctionResources.EndOfBarTestDeburringTypeLabel);
            this.FeedInOutBushZAxis = new FunctionParameter<Double>(FunctionResources.EndOfBarTestFeedInOutBushZAxisLabel);
            this.DeburringValue = new FunctionParameter<Double>(FunctionResources.EndOfBarTestDeburringValueLabel);

            this.Coolant = new FunctionParameter<Double>(FunctionResources.EndOfBarTestCoolantLabel);
            this.ClosingColletDwell = new FunctionParameter<Double>(FunctionResources.EndOfBarTestClosingColletDwellLabel);
            this.SpindleSpeed = new FunctionParameter<Double>(FunctionResources.EndOfBarTestSpindleSpeedLabel);

            this.InOutBarLength = new FunctionParameter<Double>(FunctionResources.EndOfBarTestInOutBarLengthLabel);
            this.AdjustableGuideBush = new FunctionParameter<int>(FunctionResources.EndOfBarTestAdjustableGuideBushLabel);
            this.CuttingNumber = new FunctionParameter<int>(FunctionResources.EndOfBarTestCuttingNumberLabel);
            this.CuttingMaterialLength = new FunctionParameter<Double>(FunctionResources.EndOfBarTestCuttingMaterialLengthLabel);

            // With a factor of 1, the length check adds the variable value unchanged; -1 would
            // subtract it instead.
            this.InversingFactor = 1;

        }

        /// <summary>
        /// Builds one result in order: function and globals first, then the pause actions, then any
        /// errors from the two checks, then the local variables.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpreterResult interpreterService = new InterpreterResult();
            interpreterService.AddFunctionInterpretationResult(this);
            interpreterService.AddVariableGlobalInterpretationResult(_InterpretationData.VariableGlobalInterpretationTable);

            // A separate pause function takes this call's name and the end-of-bar documentation,
            // so its output is labeled as this function.
            var pauseFunction = new TISIS.ISOAnalyzer.Functions.Pause.PauseFunctionIsoC();

            pauseFunction.Name = this.Name;
            pauseFunction.AddDocumentationElement(new DocumentationElement(FunctionResources.EndOfBarTestSpecificDocumentation, Obnotec.ISIS.ISOAnalyzer.Data.DocumentationManager.Interface.EnumDocumentationType.SpecificDocumentation));

            // The pause interpretation may yield several results. Only their action blocks are
            // merged into this result; their errors and variables are not copied.
            IEnumerable<InterpreterResult> pauseEnumerable = pauseFunction.Interprete(_InterpretationData);

            foreach (var action in pauseEnumerable.SelectMany(result => result.ActionBlocks))
            {
                interpreterService.ActionBlocks.Add(action);
            }

            // Obtenemos la longitud útil de barra, que obligatoriamente tendremos que configurar primero
            if (_InterpretationData.GetMachinePositionXFromDiameter(_InterpretationData.GetUsableBarDiameter(), EnumAxisDirection.Positive) == null)
            {
                // The error is recorded and tagged with this function's name, and interpretation
                // then continues to the length check rather than stopping.
                var exceptionList = interpreterService.Errors;
                var exception = new InterpreterException(FunctionResources.EndOfBarTestNoToolMachinePositionXErrorMessage);
                exception.AddInterpretationObject(this.Name);
                exceptionList.Add(exception);
            }

            // The default comes from interpretation variable 0. A value given for
            // CuttingMaterialLength replaces it.
            double cuttingMaterialLength = _InterpretationData.GetVariableValue(0, 0, false, false);
            if (CuttingMaterialLength.HasValue)
            {
                // Reading the value goes through the interpretation data and the current result,
                // not the raw parameter.
                cuttingMaterialLength = this.GetFunctionParameterValue<double>(CuttingMaterialLength, _InterpretationData, interpreterService);
            }

            // The machine constant falls back to 150.0 when it is not available, so by default the
            // check is skipped. The int cast truncates, so 0.9 becomes 0 and the check runs.
            if ((int)_InterpretationData.GetMachineConstant(MachineConstant.MCDAMachiningLength, 150.0) <= 0)
            {
                //Comprobamos que la BarraExterior + Despieze no sea mayor que el disponible
                if (_InterpretationData.GetVariableValue(1, 0, false, false) * this.InversingFactor + cuttingMaterialLength > Math.Abs(_InterpretationData.GetVariableValue(2, 0, false, false)))
                {
                    // Example: variable 1 = 10, factor 1 and cutting length 5 give 15. With
                    // variable 2 = -12, the absolute value is 12, 15 > 12, and this error is
                    // added.
                    var exceptionList = interpreterService.Errors;
                    var exception = new InterpreterException(FunctionResources.EndOfBarTestMachiningLengthGreatherThanMSDMachiningLenght);
                    exception.AddInterpretationObject(this.Name);
                    exceptionList.Add(exception);
                }
            }
            // Local variables are recorded from the same global table after both checks, so they
            // reflect its state at the end of the call.
            interpreterService.AddVariableLocalInterpretationResult(_InterpretationData.VariableGlobalInterpretationTable);
            // The result is always wrapped in a one-element list, whether or not errors were
            // added.
            var services = new List<InterpreterResult>();
            services.Add(interpreterService);
            return services;
        }


        /// <summary>
        /// Returns a new instance rather than this one, so each parsed call gets its own parameter
        /// values. InversingFactor stays at its constructor value of 1.
        /// </summary>
        public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
        {
            var function = new EndOfBarTest();
            function.InitializeParametersFromTokens(_FunctionCodeElement);
            return function;
        }
    }
}
