using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class ISOLanguageBase
    {
        /// <summary>
        /// Reads every element of a parameter line as a typed parameter, each under its own address, in the order of the line
        /// (PtoLanguageBase.DecodeG938PTOFunction.cs reads a list parameter of G938 this way).
        /// </summary>
        protected List<FunctionParameter<T>> GetFunctionParameters<T>(IEnumerable<SyntaxAnalyserCodeElement> _Elements)
        {
            return _Elements.Select(l_Element => GetFunctionParameter<T>(l_Element)).ToList();
        }
    }
}
