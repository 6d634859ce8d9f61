// Names SwissNanoISO_MAuxFunctions.cs uses that exist nowhere else: the keywords of its decoders (a letter keyword is its
// letter; the others are hidden values), its G function codes and channel keys (hidden values), the tool-change defaults
// (hidden values) and the function classes it registers, whose work nothing shows.
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissNano
{
    internal static class EnumSyntaxKeyWord
    {
        internal const string EOS_KW_A = "A";
        internal const string EOS_KW_C = "C";
        internal const string EOS_KW_D = "D";
        internal const string EOS_KW_E = "E";
        internal const string EOS_KW_G = "G";
        internal const string EOS_KW_H = "H";
        internal const string EOS_KW_L = "L";
        internal const string EOS_KW_M = "M";
        internal const string EOS_KW_P = "P";
        internal const string EOS_KW_S = "S";
        internal const string EOS_KW_T = "T";
        internal const string EOS_KW_V = "V";
        internal static string FLUIDIQUE { get { throw NotAvailable("EnumSyntaxKeyWord.FLUIDIQUE"); } }
        internal static string MAUX { get { throw NotAvailable("EnumSyntaxKeyWord.MAUX"); } }
        internal static string MAUXT { get { throw NotAvailable("EnumSyntaxKeyWord.MAUXT"); } }
        internal static string X_C { get { throw NotAvailable("EnumSyntaxKeyWord.X_C"); } }
        internal static string Y_C { get { throw NotAvailable("EnumSyntaxKeyWord.Y_C"); } }
        internal static string Z_C { get { throw NotAvailable("EnumSyntaxKeyWord.Z_C"); } }
        internal static string X_VALVEOPENING_CS1 { get { throw NotAvailable("EnumSyntaxKeyWord.X_VALVEOPENING_CS1"); } }
        internal static string Y_VALVEOPENING_CS1 { get { throw NotAvailable("EnumSyntaxKeyWord.Y_VALVEOPENING_CS1"); } }

        /// <summary>Keyword (address) of a code element.</summary>
        internal static string GetSyntaxKeyWordCode(CodeElement _Element)
        {
            return _Element.Key.Value;
        }

        internal static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("The value of " + _Name + " is not determined.");
        }
    }

    internal static class EnumGFunctions
    {
        internal static string EOS_G_20 { get { throw EnumSyntaxKeyWord.NotAvailable("EnumGFunctions.EOS_G_20"); } }
        internal static string EOS_G_180 { get { throw EnumSyntaxKeyWord.NotAvailable("EnumGFunctions.EOS_G_180"); } }
        internal static string EOS_G_190 { get { throw EnumSyntaxKeyWord.NotAvailable("EnumGFunctions.EOS_G_190"); } }
        internal static string EOS_G_191 { get { throw EnumSyntaxKeyWord.NotAvailable("EnumGFunctions.EOS_G_191"); } }
        internal static string EOS_G_192 { get { throw EnumSyntaxKeyWord.NotAvailable("EnumGFunctions.EOS_G_192"); } }
        internal static string EOS_G_193 { get { throw EnumSyntaxKeyWord.NotAvailable("EnumGFunctions.EOS_G_193"); } }
        internal static string EOS_G_274 { get { throw EnumSyntaxKeyWord.NotAvailable("EnumGFunctions.EOS_G_274"); } }
        internal static string EOS_G_275 { get { throw EnumSyntaxKeyWord.NotAvailable("EnumGFunctions.EOS_G_275"); } }
        internal static string EOS_G_935 { get { throw EnumSyntaxKeyWord.NotAvailable("EnumGFunctions.EOS_G_935"); } }
    }

    internal static class EnumChannel
    {
        internal static int EOS_CHANNEL_A { get { throw EnumSyntaxKeyWord.NotAvailable("EnumChannel.EOS_CHANNEL_A"); } }
        internal static int EOS_CHANNEL_B { get { throw EnumSyntaxKeyWord.NotAvailable("EnumChannel.EOS_CHANNEL_B"); } }
    }

    public partial class SwissNanoISO
    {
        private static double KEOS_TOOL_INDEX_VALUE { get { throw EnumSyntaxKeyWord.NotAvailable("KEOS_TOOL_INDEX_VALUE"); } }
        private static double KEOS_TOOL_M_VALUE { get { throw EnumSyntaxKeyWord.NotAvailable("KEOS_TOOL_M_VALUE"); } }
        private static double KEOS_TOOL_H_VALUE { get { throw EnumSyntaxKeyWord.NotAvailable("KEOS_TOOL_H_VALUE"); } }
        private static double KEOS_TOOL_D_VALUE { get { throw EnumSyntaxKeyWord.NotAvailable("KEOS_TOOL_D_VALUE"); } }
        private static double KEOS_TOOL_SCREW_NUT_VALUE { get { throw EnumSyntaxKeyWord.NotAvailable("KEOS_TOOL_SCREW_NUT_VALUE"); } }
        private static double KEOS_TOOL_TOOL_CHANGE_BEGIN_VALUE { get { throw EnumSyntaxKeyWord.NotAvailable("KEOS_TOOL_TOOL_CHANGE_BEGIN_VALUE"); } }
    }

    public class SwissMachineMAux11_2 : UndeterminedFunction { }
    public class SwissMachineMAux11_2GammaCNCUnit : UndeterminedFunction { }
    public class SwissMachineMAux31_2 : UndeterminedFunction { }
    public class SwissMachineMAux34_2 : UndeterminedFunction { }
    public class SwissMachineMAux35_2 : UndeterminedFunction { }
    public class SwissMachineGSpindleWorkingGangLoadUnload : UndeterminedFunction { }
    public class SwissNano2CSelectedTransmission : UndeterminedFunction { }
    public class SwissNano2CPrecisionCutOff : UndeterminedFunction { }
    public class SwissNano2CCutOffDelay : UndeterminedFunction { }
    public class SwissNano2CPartialCutOff : UndeterminedFunction { }
    public class SwissNano2CByBarFeed : UndeterminedFunction { }
    public class SwissNano2CStandardCutOff : UndeterminedFunction { }
    public class SwissNano2CMainSpindleCutOffPosition : UndeterminedFunction { }
    public class SwissNano2CCounterSpindleCutOffPosition : UndeterminedFunction { }
}
