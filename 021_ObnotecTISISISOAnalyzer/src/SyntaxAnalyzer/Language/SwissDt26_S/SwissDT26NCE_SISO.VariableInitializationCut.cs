/*
 * Fills the parameters of a cut variable-initialization instruction for the SwissDT26 NCE_SISO
 * language from a parsed block. ApplyFunctionParameters first copies each recognised address (N
 * and G52 through G60) from the block onto the instruction, and sets the matching _Field flag from
 * a single bit of that element's flags. Then, for each of those parameters still reported
 * unassigned, it takes a value from GetSpecificSetting under the same name. Because this fallback
 * pass runs after the loop, values from the block win over settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    /// <summary>
    /// The Language Class for the SwissDt26_S NCE_SISO Language.
    /// </summary>
    public partial class SwissDT26NCE_SISO: ISOFanucTypeA
    {
        /// <summary>
        /// Complete _Cut Information
        /// </summary>
        private void ApplyFunctionParameters(
            IInterpretableFunction function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> parsedBlock,
            ProgramContext programContext)
        {
            // The cast throws InvalidCastException if the caller passes any other function type,
            // so this method must only receive VariableInitializationCut instances.
            TMCISOLanguageBase.VariableInitializationCut statementAsInstruction = (TMCISOLanguageBase.VariableInitializationCut)function;
            // Keys are matched with case-sensitive string equality, and keys other than N and G52
            // to G60 are skipped silently. Only the first element of each matched key's list is
            // read, so later duplicates are ignored and an empty list makes First() throw
            // InvalidOperationException.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> arg in parsedBlock)
            {
                if (arg.Key == "N")
                {
                    // N is read as an int, while every G key is read as a double. The flag test
                    // keeps only bit 6 (value 64): flags 0x50 give 0x50 & 64 = 64, so N_Field
                    // becomes true, and flags 0x10 give 0, so it becomes false.
                    statementAsInstruction.N = GetFunctionParameter<int>(arg.Key, arg.Value.First().Value);
                    statementAsInstruction.N_Field = (Convert.ToInt32(arg.Value.First().CodeElementData.Flags) & 64) != 0;
                }
                else if (arg.Key == "G52")
                {
                    // The G keys test successive single bits. G52 uses bit 16 (65536), and each
                    // next key doubles the mask, up to G60 at bit 24 (16777216). A new key needs
                    // the next free bit and its own branch both here and in the fallback pass.
                    statementAsInstruction.G52 = GetFunctionParameter<double>(arg.Key, arg.Value.First().Value);
                    statementAsInstruction.G52_Field = (Convert.ToInt32(arg.Value.First().CodeElementData.Flags) & 65536) != 0;
                }
                else if (arg.Key == "G53")
                {
                    statementAsInstruction.G53 = GetFunctionParameter<double>(arg.Key, arg.Value.First().Value);
                    statementAsInstruction.G53_Field = (Convert.ToInt32(arg.Value.First().CodeElementData.Flags) & 131072) != 0;
                }
                else if (arg.Key == "G54")
                {
                    statementAsInstruction.G54 = GetFunctionParameter<double>(arg.Key, arg.Value.First().Value);
                    statementAsInstruction.G54_Field = (Convert.ToInt32(arg.Value.First().CodeElementData.Flags) & 262144) != 0;
                }
                else if (arg.Key == "G55")
                {
                    statementAsInstruction.G55 = GetFunctionParameter<double>(arg.Key, arg.Value.First().Value);
                    statementAsInstruction.G55_Field = (Convert.ToInt32(arg.Value.First().CodeElementData.Flags) & 524288) != 0;
                }
                else if (arg.Key == "G56")
                {
                    statementAsInstruction.G56 = GetFunctionParameter<double>(arg.Key, arg.Value.First().Value);
                    statementAsInstruction.G56_Field = (Convert.ToInt32(arg.Value.First().CodeElementData.Flags) & 1048576) != 0;
                }
                else if (arg.Key == "G57")
                {
                    statementAsInstruction.G57 = GetFunctionParameter<double>(arg.Key, arg.Value.First().Value);
                    statementAsInstruction.G57_Field = (Convert.ToInt32(arg.Value.First().CodeElementData.Flags) & 2097152) != 0;
                }
                else if (arg.Key == "G58")
                {
                    statementAsInstruction.G58 = GetFunctionParameter<double>(arg.Key, arg.Value.First().Value);
                    statementAsInstruction.G58_Field = (Convert.ToInt32(arg.Value.First().CodeElementData.Flags) & 4194304) != 0;
                }
                else if (arg.Key == "G59")
                {
                    statementAsInstruction.G59 = GetFunctionParameter<double>(arg.Key, arg.Value.First().Value);
                    statementAsInstruction.G59_Field = (Convert.ToInt32(arg.Value.First().CodeElementData.Flags) & 8388608) != 0;
                }
                else if (arg.Key == "G60")
                {
                    statementAsInstruction.G60 = GetFunctionParameter<double>(arg.Key, arg.Value.First().Value);
                    statementAsInstruction.G60_Field = (Convert.ToInt32(arg.Value.First().CodeElementData.Flags) & 16777216) != 0;
                }
            }
            // In the fallback pass, only values still unassigned after the loop take a setting.
            // This pass does not change the _Field flags.
            if (IsNotAssigned(statementAsInstruction.N))
            {
                statementAsInstruction.N = GetSpecificSetting("N");
            }
            if (IsNotAssigned(statementAsInstruction.G52))
            {
                statementAsInstruction.G52 = GetSpecificSetting("G52");
            }
            if (IsNotAssigned(statementAsInstruction.G53))
            {
                statementAsInstruction.G53 = GetSpecificSetting("G53");
            }
            if (IsNotAssigned(statementAsInstruction.G54))
            {
                statementAsInstruction.G54 = GetSpecificSetting("G54");
            }
            if (IsNotAssigned(statementAsInstruction.G55))
            {
                statementAsInstruction.G55 = GetSpecificSetting("G55");
            }
            if (IsNotAssigned(statementAsInstruction.G56))
            {
                statementAsInstruction.G56 = GetSpecificSetting("G56");
            }
            if (IsNotAssigned(statementAsInstruction.G57))
            {
                statementAsInstruction.G57 = GetSpecificSetting("G57");
            }
            if (IsNotAssigned(statementAsInstruction.G58))
            {
                statementAsInstruction.G58 = GetSpecificSetting("G58");
            }
            if (IsNotAssigned(statementAsInstruction.G59))
            {
                statementAsInstruction.G59 = GetSpecificSetting("G59");
            }
            // G60 closes both the loop and this pass. A parameter handled in the loop but missing
            // here would stay unassigned whenever it is absent from the block.
            if (IsNotAssigned(statementAsInstruction.G60))
            {
                statementAsInstruction.G60 = GetSpecificSetting("G60");
            }
        }
    }
}
