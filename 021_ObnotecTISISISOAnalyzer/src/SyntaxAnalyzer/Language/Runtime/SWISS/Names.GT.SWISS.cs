// Names the readable GT dialects (SwissGt26_6ISO, SwissGt13_6ISO, SwissGt32_6ISO, SwissGt13V3_6ISO) use that exist nowhere
// else. Codes and numbers whose value the name does not state are hidden values: reading one throws NotSupportedException,
// like the other named-constant stand-ins of this assembly. Names used only as text (VariablesID.X.ToString()) and code
// texts the name spells out ("Def904" is "904", letter "P" is "P") keep that text.
using System;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.GTMachine;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissGT26_6
{
    /// <summary>Unit factors of the SwissGT26 machine file (hidden values).</summary>
    internal static class Values
    {
        internal static double OUM_FACTOR_MACHINEFILE_SGT26 { get { throw NotAvailable("OUM_FACTOR_MACHINEFILE_SGT26"); } }
        internal static double IUM_FACTOR_MACHINEFILE_SGT26 { get { throw NotAvailable("IUM_FACTOR_MACHINEFILE_SGT26"); } }

        internal static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("The value of " + _Name + " is not determined.");
        }
    }

    /// <summary>Numbers of the extended addresses I119 to I137 (hidden values).</summary>
    internal static class EnumExtendedAddress
    {
        internal static int Extad_I119 { get { throw Values.NotAvailable("EnumExtendedAddress.Extad_I119"); } }
        internal static int Extad_I120 { get { throw Values.NotAvailable("EnumExtendedAddress.Extad_I120"); } }
        internal static int Extad_I121 { get { throw Values.NotAvailable("EnumExtendedAddress.Extad_I121"); } }
        internal static int Extad_I122 { get { throw Values.NotAvailable("EnumExtendedAddress.Extad_I122"); } }
        internal static int Extad_I123 { get { throw Values.NotAvailable("EnumExtendedAddress.Extad_I123"); } }
        internal static int Extad_I124 { get { throw Values.NotAvailable("EnumExtendedAddress.Extad_I124"); } }
        internal static int Extad_I125 { get { throw Values.NotAvailable("EnumExtendedAddress.Extad_I125"); } }
        internal static int Extad_I126 { get { throw Values.NotAvailable("EnumExtendedAddress.Extad_I126"); } }
        internal static int Extad_I127 { get { throw Values.NotAvailable("EnumExtendedAddress.Extad_I127"); } }
        internal static int Extad_I128 { get { throw Values.NotAvailable("EnumExtendedAddress.Extad_I128"); } }
        internal static int Extad_I129 { get { throw Values.NotAvailable("EnumExtendedAddress.Extad_I129"); } }
        internal static int Extad_I130 { get { throw Values.NotAvailable("EnumExtendedAddress.Extad_I130"); } }
        internal static int Extad_I131 { get { throw Values.NotAvailable("EnumExtendedAddress.Extad_I131"); } }
        internal static int Extad_I132 { get { throw Values.NotAvailable("EnumExtendedAddress.Extad_I132"); } }
        internal static int Extad_I133 { get { throw Values.NotAvailable("EnumExtendedAddress.Extad_I133"); } }
        internal static int Extad_I134 { get { throw Values.NotAvailable("EnumExtendedAddress.Extad_I134"); } }
        internal static int Extad_I135 { get { throw Values.NotAvailable("EnumExtendedAddress.Extad_I135"); } }
        internal static int Extad_I136 { get { throw Values.NotAvailable("EnumExtendedAddress.Extad_I136"); } }
        internal static int Extad_I137 { get { throw Values.NotAvailable("EnumExtendedAddress.Extad_I137"); } }
    }

    /// <summary>Keys of the function tables: one-channel and two-channel tables and the first channel (hidden values).</summary>
    internal static class EnumIsoLanguageChannelKey
    {
        internal static int OneChannelKey { get { throw Values.NotAvailable("EnumIsoLanguageChannelKey.OneChannelKey"); } }
        internal static int Multi2ChannelKey { get { throw Values.NotAvailable("EnumIsoLanguageChannelKey.Multi2ChannelKey"); } }
        internal static int ChannelOneKey { get { throw Values.NotAvailable("EnumIsoLanguageChannelKey.ChannelOneKey"); } }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissGT13_6
{
    /// <summary>Names of the program variables SwissGt13_6ISO declares; only their text is used.</summary>
    internal enum VariablesID
    {
        B, C, X, Y, Z, J, Q, DX1, DX2, DX3, DY1, DY2, DZ1, DXX, DYY, DZZ, DIG, DIM, DIH, VKA2, VKA1, RK3, D1, D2, D3, L1, L2, L3, HD, ZD, NET, ANZ, NZ, ZA, LZ, LU, VW1, VW2, VW3, VW4, VW5, VW6, MA, MW, EL, VA, CUBM, CL, VorwzX, VorwzY, VorwzZ, AINKZ, AINKX, FRAB, VORSZ, RegL, VORSX
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissGt32_6
{
    /// <summary>
    /// Codes, address letters and channel keys SwissGt32_6ISO registers its functions under. A G code text is the number
    /// its name gives; the address ids are their letter; the M code texts (with or without the letter: the neighbouring
    /// dialects write both) and the channel keys are hidden values.
    /// </summary>
    internal static class ISOLanguage
    {
        internal static int ChannelOffset { get { throw NotAvailable("ISOLanguage.ChannelOffset"); } }

        internal static class G
        {
            internal const string Def904 = "904";
            internal const string Def923 = "923";
            internal const string Def925 = "925";
            internal const string Def945 = "945";
            internal const string Def948 = "948";
            internal const string Def949 = "949";
            internal static int SpindleChannel0 { get { throw NotAvailable("ISOLanguage.G.SpindleChannel0"); } }
        }

        internal static class M
        {
            internal static string Def2876 { get { throw NotAvailable("ISOLanguage.M.Def2876"); } }
            internal static string Def5005 { get { throw NotAvailable("ISOLanguage.M.Def5005"); } }
            internal static string Def5501 { get { throw NotAvailable("ISOLanguage.M.Def5501"); } }
            internal static string Def5502 { get { throw NotAvailable("ISOLanguage.M.Def5502"); } }
            internal static string Def5503 { get { throw NotAvailable("ISOLanguage.M.Def5503"); } }
            internal static string Def5504 { get { throw NotAvailable("ISOLanguage.M.Def5504"); } }
            internal static string Def5505 { get { throw NotAvailable("ISOLanguage.M.Def5505"); } }
            internal static string Def5507 { get { throw NotAvailable("ISOLanguage.M.Def5507"); } }
        }

        internal static class D { internal const string Id = "D"; }
        internal static class H { internal const string Id = "H"; }
        internal static class L { internal const string Id = "L"; }
        internal static class P { internal const string Id = "P"; }
        internal static class Q { internal const string Id = "Q"; }
        internal static class R { internal const string Id = "R"; }
        internal static class S { internal const string Id = "S"; }
        internal static class T { internal const string Id = "T"; }
        internal static class U { internal const string Id = "U"; }
        internal static class X { internal const string Id = "X"; }
        internal static class Z { internal const string Id = "Z"; }

        private static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("The value of " + _Name + " is not determined.");
        }
    }

    /// <summary>
    /// The function classes SwissGt32_6ISO registers. G904 and G925 are decoded through the counter-spindle working gang
    /// and BAxisFunctionSettings (its decoder table says so), G948 and G949 are the HF-spindle and user-socket cycles of that
    /// number; the M functions exist nowhere and their work is not determined.
    /// </summary>
    internal static class FunctionDefinitions
    {
        internal class G904Function : CounterSpindleWorkingGangGTMachine { }
        internal class G925Function : BAxisFunctionSettings { }
        internal class G948Function : G948_PP_ManagementHFSpindles { }
        internal class G949Function : G949_PP_ManagementUserSocket { }
        internal class M5501Function : UndeterminedFunction { }
        internal class M5501OneGangFunction : UndeterminedFunction { }
        internal class M5005Function : UndeterminedFunction { }
        internal class M2876CTProgram : UndeterminedFunction { }
        internal class M5505CTFunction : UndeterminedFunction { }
    }

    /// <summary>Which GT32 model a feature set belongs to: the feature sets carry no model switch, so this is not determined.</summary>
    internal static class MachineModelUtility
    {
        internal static bool IsSwissGT32One(FeaturesManagementBase _Features) { throw new NotSupportedException("MachineModelUtility.IsSwissGT32One: target not determined"); }
    }
}


namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissGT26_6
{
    /// <summary>Syntax fault SwissGt26_6ISO raises for an address its decoders do not accept: a <see cref="Exceptions.SyntaxException"/>.</summary>
    internal class ProgException : Exceptions.SyntaxException
    {
        public ProgException(string _Message)
            : base(_Message)
        {
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Resources
{
    /// <summary>Message texts with a value (SwissGt26_6ISO); they are not in the resources.</summary>
    internal static class ExceptionMsgWithValue
    {
        internal static string ERR_SYNTAXERROR { get { throw new NotSupportedException("Resource ERR_SYNTAXERROR is not available."); } }
    }
}
