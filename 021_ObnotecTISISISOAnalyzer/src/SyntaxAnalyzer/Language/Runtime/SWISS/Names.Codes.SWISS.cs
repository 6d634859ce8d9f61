// Stand-ins for the two code-name tables two Swiss decoders compare block keys with (SwissDT26SII_ISO_A.AppendCoolantCommands.cs: the
// G908 coolant parameters; SwissDT26NCE_5TWISO.ApplyInitialParameters.cs: the G800 cut parameters). The names are not part of the source,
// so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.SymbolicNames
{
    /// <summary>Symbolic names of the coolant cycle parameters (values not part of the source).</summary>
    internal static class SymbolicNamesDataIndex
    {
        internal static string PARAM_ITT_ACTIVATE_MACHINING_COOL { get { throw NotAvailable("PARAM_ITT_ACTIVATE_MACHINING_COOL"); } }
        internal static string PARAM_ITT_ACTIVATE_AUX1_COOL { get { throw NotAvailable("PARAM_ITT_ACTIVATE_AUX1_COOL"); } }
        internal static string PARAM_ITT_ACTIVATE_AUX2_COOL { get { throw NotAvailable("PARAM_ITT_ACTIVATE_AUX2_COOL"); } }
        internal static string PARAM_ITT_ACTIVATE_AUX3_COOL { get { throw NotAvailable("PARAM_ITT_ACTIVATE_AUX3_COOL"); } }
        internal static string PARAM_ITT_ACTIVATE_AUX4_COOL { get { throw NotAvailable("PARAM_ITT_ACTIVATE_AUX4_COOL"); } }
        internal static string PARAM_ITT_ACTIVATE_LUBRICATION { get { throw NotAvailable("PARAM_ITT_ACTIVATE_LUBRICATION"); } }
        internal static string PARAM_ITT_ACTIVATE_CHIP_EVACUATION { get { throw NotAvailable("PARAM_ITT_ACTIVATE_CHIP_EVACUATION"); } }
        internal static string PARAM_ITT_ACTIVATE_GROSS_CHIP_EVACUATION { get { throw NotAvailable("PARAM_ITT_ACTIVATE_GROSS_CHIP_EVACUATION"); } }

        private static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("The value of SymbolicNamesDataIndex." + _Name + " is not determined.");
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    /// <summary>Token codes of the cut initialisation parameters (values not part of the source); SwissDT26NCE_5TWISO.ApplyInitialParameters
    /// names them under Obnotec.Machine.Operations, a namespace that would hide the Machine types of the parts that reference 021.</summary>
    internal static class TokenCodes
    {
        internal static string TFRAME { get { throw NotAvailable("TFRAME"); } }
        internal static string HR610 { get { throw NotAvailable("HR610"); } }
        internal static string HR620 { get { throw NotAvailable("HR620"); } }
        internal static string HR621 { get { throw NotAvailable("HR621"); } }
        internal static string HR630 { get { throw NotAvailable("HR630"); } }
        internal static string HR631 { get { throw NotAvailable("HR631"); } }
        internal static string NOMBRE_MOTEURS { get { throw NotAvailable("NOMBRE_MOTEURS"); } }
        internal static string INCKTAB { get { throw NotAvailable("INCKTAB"); } }
        internal static string INCKCYCLE { get { throw NotAvailable("INCKCYCLE"); } }
        internal static string GEOMBR { get { throw NotAvailable("GEOMBR"); } }

        private static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("The value of TokenCodes." + _Name + " is not determined.");
        }
    }
}
