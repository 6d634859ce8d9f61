// Throwing (target not determined): TMCISOLanguageBase.GetFunctionValue(string),
// TMCISOLanguageBase.GetFunctionParameter<T>(string, CodeElement, string).
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// Readers the TMC decoders of G917, G924 and G930 (TMCISOLanguageBase.PolygoningAndPickOffCommands.cs) call: the default of a parameter by its
    /// address, and a parameter read with a list of addresses. Neither target is determined.
    /// </summary>
    public abstract partial class TMCISOLanguageBase
    {
        /// <summary>Default value of the parameter of the given address (used as a number and as a parameter).</summary>
        private dynamic GetFunctionValue(string _Address) { throw new NotSupportedException("GetFunctionValue: target not determined"); }

        /// <summary>Parameter read from the element, with a comma separated list of addresses.</summary>
        private FunctionParameter<T> GetFunctionParameter<T>(string _Key, CodeElement _Element, string _Addresses) { throw new NotSupportedException("GetFunctionParameter(key, element, addresses): target not determined"); }
    }
}
