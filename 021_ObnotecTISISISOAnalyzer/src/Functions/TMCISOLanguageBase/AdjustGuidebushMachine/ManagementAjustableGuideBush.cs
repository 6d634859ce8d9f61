/*
 * Interprets the G901 function: in cycle mode it turns the integer AdjustType parameter into a
 * pause duration and adds the action blocks of a pause function interpreted inside it; otherwise
 * it records an interpreter exception instead of throwing. Interprete returns a list with exactly
 * one InterpreterResult, which collects the exceptions, the pause actions and the execution mark.
 * CreateInstance gives each code element its own instance.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AdjustGuidebushMachine
{
    using CodeElement = ISIS.ISOAnalyzer.Data.Tokens.CodeElement;

    [Function(Name = "ISOAnalyzerG901_ManagementAjustableGuideBush",
        HelpIdent = "G901"
        )]
    public partial class ManagementAjustableGuideBush : SimpleFunction
    {
        public ManagementAjustableGuideBush() :
            base()
        {
            // The parameter starts without a value, which Interprete checks with
            // IsParameterWithValue before reading it.
            this.AdjustType = new FunctionParameter<int>(TranslationsBase.Current.GetTranslation(4852));
        }

        [FunctionParameter(Name = "ISOAnalyzerManagementAjustableGuideBushGuidebushStateName",
            Description = "ISOAnalyzerManagementAjustableGuideBushAdjustTypeDescription",
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G901_A_ALL.png",
            LineOrder = 1)]
        public FunctionParameter<int> AdjustType { get; set; }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            var ret = new List<InterpreterResult>();

            var interpretationResult = new InterpreterResult();
            ret.Add(interpretationResult);
            interpretationResult.SetFunctionCodeElement(this);
            interpretationResult.SetFileIdent(_InterpretationData.Idents);

            // A pause is produced only in cycle mode; in any other mode the result gets the
            // not-cycle-mode exception and no action blocks.
            if (_InterpretationData.GetVariableValue(Symbols.ScVariables.SystemMode) == ModeMachine.Cycle)
            {
                if (IsParameterWithValue(this.AdjustType))
                {
                    int adjustType = this.GetFunctionParameterValue(this.AdjustType, _InterpretationData, interpretationResult);
                    // 0.0 means no pause: the default branch leaves it unchanged, so the check
                    // below skips the pause for any value outside 0 to 2. For example, AdjustType
                    // 1 gives 2.0, while 5 gives an exception and no actions.
                    double machineTimeout = 0.0;

                    switch (adjustType)
                    {
                        case 0:
                            machineTimeout = 1.0;
                            break;
                        case 1:
                            machineTimeout = 2.0;
                            break;
                        case 2:
                            machineTimeout = 3.0;
                            break;
                        default:
                            List<InterpreterException> lstInterpreterExceptions = interpretationResult.LstInterpreterExceptions;
                            InterpreterException exIllegalAdjustType = new InterpreterException(TranslationsBase.Current.GetTranslation(18545), null);
                            // The exception is tied to the AdjustType parameter's code element, so
                            // it is reported at the bad value rather than at the whole function.
                            exIllegalAdjustType.SetFunctionCodeElement(GetCodeElement(this.AdjustType));
                            lstInterpreterExceptions.Add(exIllegalAdjustType);
                            break;
                    }

                    if (machineTimeout > 0.0)
                    {
                        // The pause comes from interpreting a separate pause function built here,
                        // tied to this function's code element and given machineTimeout as its
                        // only double parameter.
                        PauseFunctionIsoC pauseFunction = new PauseFunctionIsoC();
                        pauseFunction.SetFunctionCodeElement(GetCodeElement(this));
                        pauseFunction.AddFunctionParameter(new FunctionParameter<double>(TranslationsBase.Current.GetTranslation(2879), machineTimeout, null));

                        // Only the action blocks of the pause results are copied into this result;
                        // any exceptions they carry are not taken over.
                        foreach (ActionBlock action in pauseFunction.Interprete(_InterpretationData).SelectMany(x => x.LstActionBlockCodes))
                            interpretationResult.LstActionBlockCodes.Add(action);
                    }
                }
                else
                {
                    List<InterpreterException> lstInterpreterExceptions = interpretationResult.LstInterpreterExceptions;
                    InterpreterException exNoAdjustType = new InterpreterException(TranslationsBase.Current.GetTranslation(18638), null);
                    // A missing AdjustType is reported against the whole function, since there is
                    // no parameter element to point to.
                    exNoAdjustType.SetFunctionCodeElement(GetCodeElement(this));
                    lstInterpreterExceptions.Add(exNoAdjustType);
                }
            }
            else
            {
                List<InterpreterException> lstInterpreterExceptions = interpretationResult.LstInterpreterExceptions;
                InterpreterException exNotCycleMode = new InterpreterException(TranslationsBase.Current.GetTranslation(18735), null);
                exNotCycleMode.SetFunctionCodeElement(GetCodeElement(this));
                lstInterpreterExceptions.Add(exNotCycleMode);
            }

            // Every path reaches this line, so the execution is recorded even when only exceptions
            // were added.
            interpretationResult.AddExecution(_InterpretationData.Idents);

            return ret;
        }

        /// <summary>
        /// Each call returns a fresh instance bound to the given code element, with a new
        /// AdjustType that has no value yet.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var ret = new ManagementAjustableGuideBush();
            ret.SetFunctionCodeElement(_FunctionCodeElement);
            return ret;
        }
    }
}
