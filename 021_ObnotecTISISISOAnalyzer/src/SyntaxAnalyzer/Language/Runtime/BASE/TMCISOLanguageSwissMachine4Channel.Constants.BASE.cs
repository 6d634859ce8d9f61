using System;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage
{
    /// <summary>
    /// The code names of the 4-channel Swiss language's tables (M81..M99, G02..G900, the channel and configuration suffixes,
    /// the D word). They are hidden constants of the product, so like the other constant readers these throw.
    /// </summary>
    public partial class TMCISOLanguageSwissMachine4Channel
    {
        private static class MCISOLanguageBase
        {
            internal static class InternalConstantManagement
            {
                internal static string Channel1 { get { throw NotAvailable("Channel1"); } }
                internal static string Channel2 { get { throw NotAvailable("Channel2"); } }
                internal static string Channel3 { get { throw NotAvailable("Channel3"); } }
                internal static string Channel4 { get { throw NotAvailable("Channel4"); } }
                internal static string Channel7 { get { throw NotAvailable("Channel7"); } }
                internal static string Conf30000 { get { throw NotAvailable("Conf30000"); } }
                internal static string G02 { get { throw NotAvailable("G02"); } }
                internal static string G03 { get { throw NotAvailable("G03"); } }
                internal static string G06 { get { throw NotAvailable("G06"); } }
                internal static string G302 { get { throw NotAvailable("G302"); } }
                internal static string G303 { get { throw NotAvailable("G303"); } }
                internal static string G304 { get { throw NotAvailable("G304"); } }
                internal static string G305 { get { throw NotAvailable("G305"); } }
                internal static string G900 { get { throw NotAvailable("G900"); } }
                internal static string M81 { get { throw NotAvailable("M81"); } }
                internal static string M82 { get { throw NotAvailable("M82"); } }
                internal static string M83 { get { throw NotAvailable("M83"); } }
                internal static string M84 { get { throw NotAvailable("M84"); } }
                internal static string M85 { get { throw NotAvailable("M85"); } }
                internal static string M91 { get { throw NotAvailable("M91"); } }
                internal static string M92 { get { throw NotAvailable("M92"); } }
                internal static string M93 { get { throw NotAvailable("M93"); } }
                internal static string M94 { get { throw NotAvailable("M94"); } }
                internal static string M95 { get { throw NotAvailable("M95"); } }
                internal static string M96 { get { throw NotAvailable("M96"); } }
                internal static string M97 { get { throw NotAvailable("M97"); } }
                internal static string M98 { get { throw NotAvailable("M98"); } }
                internal static string M99 { get { throw NotAvailable("M99"); } }
            }
        }

        private static class InternalConstantManagement
        {
            internal static string D { get { throw NotAvailable("D"); } }
        }

        /// <summary>The channel the G915/G901 decoders give when a block names none (D0): a hidden constant, not available.</summary>
        private static class ConstantManagement
        {
            internal static Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> D0 { get { throw new NotSupportedException("ConstantManagement.D0: hidden constant, not available."); } }
        }

        private static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("InternalConstantManagement." + _Name + ": hidden constant, not available.");
        }
    }
}
