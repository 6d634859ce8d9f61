// Members the PELDANIX part of SwissDT26NCE_5TWISO (SyntaxAnalyzer/Language/SwissDt26_S/SwissDT26NCE_5TWISO.ProbeAndHfSpindleParameters.cs)
// calls that stand nowhere under these names: the localized parameter names it reads as
// SyntaxAnalyzer.Data.ProgramContext.GetLocalized(n) (packed strings, read as StringResources.ReadString reads them; inside
// this namespace the simple name SyntaxAnalyzer would otherwise be the SyntaxAnalyzer class, which has no Data), and the
// local variables the probe / HF spindle cycles keep by name.
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    internal static class SyntaxAnalyzer
    {
        internal static class Data
        {
            internal static class ProgramContext
            {
                /// <summary>The localized text of the given number (packed strings).</summary>
                internal static string GetLocalized(int _Id)
                {
                    return global::Singletons.StringResources.ReadString(_Id);
                }
            }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G947_PP_ManagementProbes
    {
        /// <summary>The cycle's local variables by name, as the decoder read them.</summary>
        public IDictionary<string, FunctionParameter> LocalVariables { get; } = new Dictionary<string, FunctionParameter>();
    }

    public partial class G948_PP_ManagementHFSpindles
    {
        /// <summary>The cycle's local variables by name, as the decoder read them.</summary>
        public IDictionary<string, FunctionParameter> LocalVariables { get; } = new Dictionary<string, FunctionParameter>();
    }
}
