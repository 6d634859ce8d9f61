/*
 * Turns one part-extraction call into a single InterpreterResult. It builds helper functions (open
 * collet, pauses, a move to reference, close collet), interprets each against the same
 * interpretation data, and copies their action blocks into the result in the order they are built.
 * Absent optional parameters fall back to defaults from Constants. Whether the extended ejector is
 * in use decides both the default for keeping the collet open and what happens for ejection type
 * 0. The ejection type is stored as a variable before the collet is closed, and the finished
 * result is both registered with the interpretation data and returned.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Reference;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Functions.Devices;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data;
using FunctionParameter = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ExpressionParameter;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    [FunctionAttribute(ShortName = "ISOAnalyzerExtractionPartInitializationFunctionShortName",
                        Description = "ISOAnalyzerExtractionPartInitializationFunctionDescription",
                        Name = "ISOAnalyzerG919_ConditionalExtractionPart",
                        HelpIdent = "G919")]
    public partial class ExtractionPartInitialization : SimpleFunction
    {
        /// <summary>
        /// Creates the four optional parameter objects, each labelled with its resource name;
        /// Interprete reads one only when Parameters has an entry under that property's name.
        /// </summary>
        public ExtractionPartInitialization()
        {
            EjectorOutputDwell = new FunctionParameter<double>(ResourcesISOAnalyzer.ISOAnalyzerExtractionPartInitializationOutputDwellName);
            EjectorInputDwell = new FunctionParameter<double>(ResourcesISOAnalyzer.ISOAnalyzerExtractionPartInitializationEjectorInputName);
            KeepOpenCollet = new FunctionParameter<int>(ResourcesISOAnalyzer.ISOAnalyzerExtractionPartInitializationKeepOpenColletName);
            EjectionType = new FunctionParameter<int>(ResourcesISOAnalyzer.ISOAnalyzerExtractionPartInitializationEjectionTypeName);
        }

        /// <summary>
        /// LineOrder puts this third of the four parameters, after EjectionType (1) and
        /// KeepOpenCollet (2); only this and EjectorInputDwell carry a time unit.
        /// </summary>
        [FunctionParameterAttribute(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G919_A_ISO.png",
                                    Name = "ISOAnalyzerExtractionPartInitializationOutputDwellName",
                                    LineOrder = 3, IsOptional = true,
                                    UnitType = EnumUnitType.Time)]
        public FunctionParameter<double> EjectorOutputDwell { get; set; }

        [FunctionParameterAttribute(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G919_B_ISO.png",
                                    Name = "ISOAnalyzerExtractionPartInitializationEjectorInputName",
                                    Description = "ISOAnalyzerExtractionPartInitializationEjectorInputDescription",
                                    LineOrder = 4, IsOptional = true,
                                    UnitType = EnumUnitType.Time)]
        public FunctionParameter<double> EjectorInputDwell { get; set; }

        [FunctionParameterAttribute(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G919_C_ISO.png",
                                    Name = "ISOAnalyzerExtractionPartInitializationKeepOpenColletName",
                                    Description = "ISOAnalyzerExtractionPartInitializationKeepOpenColletDescription",
                                    LineOrder = 2, IsOptional = true)]
        public FunctionParameter<int> KeepOpenCollet { get; set; }

        [FunctionParameterAttribute(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G919_D_ISO.png",
                                    Name = "ISOAnalyzerExtractionPartInitializationEjectionTypeName",
                                    Description = "ISOAnalyzerExtractionPartInitializationEjectionTypeDescription",
                                    LineOrder = 1, IsOptional = true)]
        public FunctionParameter<int> EjectionType { get; set; }

        /// <summary>
        /// Emits blocks in this order: open collet, an input-dwell pause, the ejection branch, then
        /// close collet and a message pause unless the collet is kept open. Every helper gets the
        /// same _InterpretationData, so the helpers and this method work on shared interpretation
        /// state.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(Interpreter.Data.InterpretationDataGeneral _InterpretationData)
        {
            var interpreterResult = new InterpreterResult();
            interpreterResult.GeneratingFunction = this;
            // Debug tokens are added first, before any parameter is evaluated into the result.
            interpreterResult.AddEvaluatedDebugTokens(GetEvaluatedDebugTokens(_InterpretationData));
            #region Parameters
            double lOutputDwell = Constants.EJECTION_EJECT_DWELL_DEFAULT;
            double lInputDwell = Constants.GENERIC_DEFAULT;
            bool lKeepOpenCollet = false;
            int lEjectionType = Constants.VALOR_UNO;
            // This flag comes from the interpretation data for this function, not from any
            // parameter.
            bool lUseExtendedEjector = _InterpretationData.IsFunctionUseExtendedEject(this);

            // The key is the property name via nameof, so renaming a property changes which
            // Parameters entry enables it.
            if (Parameters.ContainsKey(nameof(EjectorOutputDwell)))
            {
                lOutputDwell = GetFunctionParameterValue<double>(EjectorOutputDwell, _InterpretationData, interpreterResult);
            }
            if (Parameters.ContainsKey(nameof(EjectorInputDwell)))
            {
                lInputDwell = GetFunctionParameterValue<double>(EjectorInputDwell, _InterpretationData, interpreterResult);
            }
            // Only a value equal to Constants.YES keeps the collet open. If the parameter is
            // absent, it stays open only when the extended ejector is in use.
            if (Parameters.ContainsKey(nameof(KeepOpenCollet)))
            {
                lKeepOpenCollet = GetFunctionParameterValue<int>(KeepOpenCollet, _InterpretationData, interpreterResult) == Constants.YES;
            }
            else if (lUseExtendedEjector)
                lKeepOpenCollet = true;
            if (Parameters.ContainsKey(nameof(EjectionType)))
            {
                lEjectionType = GetFunctionParameterValue<int>(EjectionType, _InterpretationData, interpreterResult);
            }
            // Runs after all parameters are read, so when the ejection type equals Constants.NO,
            // SPACER_MINIMUM replaces even an explicitly given output dwell.
            if (lEjectionType == Constants.NO)
            {
                lOutputDwell = Constants.SPACER_MINIMUM;
            }
            #endregion
            #region OpenCollet
            {
                // Associates the three devices with the same flags the close-collet step uses
                // further down, so opening and closing use one device setup.
                var lOpenColletF = new OpenColletFunction();
                lOpenColletF.AssociateSimpleObject(this);
                lOpenColletF.AssociateDevice(Constants.NO, KinematicConstants.EJECTION_DEVICE_ID);
                lOpenColletF.AssociateDevice(Constants.SI, KinematicConstants.CAM_DEVICE_ID);
                lOpenColletF.AssociateDevice(Constants.NO, KinematicConstants.FIXED_DEVICE_ID);
                foreach (var lActionBlock in lOpenColletF.Interprete(_InterpretationData).SelectMany(cc => cc.ActionBlocks)) { interpreterResult.Add(lActionBlock); }
            }
            #endregion
            #region Pause
            {
                // This pause runs for every ejection type, using lInputDwell, which is
                // GENERIC_DEFAULT when EjectorInputDwell is absent.
                var lPauseF = new PauseFunctionIsoC();
                lPauseF.AssociateSimpleObject(this);
                lPauseF.AssociateParameter(new FunctionParameter(nameof(PauseFunctionIsoC.Time), FunctionParameterBaseExpression.FromValue(lInputDwell, KineticUnitEnum.UNIT_TIME)));
                foreach (var lActionBlock in lPauseF.Interprete(_InterpretationData).SelectMany(cc => cc.ActionBlocks)) { interpreterResult.Add(lActionBlock); }
            }
            #endregion
            #region Pieza Fuera
            // Only ejection type 0 takes this branch. Any other value, including the default
            // VALOR_UNO used when EjectionType is absent, takes the single NOTUSED pause below.
            if (lEjectionType == 0)
            {
                // Without the extended ejector, the sequence is an output-dwell pause followed by
                // a second input-dwell pause. With it, a single move to reference replaces both
                // pauses.
                if (!lUseExtendedEjector)
                {
                    #region Pause
                    {
                        // Uses lOutputDwell, which may already have been replaced by
                        // SPACER_MINIMUM in the parameter region.
                        var lPauseF = new PauseFunctionIsoC();
                        lPauseF.AssociateSimpleObject(this);
                        lPauseF.AssociateParameter(new FunctionParameter(nameof(PauseFunctionIsoC.Time), FunctionParameterBaseExpression.FromValue(lOutputDwell, KineticUnitEnum.UNIT_TIME)));
                        foreach (var lActionBlock in lPauseF.Interprete(_InterpretationData).SelectMany(cc => cc.ActionBlocks)) { interpreterResult.Add(lActionBlock); }
                    }
                    #endregion
                    #region Pause
                    {
                        // This repeats the input dwell, so on this path the input dwell appears
                        // twice in the result.
                        var lPauseF = new PauseFunctionIsoC();
                        lPauseF.AssociateSimpleObject(this);
                        lPauseF.AssociateParameter(new FunctionParameter(nameof(PauseFunctionIsoC.Time), FunctionParameterBaseExpression.FromValue(lInputDwell, KineticUnitEnum.UNIT_TIME)));
                        foreach (var lActionBlock in lPauseF.Interprete(_InterpretationData).SelectMany(cc => cc.ActionBlocks)) { interpreterResult.Add(lActionBlock); }
                    }
                    #endregion
                }
                else
                {
                    #region MoveAxes
                    {
                        // Moves the axes to the reference given by VALOR_UNO, in reference units,
                        // instead of timing the ejection with pauses.
                        var lMSpace = new MoveAxesToReferenceFunction();
                        lMSpace.AssociateSimpleObject(this);
                        lMSpace.AssociateParameter(new FunctionParameter(nameof(MoveAxesToReferenceFunction.Reference), FunctionParameterBaseExpression.FromValue(Constants.VALOR_UNO, KineticUnitEnum.UNIT_REFERENCE)));
                        foreach (var lActionBlock in lMSpace.Interprete(_InterpretationData).SelectMany(cc => cc.ActionBlocks)) { interpreterResult.Add(lActionBlock); }
                    }
                    #endregion
                }
            }
            else
            {
                #region Pause
                // The pause time here is Constants.NOTUSED and does not depend on any dwell
                // parameter.
                var lPauseF = new PauseFunctionIsoC();
                lPauseF.AssociateSimpleObject(this);
                lPauseF.AssociateParameter(new FunctionParameter(nameof(PauseFunctionIsoC.Time), FunctionParameterBaseExpression.FromValue(Constants.NOTUSED, KineticUnitEnum.UNIT_TIME)));                
                foreach (var lActionBlock in lPauseF.Interprete(_InterpretationData).SelectMany(cc => cc.ActionBlocks)) { interpreterResult.Add(lActionBlock); }
                #endregion
            }
            #endregion           
            // Records the final ejection type under Constants.NONE, after the ejection blocks and
            // before any close-collet blocks.
            _InterpretationData.AddVariable(new VariableValue(Constants.NONE, lEjectionType));
            #region CloseCollet
            // Skipped when KeepOpenCollet equals YES, or when it is absent and the extended
            // ejector is used. In that case no close or message pause is emitted.
            if (!lKeepOpenCollet)
            {
                var lCloseColletF = new CloseColletFunction();
                lCloseColletF.AssociateSimpleObject(this);
                lCloseColletF.AssociateDevice(Constants.NO, KinematicConstants.EJECTION_DEVICE_ID);
                lCloseColletF.AssociateDevice(Constants.SI, KinematicConstants.CAM_DEVICE_ID);
                lCloseColletF.AssociateDevice(Constants.NO, KinematicConstants.FIXED_DEVICE_ID);
                foreach (var lActionBlock in lCloseColletF.Interprete(_InterpretationData).SelectMany(cc => cc.ActionBlocks)) { interpreterResult.Add(lActionBlock); }
                #region Pause
                {
                    var lPauseF = new PauseFunctionIsoC();
                    lPauseF.AssociateSimpleObject(this);
                    // The pause value is a user message from the SpindleStopWait resource with the
                    // UNIT_MSG_TO_USER unit, not a numeric time.
                    lPauseF.AssociateParameter(new FunctionParameter(nameof(PauseFunctionIsoC.Time), FunctionParameterBaseExpression.FromValue(_InterpretationData.GetResourcesManager().GetResourceMessage(ResourcesISOAnalyzer.SpindleStopWait), KineticUnitEnum.UNIT_MSG_TO_USER)));
                    foreach (var lActionBlock in lPauseF.Interprete(_InterpretationData).SelectMany(cc => cc.ActionBlocks)) { interpreterResult.Add(lActionBlock); }
                }
                #endregion
            }
            #endregion
            // The result is stored in the interpretation data and also returned, so both hold the
            // same object.
            _InterpretationData.AddInterpreterResult(interpreterResult);
            List<InterpreterResult> lResult = new List<InterpreterResult>();
            lResult.Add(interpreterResult);
            return lResult;
        }
        /// <summary>
        /// Returns a new instance whose parameter objects come fresh from the constructor; only the
        /// code element is attached here, and this instance's parameter values are not copied.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            ExtractionPartInitialization lReturn = new ExtractionPartInitialization();
            lReturn.AssociateCodeElement(_FunctionCodeElement);
            return lReturn;
        }
    }
}
