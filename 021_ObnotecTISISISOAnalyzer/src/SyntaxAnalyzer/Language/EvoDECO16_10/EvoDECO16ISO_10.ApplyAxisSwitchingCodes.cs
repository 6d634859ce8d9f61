/*
 * Fills the seven program-flow axis settings of a free-axis switching function. Values come first
 * from the parsed call list, one integer per recognised call key. Any setting that IsUpdated still
 * does not accept afterwards falls back to whatever CLC returns for the same key. The two passes
 * must run in this order so that explicit calls take priority over the fallback.
 */
using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO16_10
{
    public partial class EvoDECO16ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// iCallList maps call keys to the code elements parsed for them, and ioContext is passed
        /// through to GetFunctionParameter for each value read.
        /// </summary>
        private void ApplyAxisSwitchingCodes(IInterpretableFunction iFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> iCallList, ProgramContext ioContext)
        {
            // The as-cast yields null for any other function type, so callers must pass a
            // FreeAxisForSwitching, since every later property access depends on it.
            var stFunction = iFunction as FreeAxisForSwitching;

            // Keys that match none of the seven cases are skipped without effect.
            foreach (var stKvP in iCallList)
            {
                var stSyntaxAnalyzerCodeElements = stKvP.Value;
                switch (stKvP.Key)
                {
                    case CALL_FUNCTION_A_AXIS_IN_PROGRAM_FLOW_FORWARD:
                        {
                            // Only the first code element of a key is read as an int, and further
                            // elements are ignored. An empty list for a matched key makes First
                            // throw InvalidOperationException.
                            stFunction.AAxisInProgramFlow = GetFunctionParameter<int>(stSyntaxAnalyzerCodeElements.First(), ioContext);
                        }
                        break;
                    // Backward keys write the MA-prefixed counterpart of the same axis, so the A
                    // backward call sets MAAxisInProgramFlow, not AAxisInProgramFlow.
                    case CALL_FUNCTION_A_AXIS_IN_PROGRAM_FLOW_BACKWARD:
                        {
                            stFunction.MAAxisInProgramFlow = GetFunctionParameter<int>(stSyntaxAnalyzerCodeElements.First(), ioContext);
                        }
                        break;
                    case CALL_FUNCTION_B_AXIS_IN_PROGRAM_FLOW_FORWARD:
                        {
                            stFunction.BAxisInProgramFlow = GetFunctionParameter<int>(stSyntaxAnalyzerCodeElements.First(), ioContext);
                        }
                        break;
                    case CALL_FUNCTION_B_AXIS_IN_PROGRAM_FLOW_BACKWARD:
                        {
                            stFunction.MABAxisInProgramFlow = GetFunctionParameter<int>(stSyntaxAnalyzerCodeElements.First(), ioContext);
                        }
                        break;
                    case CALL_FUNCTION_C_AXIS_IN_PROGRAM_FLOW_FORWARD:
                        {
                            stFunction.CAxisInProgramFlow = GetFunctionParameter<int>(stSyntaxAnalyzerCodeElements.First(), ioContext);
                        }
                        break;
                    case CALL_FUNCTION_C_AXIS_IN_PROGRAM_FLOW_BACKWARD:
                        {
                            stFunction.MACAxisInProgramFlow = GetFunctionParameter<int>(stSyntaxAnalyzerCodeElements.First(), ioContext);
                        }
                        break;
                    // Y has only a forward key, so it has no MA counterpart.
                    case CALL_FUNCTION_Y_AXIS_IN_PROGRAM_FLOW_FORWARD:
                        {
                            stFunction.YAxisInProgramFlow = GetFunctionParameter<int>(stSyntaxAnalyzerCodeElements.First(), ioContext);
                        }
                        break;
                }
            }

            // In the fallback pass, a setting the loop assigned and that IsUpdated accepts is
            // kept. Otherwise CLC supplies a value from the same key the loop would have used.
            if (!IsUpdated(stFunction.AAxisInProgramFlow))
            {
                stFunction.AAxisInProgramFlow = CLC(CALL_FUNCTION_A_AXIS_IN_PROGRAM_FLOW_FORWARD);
            }

            if (!IsUpdated(stFunction.MAAxisInProgramFlow))
            {
                stFunction.MAAxisInProgramFlow = CLC(CALL_FUNCTION_A_AXIS_IN_PROGRAM_FLOW_BACKWARD);
            }

            if (!IsUpdated(stFunction.BAxisInProgramFlow))
            {
                stFunction.BAxisInProgramFlow = CLC(CALL_FUNCTION_B_AXIS_IN_PROGRAM_FLOW_FORWARD);
            }

            if (!IsUpdated(stFunction.MABAxisInProgramFlow))
            {
                stFunction.MABAxisInProgramFlow = CLC(CALL_FUNCTION_B_AXIS_IN_PROGRAM_FLOW_BACKWARD);
            }

            if (!IsUpdated(stFunction.CAxisInProgramFlow))
            {
                stFunction.CAxisInProgramFlow = CLC(CALL_FUNCTION_C_AXIS_IN_PROGRAM_FLOW_FORWARD);
            }

            if (!IsUpdated(stFunction.MACAxisInProgramFlow))
            {
                stFunction.MACAxisInProgramFlow = CLC(CALL_FUNCTION_C_AXIS_IN_PROGRAM_FLOW_BACKWARD);
            }

            // The same fallback for Y completes all seven settings before the method returns.
            if (!IsUpdated(stFunction.YAxisInProgramFlow))
            {
                stFunction.YAxisInProgramFlow = CLC(CALL_FUNCTION_Y_AXIS_IN_PROGRAM_FLOW_FORWARD);
            }
        }
    }
}
