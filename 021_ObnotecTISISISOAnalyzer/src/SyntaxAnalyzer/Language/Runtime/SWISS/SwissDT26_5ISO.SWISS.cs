// Names SwissDT26_5ISO uses that exist nowhere else: its function-table and variable-group keys (hidden values), the
// names of the cycle variables it fills (each the code it names) and the helper that reads the code of a decoded word.
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_5
{
    public partial class SwissDT26_5ISO
    {
        /// <summary>Code (address) of the first word decoded under a key, for example "E003".</summary>
        private string GetCurrentCode(List<SyntaxAnalyserCodeElement> _Elements)
        {
            return _Elements.First().Address;
        }
    }

    /// <summary>Keys of the G function tables and of the start-position variable groups (hidden values).</summary>
    internal static class GM
    {
        internal static string G_MAIN_943 { get { throw NotAvailable("G_MAIN_943"); } }
        internal static string G_MAIN_948 { get { throw NotAvailable("G_MAIN_948"); } }
        internal static string G_MAIN_904_PP_BASE { get { throw NotAvailable("G_MAIN_904_PP_BASE"); } }
        internal static string G_MAIN_907_PP_BASE { get { throw NotAvailable("G_MAIN_907_PP_BASE"); } }
        internal static string G_MAIN_912_PP_BASE { get { throw NotAvailable("G_MAIN_912_PP_BASE"); } }
        internal static int PROGRAM_START_SLIDES_POSITION_1 { get { throw NotAvailable("PROGRAM_START_SLIDES_POSITION_1"); } }
        internal static int PROGRAM_START_SLIDES_POSITION_2 { get { throw NotAvailable("PROGRAM_START_SLIDES_POSITION_2"); } }
        internal static int PROGRAM_START_SLIDES_POSITION_3 { get { throw NotAvailable("PROGRAM_START_SLIDES_POSITION_3"); } }

        private static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("The value of GM." + _Name + " is not determined.");
        }
    }

    /// <summary>Names of the cycle variables the decoders fill: each is the code it is read from.</summary>
    internal static class VariableName
    {
        internal const string E003 = "E003";
        internal const string E016 = "E016";
        internal const string E032 = "E032";
        internal const string E085 = "E085";
        internal const string E090 = "E090";
        internal const string E091 = "E091";
        internal const string E092 = "E092";
        internal const string E093 = "E093";
        internal const string E094 = "E094";
        internal const string E095 = "E095";
        internal const string E096 = "E096";
    }
}
