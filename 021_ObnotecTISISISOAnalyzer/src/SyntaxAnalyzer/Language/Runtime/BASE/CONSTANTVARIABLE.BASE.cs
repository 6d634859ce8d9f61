using System;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// The R-variable keys the cut initialisation decoder (PELDANIX TMCISOLanguageBase.cs) compares the code elements with.
    /// They are hidden constants of the product, so like the other constant readers these throw.
    /// </summary>
    internal static class CONSTANTVARIABLE
    {
        internal static string R13 { get { throw new NotSupportedException("CONSTANTVARIABLE.R13: hidden constant, not available."); } }
        internal static string R21 { get { throw new NotSupportedException("CONSTANTVARIABLE.R21: hidden constant, not available."); } }
        internal static string R22 { get { throw new NotSupportedException("CONSTANTVARIABLE.R22: hidden constant, not available."); } }
        internal static string R24 { get { throw new NotSupportedException("CONSTANTVARIABLE.R24: hidden constant, not available."); } }
        internal static string R25 { get { throw new NotSupportedException("CONSTANTVARIABLE.R25: hidden constant, not available."); } }
        internal static string R26 { get { throw new NotSupportedException("CONSTANTVARIABLE.R26: hidden constant, not available."); } }
        internal static string R27 { get { throw new NotSupportedException("CONSTANTVARIABLE.R27: hidden constant, not available."); } }
        internal static string R28 { get { throw new NotSupportedException("CONSTANTVARIABLE.R28: hidden constant, not available."); } }
        internal static string R29 { get { throw new NotSupportedException("CONSTANTVARIABLE.R29: hidden constant, not available."); } }
        internal static string R30 { get { throw new NotSupportedException("CONSTANTVARIABLE.R30: hidden constant, not available."); } }
    }
}
