/*
 * Fills a G805 turbo macro parameter set from the parsed code elements of one block, in two
 * passes. The first pass walks the elements grouped by key, matches each key against the twelve
 * G805 codes, converts the first literal of a match into the matching G_n slot and flags that
 * element as processed. The second pass runs only after every key has been seen, and it fills each
 * slot that is still undefined with its default. Explicit values therefore always take precedence
 * over defaults.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC 
	{
        /// <summary>
        /// Decodifica la función para el lenguaje ISOFanucTypeC
        /// </summary>
        public void DecodeG805Function(
            IInterpretableFunction _Function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
            ProgramContext _ProgramContext) 
        {
            // The caller must pass a TurboVariables instance, or the cast throws
            // InvalidCastException. No copy is made, so every assignment below changes the
            // caller's object, and the method returns nothing.
            TurboVariables rg805Result = (TurboVariables)_Function;

            // Each key is a parameter code and its list holds the elements parsed for it. Keys
            // that match none of RcsGCodes[0..11] fall through every branch, so their elements are
            // left unflagged.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> SyntaxCodeElements in _SyntaxCodeElements) 
            {
                // Branch index n writes slot G_n. First() reads only the first element of the list
                // and throws InvalidOperationException if the list is empty. Any further elements
                // under the same key are neither read nor flagged.
                if (SyntaxCodeElements.Key == NumericLiterals.RcsFunctions.RcsTurboMacroFunctions.G805.RcsGCodes[0])
                {
                    // The key is passed along with the literal so the conversion knows which
                    // parameter it is reading. Slots 0, 1, 3 and 8 to 11 are read as double.
                    rg805Result.G_0 = GetFunctionParameter<double>(SyntaxCodeElements.Key, SyntaxCodeElements.Value.First().Literal);
                    // Flags just this first element as consumed.
                    SyntaxCodeElements.Value.First().Processed = true;
                }
                else if (SyntaxCodeElements.Key == NumericLiterals.RcsFunctions.RcsTurboMacroFunctions.G805.RcsGCodes[1])
                {
                    rg805Result.G_1 = GetFunctionParameter<double>(SyntaxCodeElements.Key, SyntaxCodeElements.Value.First().Literal);
                    SyntaxCodeElements.Value.First().Processed = true;
                }
                else if (SyntaxCodeElements.Key == NumericLiterals.RcsFunctions.RcsTurboMacroFunctions.G805.RcsGCodes[2])
                {
                    // Slots 2 and 4 to 7 are read as int, so this literal goes through integer
                    // conversion rather than double.
                    rg805Result.G_2 = GetFunctionParameter<int>(SyntaxCodeElements.Key, SyntaxCodeElements.Value.First().Literal);
                    SyntaxCodeElements.Value.First().Processed = true;
                }
                else if (SyntaxCodeElements.Key == NumericLiterals.RcsFunctions.RcsTurboMacroFunctions.G805.RcsGCodes[3])
                {
                    rg805Result.G_3 = GetFunctionParameter<double>(SyntaxCodeElements.Key, SyntaxCodeElements.Value.First().Literal);
                    SyntaxCodeElements.Value.First().Processed = true;
                }
                else if (SyntaxCodeElements.Key == NumericLiterals.RcsFunctions.RcsTurboMacroFunctions.G805.RcsGCodes[4])
                {
                    // The int type here must match the one used for slot 4 in the default pass
                    // below.
                    rg805Result.G_4 = GetFunctionParameter<int>(SyntaxCodeElements.Key, SyntaxCodeElements.Value.First().Literal);
                    SyntaxCodeElements.Value.First().Processed = true;
                }
                else if (SyntaxCodeElements.Key == NumericLiterals.RcsFunctions.RcsTurboMacroFunctions.G805.RcsGCodes[5])
                {
                    rg805Result.G_5 = GetFunctionParameter<int>(SyntaxCodeElements.Key, SyntaxCodeElements.Value.First().Literal);
                    SyntaxCodeElements.Value.First().Processed = true;
                }
                else if (SyntaxCodeElements.Key == NumericLiterals.RcsFunctions.RcsTurboMacroFunctions.G805.RcsGCodes[6])
                {
                    rg805Result.G_6 = GetFunctionParameter<int>(SyntaxCodeElements.Key, SyntaxCodeElements.Value.First().Literal);
                    SyntaxCodeElements.Value.First().Processed = true;
                }
                else if (SyntaxCodeElements.Key == NumericLiterals.RcsFunctions.RcsTurboMacroFunctions.G805.RcsGCodes[7])
                {
                    rg805Result.G_7 = GetFunctionParameter<int>(SyntaxCodeElements.Key, SyntaxCodeElements.Value.First().Literal);
                    SyntaxCodeElements.Value.First().Processed = true;
                }
                else if (SyntaxCodeElements.Key == NumericLiterals.RcsFunctions.RcsTurboMacroFunctions.G805.RcsGCodes[8])
                {
                    // From here to slot 11 the slots are double again.
                    rg805Result.G_8 = GetFunctionParameter<double>(SyntaxCodeElements.Key, SyntaxCodeElements.Value.First().Literal);
                    SyntaxCodeElements.Value.First().Processed = true;
                }
                else if (SyntaxCodeElements.Key == NumericLiterals.RcsFunctions.RcsTurboMacroFunctions.G805.RcsGCodes[9])
                {
                    rg805Result.G_9 = GetFunctionParameter<double>(SyntaxCodeElements.Key, SyntaxCodeElements.Value.First().Literal);
                    SyntaxCodeElements.Value.First().Processed = true;
                }
                else if (SyntaxCodeElements.Key == NumericLiterals.RcsFunctions.RcsTurboMacroFunctions.G805.RcsGCodes[10])
                {
                    rg805Result.G_10 = GetFunctionParameter<double>(SyntaxCodeElements.Key, SyntaxCodeElements.Value.First().Literal);
                    SyntaxCodeElements.Value.First().Processed = true;
                }
                else if (SyntaxCodeElements.Key == NumericLiterals.RcsFunctions.RcsTurboMacroFunctions.G805.RcsGCodes[11])
                {
                    // This is the last recognised code. A key equal to none of the twelve leaves
                    // the result untouched.
                    rg805Result.G_11 = GetFunctionParameter<double>(SyntaxCodeElements.Key, SyntaxCodeElements.Value.First().Literal);
                    SyntaxCodeElements.Value.First().Processed = true;
                }
            }

            // The default pass starts here, and it must stay after the loop so that parsed values
            // are not overwritten. For example, if the block supplies only RcsGCodes[0], G_0 keeps
            // its parsed value, while G_1 to G_11 are each given GetDefaultFunctionParameter for
            // their own code.
            if (!IsParameterDefined(rg805Result.G_0)) 
            { 
                rg805Result.G_0 = GetDefaultFunctionParameter<double>(NumericLiterals.RcsFunctions.RcsTurboMacroFunctions.G805.RcsGCodes[0]); 
            }
            if (!IsParameterDefined(rg805Result.G_1)) 
            { 
                rg805Result.G_1 = GetDefaultFunctionParameter<double>(NumericLiterals.RcsFunctions.RcsTurboMacroFunctions.G805.RcsGCodes[1]); 
            }
            if (!IsParameterDefined(rg805Result.G_2)) 
            { 
                // The default is requested with the same int type as the parse pass, so a slot's
                // type is the same whether it was parsed or defaulted.
                rg805Result.G_2 = GetDefaultFunctionParameter<int>(NumericLiterals.RcsFunctions.RcsTurboMacroFunctions.G805.RcsGCodes[2]); 
            }
            if (!IsParameterDefined(rg805Result.G_3)) 
            { 
                rg805Result.G_3 = GetDefaultFunctionParameter<double>(NumericLiterals.RcsFunctions.RcsTurboMacroFunctions.G805.RcsGCodes[3]); 
            }
            if (!IsParameterDefined(rg805Result.G_4)) 
            { 
                // Slots 4 to 7 take their defaults as int, matching the parse pass.
                rg805Result.G_4 = GetDefaultFunctionParameter<int>(NumericLiterals.RcsFunctions.RcsTurboMacroFunctions.G805.RcsGCodes[4]); 
            }
            if (!IsParameterDefined(rg805Result.G_5)) 
            { 
                rg805Result.G_5 = GetDefaultFunctionParameter<int>(NumericLiterals.RcsFunctions.RcsTurboMacroFunctions.G805.RcsGCodes[5]); 
            }
            if (!IsParameterDefined(rg805Result.G_6)) 
            { 
                rg805Result.G_6 = GetDefaultFunctionParameter<int>(NumericLiterals.RcsFunctions.RcsTurboMacroFunctions.G805.RcsGCodes[6]); 
            }
            if (!IsParameterDefined(rg805Result.G_7)) 
            { 
                rg805Result.G_7 = GetDefaultFunctionParameter<int>(NumericLiterals.RcsFunctions.RcsTurboMacroFunctions.G805.RcsGCodes[7]); 
            }
            if (!IsParameterDefined(rg805Result.G_8)) 
            { 
                // Slots 8 to 11 take their defaults as double, matching the parse pass.
                rg805Result.G_8 = GetDefaultFunctionParameter<double>(NumericLiterals.RcsFunctions.RcsTurboMacroFunctions.G805.RcsGCodes[8]); 
            }
            if (!IsParameterDefined(rg805Result.G_9)) 
            { 
                rg805Result.G_9 = GetDefaultFunctionParameter<double>(NumericLiterals.RcsFunctions.RcsTurboMacroFunctions.G805.RcsGCodes[9]); 
            }
            if (!IsParameterDefined(rg805Result.G_10)) 
            { 
                rg805Result.G_10 = GetDefaultFunctionParameter<double>(NumericLiterals.RcsFunctions.RcsTurboMacroFunctions.G805.RcsGCodes[10]); 
            }
            // This is the last slot. The pass checks each slot on its own, so a slot that was
            // parsed is skipped even if its neighbours were defaulted.
            if (!IsParameterDefined(rg805Result.G_11)) 
            { 
                rg805Result.G_11 = GetDefaultFunctionParameter<double>(NumericLiterals.RcsFunctions.RcsTurboMacroFunctions.G805.RcsGCodes[11]); 
            }
        }
    }
}
