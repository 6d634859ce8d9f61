using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>What the G961 decoder of the TMC base language (TMCISOLanguageBase.DecodeG961Function.cs) gives the cycle, keyword by keyword.</summary>
    public partial class G961_PP_InclinedPinsMilling
    {
        /// <summary>For each keyword given, whether its value was written as an expression.</summary>
        public IDictionary<string, bool> ExpressionIsUsed { get; } = new Dictionary<string, bool>();

        /// <summary>Stores the keyword's value among the cycle's parameters, under the keyword (<see cref="MacroFunctionBase.Parameters"/>).</summary>
        public void SetKeywordValue(string _Keyword, FunctionParameter _Value)
        {
            global::Singletons.ParameterSetter.SetParameter(this, _Keyword, _Value);
        }
    }
}
