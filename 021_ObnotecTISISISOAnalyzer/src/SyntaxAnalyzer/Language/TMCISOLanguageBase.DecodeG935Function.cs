/*
 * Decodes the parsed arguments of a G935 call into a G935_PP_WaveTurning function object, as one
 * part of the partial TMCISOLanguageBase class. Each dictionary entry holds a list of syntax
 * elements, and the name of its first element selects one catalog parameter. The value is read
 * through GetFunctionParameter, typed as int or double depending on the parameter, and stored with
 * SetFunctionParameterValue. Every branch except DELTA then sets the matching IsDefined flag.
 * Entries whose name matches none of the listed ones are skipped without error.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
#pragma warning disable CS0659, CS0661, CS1591, CA1031, S1104, S1210, S1951, S2328, S2365
    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {
        /// <summary>
        /// Fills the given function in place and returns nothing, so callers read the results from
        /// the function's parameter properties.
        /// </summary>
        public void DecodeG935Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The caller must pass a G935_PP_WaveTurning; any other IInterpretableFunction makes
            // this cast throw InvalidCastException before any parameter is set.
            var Function = (G935_PP_WaveTurning)_Function;

            // Dictionary keys are never read; the branch is chosen only by the first element's
            // name. If two entries carry the same name, the one enumerated later overwrites the
            // earlier value.
            foreach (var syntaxCodeBlock in _SyntaxCodeElements)
            {
                // Each list must be non-empty, because First() throws InvalidOperationException on
                // an empty list.
                var syntaxCodeAddress = syntaxCodeBlock.Value;
                // The name is compared with ordinal, case-sensitive string equality, and
                // GetFunctionName is called again for each test. For example, a name of "AP0"
                // fails this DELTA test and matches the next branch.
                if (GetFunctionName(syntaxCodeAddress.First()) == "DELTA")
                    SetFunctionParameterValue(Function, FunctionParametersCatalog.De, GetFunctionParameter<int>(syntaxCodeAddress, syntaxCodeAddress.First().FunctionParameterName));
                else if (GetFunctionName(syntaxCodeAddress.First()) == "AP0")
                {
                    // AP0 and AP1 are read as int, while NP0 and NP1 below are read as double, so
                    // the generic type must match the catalog parameter's kind.
                    SetFunctionParameterValue(Function, FunctionParametersCatalog.A0, GetFunctionParameter<int>(syntaxCodeAddress, syntaxCodeAddress.First().FunctionParameterName));
                    // The flag is raised only after the value is stored, which marks A0 as
                    // explicitly supplied in the program.
                    Function.A0.IsDefined = true;
                }
                else if (GetFunctionName(syntaxCodeAddress.First()) == "AP1")
                {
                    SetFunctionParameterValue(Function, FunctionParametersCatalog.A1, GetFunctionParameter<int>(syntaxCodeAddress, syntaxCodeAddress.First().FunctionParameterName));
                    Function.A1.IsDefined = true;
                }
                else if (GetFunctionName(syntaxCodeAddress.First()) == "NP0")
                {
                    // The name of the first element is also what identifies the value inside the
                    // list for GetFunctionParameter.
                    SetFunctionParameterValue(Function, FunctionParametersCatalog.N0, GetFunctionParameter<double>(syntaxCodeAddress, syntaxCodeAddress.First().FunctionParameterName));
                    Function.N0.IsDefined = true;
                }
                else if (GetFunctionName(syntaxCodeAddress.First()) == "NP1")
                {
                    SetFunctionParameterValue(Function, FunctionParametersCatalog.N1, GetFunctionParameter<double>(syntaxCodeAddress, syntaxCodeAddress.First().FunctionParameterName));
                    Function.N1.IsDefined = true;
                }
                else if (GetFunctionName(syntaxCodeAddress.First()) == "SECTN")
                {
                    // SECTN fills Nm, so the catalog key does not follow the spelling of the
                    // source name.
                    SetFunctionParameterValue(Function, FunctionParametersCatalog.Nm, GetFunctionParameter<double>(syntaxCodeAddress, syntaxCodeAddress.First().FunctionParameterName));
                    Function.Nm.IsDefined = true;
                }
                else if (GetFunctionName(syntaxCodeAddress.First()) == "AMPP0")
                {
                    // AMPP0 and AMPP1 are read as int, like the AP and BFRP pairs.
                    SetFunctionParameterValue(Function, FunctionParametersCatalog.M0, GetFunctionParameter<int>(syntaxCodeAddress, syntaxCodeAddress.First().FunctionParameterName));
                    Function.M0.IsDefined = true;
                }
                else if (GetFunctionName(syntaxCodeAddress.First()) == "AMPP1")
                {
                    SetFunctionParameterValue(Function, FunctionParametersCatalog.M1, GetFunctionParameter<int>(syntaxCodeAddress, syntaxCodeAddress.First().FunctionParameterName));
                    Function.M1.IsDefined = true;
                }
                else if (GetFunctionName(syntaxCodeAddress.First()) == "FRP0")
                {
                    // FRP0 and FRP1 are read as double, like the NP and RFRP pairs.
                    SetFunctionParameterValue(Function, FunctionParametersCatalog.F0, GetFunctionParameter<double>(syntaxCodeAddress, syntaxCodeAddress.First().FunctionParameterName));
                    Function.F0.IsDefined = true;
                }
                else if (GetFunctionName(syntaxCodeAddress.First()) == "FRP1")
                {
                    SetFunctionParameterValue(Function, FunctionParametersCatalog.F1, GetFunctionParameter<double>(syntaxCodeAddress, syntaxCodeAddress.First().FunctionParameterName));
                    Function.F1.IsDefined = true;
                }
                else if (GetFunctionName(syntaxCodeAddress.First()) == "BFRP0")
                {
                    SetFunctionParameterValue(Function, FunctionParametersCatalog.B0, GetFunctionParameter<int>(syntaxCodeAddress, syntaxCodeAddress.First().FunctionParameterName));
                    Function.B0.IsDefined = true;
                }
                else if (GetFunctionName(syntaxCodeAddress.First()) == "BFRP1")
                {
                    SetFunctionParameterValue(Function, FunctionParametersCatalog.B1, GetFunctionParameter<int>(syntaxCodeAddress, syntaxCodeAddress.First().FunctionParameterName));
                    Function.B1.IsDefined = true;
                }
                else if (GetFunctionName(syntaxCodeAddress.First()) == "RFRP0")
                {
                    // RFRP1 below is the last name checked; anything after it falls through and
                    // leaves the function unchanged.
                    SetFunctionParameterValue(Function, FunctionParametersCatalog.R0, GetFunctionParameter<double>(syntaxCodeAddress, syntaxCodeAddress.First().FunctionParameterName));
                    Function.R0.IsDefined = true;
                }
                else if (GetFunctionName(syntaxCodeAddress.First()) == "RFRP1")
                {
                    SetFunctionParameterValue(Function, FunctionParametersCatalog.R1, GetFunctionParameter<double>(syntaxCodeAddress, syntaxCodeAddress.First().FunctionParameterName));
                    Function.R1.IsDefined = true;
                }
            }
        }
    }
}
