/*
 * Interprets the G803 variable-initialization call: it reads the guide bush, bar loader and
 * extractor parameters and turns them into evaluable variables in the shared interpretation data.
 * The guide bush value drives most of the work. It is registered first, may be passed to the
 * coordinate-system point delegate together with the X and Z registers, and then picks a branch
 * that registers two derived values. A span variable is also registered at the end of that block.
 * A missing guide bush or bar loader adds an exception to the result instead of stopping, so later
 * parameters are still processed. CreateInstance builds a fresh instance from a code element, and
 * Interprete returns exactly one result.
 */
using System;
using System.Collections.Generic;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    [Function(ShortName = "ISOAnalyzerVariableInitializationElementFunctionShortName", Description = "ISOAnalyzerVariableInitializationElementFunctionDescription", IsVariableInitializationFunction = true, HelpIdent = "G803", Name = "ISOAnalyzerG803_VariableInitializationMachine")]
    public partial class VariableInitializationElement : SimpleFunction
    {
        #region Constructors

        /// <summary>
        /// Each parameter is created with its identifier and no value. Interprete uses their
        /// HasValue flags to decide which steps run. The bar loader uses TypeOfMachineKey as its
        /// identifier, not an identifier specific to this element.
        /// </summary>
        public VariableInitializationElement()
            : base()
        {
            GuideBushType = new FunctionParameter<double>(ISOAnalyzerConstants.VariableInitializationElement_GuideBushType_ParameterIdentifier);
            BarLoaderType = new FunctionParameter<int>(ISOAnalyzerConstants.TypeOfMachineKey);
            ExtractorType = new FunctionParameter<int>(ISOAnalyzerConstants.VariableInitializationElement_ExtractorType_ParameterIdentifier);
        }

        #endregion Constructors

        #region Parameters

        /// <summary>
        /// Held as a double and matched against stored doubles with exact equality in Interprete,
        /// so a value that differs by any fraction falls through every branch.
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerVariableInitializationElementGuideBushTypeDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G803_A_ISO.png", LineOrder = 1, Name = "ISOAnalyzerVariableInitializationMachineGuidebushTypeName"), MastercamParameter(Name = "GuideBushType")]
        public FunctionParameter<double> GuideBushType { get; set; }

        /// <summary>
        /// If this parameter has no value, Interprete adds an exception to the result rather than
        /// skipping it silently.
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerVariableInitializationElementBarLoaderTypeDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G803_B_ISO.png", LineOrder = 2, Name = "ISOAnalyzerVariableInitializationMachineBarloaderTypeName"), MastercamParameter(Name = "BarLoaderType")]
        public FunctionParameter<int> BarLoaderType { get; set; }

        /// <summary>
        /// Marked optional, and it is the only parameter that has no else branch in Interprete.
        /// When it is absent, nothing is registered and no exception is raised.
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerVariableInitializationElementExtractorTypeDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G803_C_ISO.png", IsOptional = true, LineOrder = 3, Name = "ISOAnalyzerVariableInitializationExtractorTypeName")]
        public FunctionParameter<int> ExtractorType { get; set; }

        #endregion Parameters

        #region Overrides

        /// <summary>
        /// Builds a single result and runs three independent blocks in order: guide bush, bar
        /// loader, extractor. Each block writes variables into _InterpretationData, so later blocks
        /// see the earlier registrations.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpreterResult oInterpreterResult = new InterpreterResult();
            oInterpreterResult.Function = this;
            // The start line is taken before any work and the end line at the very end, so the
            // result covers whatever the interpretation data reports as current at each point.
            oInterpreterResult.StartProgramLine = _InterpretationData.CurrentProgramLine;
            if (this.GuideBushType.HasValue)
            {
                // The result object is passed in along with the parameter and the interpretation
                // data.
                double fGuideBushType = this.GetFunctionParameterValue<double>(this.GuideBushType, _InterpretationData, oInterpreterResult);
                // The raw guide bush value is registered as a variable tagged with ISO2MTagValue.
                // Every RegisterEvaluableVariable call in this method takes its second argument
                // from a stored integer compared with zero.
                VariableValue iOutputVariableValue = new VariableValue(EmbeddedDataReader.GetInt(110932), fGuideBushType, ISOAnalyzerConstants.ISO2MTagValue);
                _InterpretationData.RegisterEvaluableVariable(iOutputVariableValue, EmbeddedDataReader.GetInt(110936) != 0);
                // Both registers are looked up by index and direction. Either may come back null,
                // which is why the delegate block and the last guide bush branch test them.
                AxisRegister oAxisRegisterX = _InterpretationData.AxisValues.Get(EmbeddedDataReader.GetInt(110940), (EnumAxisDirection)EmbeddedDataReader.GetInt(110944));
                AxisRegister oAxisRegisterZ = _InterpretationData.AxisValues.Get(EmbeddedDataReader.GetInt(110948), (EnumAxisDirection)EmbeddedDataReader.GetInt(110952));
                // X and Z are both checked before the delegate is called. The coordinate handler and
                // the X and Z registers must be present; if any is missing, the conversion is skipped
                // and X keeps its current value.
                if (_InterpretationData.ChannelMap.PointDelegates.ContainsKey(ApplicationConstants.ProgramLineCoordinateSys) && (oAxisRegisterX != null) && (oAxisRegisterZ != null))
                {
                    // The factor starts at a stored default and is replaced when the machine's
                    // output units, cast to int, equal a stored code. It is used only as the
                    // divisor for X after the delegate call.
                    double fTimeFactor = EmbeddedDataReader.GetDouble(110956);
                    if (((int)_InterpretationData.MachineConfiguration.OutputUnits) == EmbeddedDataReader.GetInt(110964))
                    {
                        fTimeFactor = EmbeddedDataReader.GetDouble(110968);
                    }
                    // The delegate gets the guide bush value in the first list and the current X
                    // and Z values, as objects, in the second. Its only visible effect here is
                    // whatever X holds when it is read again on the next-but-one line.
                    Action<System.Collections.Generic.List<double>, System.Collections.Generic.List<object>> coord3d = _InterpretationData.ChannelMap.PointDelegates[ApplicationConstants.ProgramLineCoordinateSys];
                    List<double> fInput1 = new List<double>();
                    fInput1.Add(fGuideBushType);
                    List<object> oInput2 = new List<object>();
                    oInput2.Add(oAxisRegisterX.GetValue());
                    oInput2.Add(oAxisRegisterZ.GetValue());
                    coord3d(fInput1, oInput2);
                    // X is re-read after the delegate and divided by the time factor. For example,
                    // if X reads 20 after the call and the factor is 2, X is set to 10. The second
                    // argument of SetValue is null.
                    oAxisRegisterX.SetValue(Convert.ToDouble(oAxisRegisterX.GetValue()) / fTimeFactor, null);
                }
                // Shared by every branch below and overwritten between the two registrations in
                // each one.
                double fRecoveryAxisValue;
                // The branches are tested in order with exact double equality, and the first match
                // wins. There is no final else, so an unmatched guide bush value registers nothing
                // here but still reaches the span calculation after the chain.
                if (fGuideBushType == EmbeddedDataReader.GetDouble(110976))
                {
                    // Each scale branch follows the same pattern. It calls GetRecoveryAxisScale
                    // twice with different stored arguments and registers each result under its
                    // own variable index. iOutputVariableValue is reused for both.
                    fRecoveryAxisValue = _InterpretationData.GetRecoveryAxisScale(EmbeddedDataReader.GetInt(111048), EmbeddedDataReader.GetDouble(111052), EmbeddedDataReader.GetInt(111060) != 0, EmbeddedDataReader.GetInt(111064) != 0);
                    iOutputVariableValue = new VariableValue(EmbeddedDataReader.GetInt(111068), fRecoveryAxisValue);
                    _InterpretationData.RegisterEvaluableVariable(iOutputVariableValue, EmbeddedDataReader.GetInt(111072) != 0);
                    fRecoveryAxisValue = _InterpretationData.GetRecoveryAxisScale(EmbeddedDataReader.GetInt(111076), EmbeddedDataReader.GetDouble(111080), EmbeddedDataReader.GetInt(111088) != 0, EmbeddedDataReader.GetInt(111092) != 0);
                    iOutputVariableValue = new VariableValue(EmbeddedDataReader.GetInt(111096), fRecoveryAxisValue);
                    _InterpretationData.RegisterEvaluableVariable(iOutputVariableValue, EmbeddedDataReader.GetInt(111100) != 0);
                }
                else if (fGuideBushType == EmbeddedDataReader.GetDouble(110984))
                {
                    fRecoveryAxisValue = _InterpretationData.GetRecoveryAxisScale(EmbeddedDataReader.GetInt(111104), EmbeddedDataReader.GetDouble(111108), EmbeddedDataReader.GetInt(111116) != 0, EmbeddedDataReader.GetInt(111120) != 0);
                    iOutputVariableValue = new VariableValue(EmbeddedDataReader.GetInt(111124), fRecoveryAxisValue);
                    _InterpretationData.RegisterEvaluableVariable(iOutputVariableValue, EmbeddedDataReader.GetInt(111128) != 0);
                    fRecoveryAxisValue = _InterpretationData.GetRecoveryAxisScale(EmbeddedDataReader.GetInt(111132), EmbeddedDataReader.GetDouble(111136), EmbeddedDataReader.GetInt(111144) != 0, EmbeddedDataReader.GetInt(111148) != 0);
                    iOutputVariableValue = new VariableValue(EmbeddedDataReader.GetInt(111152), fRecoveryAxisValue);
                    _InterpretationData.RegisterEvaluableVariable(iOutputVariableValue, EmbeddedDataReader.GetInt(111156) != 0);
                }
                else if (fGuideBushType == EmbeddedDataReader.GetDouble(110992))
                {
                    fRecoveryAxisValue = _InterpretationData.GetRecoveryAxisScale(EmbeddedDataReader.GetInt(111160), EmbeddedDataReader.GetDouble(111164), EmbeddedDataReader.GetInt(111172) != 0, EmbeddedDataReader.GetInt(111176) != 0);
                    iOutputVariableValue = new VariableValue(EmbeddedDataReader.GetInt(111180), fRecoveryAxisValue);
                    _InterpretationData.RegisterEvaluableVariable(iOutputVariableValue, EmbeddedDataReader.GetInt(111184) != 0);
                    fRecoveryAxisValue = _InterpretationData.GetRecoveryAxisScale(EmbeddedDataReader.GetInt(111188), EmbeddedDataReader.GetDouble(111192), EmbeddedDataReader.GetInt(111200) != 0, EmbeddedDataReader.GetInt(111204) != 0);
                    iOutputVariableValue = new VariableValue(EmbeddedDataReader.GetInt(111208), fRecoveryAxisValue);
                    _InterpretationData.RegisterEvaluableVariable(iOutputVariableValue, EmbeddedDataReader.GetInt(111212) != 0);
                }
                else if ((fGuideBushType == EmbeddedDataReader.GetDouble(111000)) || (fGuideBushType == EmbeddedDataReader.GetDouble(111008)))
                {
                    fRecoveryAxisValue = _InterpretationData.GetRecoveryAxisScale(EmbeddedDataReader.GetInt(111216), EmbeddedDataReader.GetDouble(111220), EmbeddedDataReader.GetInt(111228) != 0, EmbeddedDataReader.GetInt(111232) != 0);
                    iOutputVariableValue = new VariableValue(EmbeddedDataReader.GetInt(111236), fRecoveryAxisValue);
                    _InterpretationData.RegisterEvaluableVariable(iOutputVariableValue, EmbeddedDataReader.GetInt(111240) != 0);
                    fRecoveryAxisValue = _InterpretationData.GetRecoveryAxisScale(EmbeddedDataReader.GetInt(111244), EmbeddedDataReader.GetDouble(111248), EmbeddedDataReader.GetInt(111256) != 0, EmbeddedDataReader.GetInt(111260) != 0);
                    iOutputVariableValue = new VariableValue(EmbeddedDataReader.GetInt(111264), fRecoveryAxisValue);
                    _InterpretationData.RegisterEvaluableVariable(iOutputVariableValue, EmbeddedDataReader.GetInt(111268) != 0);
                }
                else if (fGuideBushType == EmbeddedDataReader.GetDouble(111016))
                {
                    fRecoveryAxisValue = _InterpretationData.GetRecoveryAxisScale(EmbeddedDataReader.GetInt(111272), EmbeddedDataReader.GetDouble(111276), EmbeddedDataReader.GetInt(111284) != 0, EmbeddedDataReader.GetInt(111288) != 0);
                    iOutputVariableValue = new VariableValue(EmbeddedDataReader.GetInt(111292), fRecoveryAxisValue);
                    _InterpretationData.RegisterEvaluableVariable(iOutputVariableValue, EmbeddedDataReader.GetInt(111296) != 0);
                    fRecoveryAxisValue = _InterpretationData.GetRecoveryAxisScale(EmbeddedDataReader.GetInt(111300), EmbeddedDataReader.GetDouble(111304), EmbeddedDataReader.GetInt(111312) != 0, EmbeddedDataReader.GetInt(111316) != 0);
                    iOutputVariableValue = new VariableValue(EmbeddedDataReader.GetInt(111320), fRecoveryAxisValue);
                    _InterpretationData.RegisterEvaluableVariable(iOutputVariableValue, EmbeddedDataReader.GetInt(111324) != 0);
                }
                else if (fGuideBushType == EmbeddedDataReader.GetDouble(111024))
                {
                    fRecoveryAxisValue = _InterpretationData.GetRecoveryAxisScale(EmbeddedDataReader.GetInt(111328), EmbeddedDataReader.GetDouble(111332), EmbeddedDataReader.GetInt(111340) != 0, EmbeddedDataReader.GetInt(111344) != 0);
                    iOutputVariableValue = new VariableValue(EmbeddedDataReader.GetInt(111348), fRecoveryAxisValue);
                    _InterpretationData.RegisterEvaluableVariable(iOutputVariableValue, EmbeddedDataReader.GetInt(111352) != 0);
                    fRecoveryAxisValue = _InterpretationData.GetRecoveryAxisScale(EmbeddedDataReader.GetInt(111356), EmbeddedDataReader.GetDouble(111360), EmbeddedDataReader.GetInt(111368) != 0, EmbeddedDataReader.GetInt(111372) != 0);
                    iOutputVariableValue = new VariableValue(EmbeddedDataReader.GetInt(111376), fRecoveryAxisValue);
                    _InterpretationData.RegisterEvaluableVariable(iOutputVariableValue, EmbeddedDataReader.GetInt(111380) != 0);
                }
                else if (fGuideBushType == EmbeddedDataReader.GetDouble(111032))
                {
                    fRecoveryAxisValue = _InterpretationData.GetRecoveryAxisScale(EmbeddedDataReader.GetInt(111384), EmbeddedDataReader.GetDouble(111388), EmbeddedDataReader.GetInt(111396) != 0, EmbeddedDataReader.GetInt(111400) != 0);
                    iOutputVariableValue = new VariableValue(EmbeddedDataReader.GetInt(111404), fRecoveryAxisValue);
                    _InterpretationData.RegisterEvaluableVariable(iOutputVariableValue, EmbeddedDataReader.GetInt(111408) != 0);
                    fRecoveryAxisValue = _InterpretationData.GetRecoveryAxisScale(EmbeddedDataReader.GetInt(111412), EmbeddedDataReader.GetDouble(111416), EmbeddedDataReader.GetInt(111424) != 0, EmbeddedDataReader.GetInt(111428) != 0);
                    iOutputVariableValue = new VariableValue(EmbeddedDataReader.GetInt(111432), fRecoveryAxisValue);
                    _InterpretationData.RegisterEvaluableVariable(iOutputVariableValue, EmbeddedDataReader.GetInt(111436) != 0);
                }
                else if (fGuideBushType == EmbeddedDataReader.GetDouble(111040))
                {
                    // This branch copies the X register instead of computing a scale. X may
                    // already have been rescaled by the delegate block. If X is null, both
                    // variables are left unregistered. X is read twice, and both reads give the
                    // same value because nothing sets X in between.
                    if ((oAxisRegisterX != null))
                    {
                        fRecoveryAxisValue = Convert.ToDouble(oAxisRegisterX.GetValue());
                        iOutputVariableValue = new VariableValue(EmbeddedDataReader.GetInt(111440), fRecoveryAxisValue);
                        _InterpretationData.RegisterEvaluableVariable(iOutputVariableValue, EmbeddedDataReader.GetInt(111444) != 0);
                        fRecoveryAxisValue = Convert.ToDouble(oAxisRegisterX.GetValue());
                        iOutputVariableValue = new VariableValue(EmbeddedDataReader.GetInt(111448), fRecoveryAxisValue);
                        _InterpretationData.RegisterEvaluableVariable(iOutputVariableValue, EmbeddedDataReader.GetInt(111452) != 0);
                    }
                }
                // This runs for every guide bush value, including those no branch matched. It is
                // the last step of the guide bush block.
                double fStartValue = _InterpretationData.GetRecoveryAxisScale(EmbeddedDataReader.GetInt(111456), EmbeddedDataReader.GetDouble(111460), EmbeddedDataReader.GetInt(111468) != 0, EmbeddedDataReader.GetInt(111472) != 0);
                double fEndValue = _InterpretationData.GetRecoveryAxisScale(EmbeddedDataReader.GetInt(111476), EmbeddedDataReader.GetDouble(111480), EmbeddedDataReader.GetInt(111488) != 0, EmbeddedDataReader.GetInt(111492) != 0);
                // Math.Abs makes the registered span independent of which scale is larger. For
                // example, a start of 5 and an end of 2 register 3, and so do a start of 2 and an
                // end of 5.
                iOutputVariableValue = new VariableValue(EmbeddedDataReader.GetInt(111496), Math.Abs(fEndValue - fStartValue));
                _InterpretationData.RegisterEvaluableVariable(iOutputVariableValue, EmbeddedDataReader.GetInt(111500) != 0);
            }
            else
            {
                // A missing guide bush value is recorded on the result's Exceptions list rather
                // than thrown, so the bar loader and extractor blocks still run.
                System.Collections.Generic.List<InterpreterException> aoException = oInterpreterResult.Exceptions;
                InterpreterException ioException = new InterpreterException(ApplicationConstants.OnlyISO2MAvailable, null);
                ioException.FunctionId = this.Name;
                aoException.Add(ioException);
            }
            if (this.BarLoaderType.HasValue)
            {
                // The bar loader value is resolved through GetFunctionParameterValue and
                // registered with string resource 21198 as its third argument.
                VariableValue oBarLoaderVariableValue = new VariableValue(EmbeddedDataReader.GetInt(111504), this.GetFunctionParameterValue<int>(this.BarLoaderType, _InterpretationData, oInterpreterResult), StringResources.GetMessage(21198));
                _InterpretationData.RegisterEvaluableVariable(oBarLoaderVariableValue, EmbeddedDataReader.GetInt(111508) != 0);
                // This test reads BarLoaderType.Value directly, not the value resolved on the
                // registration line, and compares it with four stored integers.
                if ((this.BarLoaderType.Value == EmbeddedDataReader.GetInt(111512)) || (this.BarLoaderType.Value == EmbeddedDataReader.GetInt(111516)) || (this.BarLoaderType.Value == EmbeddedDataReader.GetInt(111520)) || (this.BarLoaderType.Value == EmbeddedDataReader.GetInt(111524)))
                {
                    // The indexer assignment replaces whatever entry EvaluableVariables already
                    // holds under that key. It does not go through RegisterEvaluableVariable, so
                    // no flag argument applies to it.
                    _InterpretationData.EvaluableVariables[EmbeddedDataReader.GetInt(111528)] = new VariableValue(EmbeddedDataReader.GetInt(111532), EmbeddedDataReader.GetDouble(111536));
                }
            }
            else
            {
                // The same OnlyISO2MAvailable message and FunctionId are used as for a missing
                // guide bush, so two identical exceptions appear on the result when both
                // parameters are absent.
                System.Collections.Generic.List<InterpreterException> cType = oInterpreterResult.Exceptions;
                InterpreterException ioException = new InterpreterException(ApplicationConstants.OnlyISO2MAvailable, null);
                ioException.FunctionId = this.Name;
                cType.Add(ioException);
            }
            if (this.ExtractorType.HasValue)
            {
                // The extractor value is registered with string resource 21225 as its third
                // argument.
                VariableValue oExtractorVariableValue = new VariableValue(EmbeddedDataReader.GetInt(111544), this.GetFunctionParameterValue<int>(this.ExtractorType, _InterpretationData, oInterpreterResult), StringResources.GetMessage(21225));
                _InterpretationData.RegisterEvaluableVariable(oExtractorVariableValue, EmbeddedDataReader.GetInt(111548) != 0);
            }
            // The end line is read after all registrations, so it reflects the current program
            // line at completion.
            oInterpreterResult.EndProgramLine = _InterpretationData.CurrentProgramLine;
            // The list always holds exactly one result, whatever exceptions were added to it.
            List<InterpreterResult> oResults = new List<InterpreterResult>();
            oResults.Add(oInterpreterResult);
            return oResults;
        }

        #endregion Overrides

        #region CreateInstance

        /// <summary>
        /// Returns a new instance instead of this one, so each occurrence in a program gets its own
        /// parameter objects, filled by FromCodeElement from the given code element.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            VariableInitializationElement oVariableInitializationElement = new VariableInitializationElement();
            oVariableInitializationElement.FromCodeElement(_FunctionCodeElement);
            return oVariableInitializationElement;
        }

        #endregion CreateInstance
    }
}
