/*
 * Applies the axis switching settings of one program block to a CallAxisForSwitching function.
 * Each entry whose key is one of seven axis keywords (B1, B2, B3, B4, Q1, Q2, M1) has its first
 * element parsed as an integer and passed to the matching Activate method. That element is then
 * marked processed. Any of the seven axes still reported unspecified afterwards takes its value
 * from the matching MachineStates member, so the function carries a value for each axis it checks.
 */
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO32_10
{
    /// <summary>
    /// Intérprete del lenguaje ISO
    /// </summary>
    public partial class EvoDECO32ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        private void ApplyAxisSwitchingFunctions(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> programPart, ProgramContext context)
        {
            // The cast throws InvalidCastException if the caller passes any other
            // IInterpretableFunction type.
            CallAxisForSwitching axisForSwitching = (CallAxisForSwitching)function;
            // Only entries whose key equals one of the seven activation keywords are handled here.
            // Every other key is skipped without being marked processed.
            foreach (var entry in programPart)
            {
                if (entry.Key == KeyWordUIFunctionsNames.ActivateB1)
                {
                    // Only the first element of an entry's list is read, so a repeated keyword in
                    // the same block leaves later elements unprocessed. First() throws
                    // InvalidOperationException if the list is empty.
                    axisForSwitching.ActivateB1(GetFunctionParameter<int>(entry.Key, entry.Value.First().Content));
                    // Setting IsProcessed records that this element was consumed by the axis
                    // switching function.
                    entry.Value.First().IsProcessed = true;
                }
                else if (entry.Key == KeyWordUIFunctionsNames.ActivateB2)
                {
                    axisForSwitching.ActivateB2(GetFunctionParameter<int>(entry.Key, entry.Value.First().Content));
                    entry.Value.First().IsProcessed = true;
                }
                else if (entry.Key == KeyWordUIFunctionsNames.ActivateB3)
                {
                    axisForSwitching.ActivateB3(GetFunctionParameter<int>(entry.Key, entry.Value.First().Content));
                    entry.Value.First().IsProcessed = true;
                }
                else if (entry.Key == KeyWordUIFunctionsNames.ActivateB4)
                {
                    axisForSwitching.ActivateB4(GetFunctionParameter<int>(entry.Key, entry.Value.First().Content));
                    entry.Value.First().IsProcessed = true;
                }
                else if (entry.Key == KeyWordUIFunctionsNames.ActivateQ1)
                {
                    axisForSwitching.ActivateQ1(GetFunctionParameter<int>(entry.Key, entry.Value.First().Content));
                    entry.Value.First().IsProcessed = true;
                }
                else if (entry.Key == KeyWordUIFunctionsNames.ActivateQ2)
                {
                    axisForSwitching.ActivateQ2(GetFunctionParameter<int>(entry.Key, entry.Value.First().Content));
                    entry.Value.First().IsProcessed = true;
                }
                else if (entry.Key == KeyWordUIFunctionsNames.ActivateM1)
                {
                    axisForSwitching.ActivateM1(GetFunctionParameter<int>(entry.Key, entry.Value.First().Content));
                    entry.Value.First().IsProcessed = true;
                }
            }

            // The fallback checks run only after the loop, so an axis the block set explicitly is
            // overwritten only if IsValueSpecified still reports it unspecified. For example, if
            // the block gives only B2, then B1, B3, B4, Q1, Q2 and M1 are each filled from
            // MachineStates. B1 takes B1c, B3 takes B3, and so on as written.
            if (!axisForSwitching.IsValueSpecified(axisForSwitching.B1Type))
            {
                axisForSwitching.ActivateB1(Convert.ToInt32(MachineStates.B1c));
            }

            if (!axisForSwitching.IsValueSpecified(axisForSwitching.B2Type))
            {
                axisForSwitching.ActivateB2(Convert.ToInt32(MachineStates.B2c));
            }

            if (!axisForSwitching.IsValueSpecified(axisForSwitching.B3Type))
            {
                axisForSwitching.ActivateB3(Convert.ToInt32(MachineStates.B3));
            }

            if (!axisForSwitching.IsValueSpecified(axisForSwitching.B4Type))
            {
                axisForSwitching.ActivateB4(Convert.ToInt32(MachineStates.B4));
            }

            if (!axisForSwitching.IsValueSpecified(axisForSwitching.Q1Type))
            {
                axisForSwitching.ActivateQ1(Convert.ToInt32(MachineStates.Q1c));
            }

            if (!axisForSwitching.IsValueSpecified(axisForSwitching.Q2Type))
            {
                axisForSwitching.ActivateQ2(Convert.ToInt32(MachineStates.Q2c));
            }

            if (!axisForSwitching.IsValueSpecified(axisForSwitching.M1Type))
            {
                axisForSwitching.ActivateM1(Convert.ToInt32(MachineStates.M1));
            }
        }
    }
}
