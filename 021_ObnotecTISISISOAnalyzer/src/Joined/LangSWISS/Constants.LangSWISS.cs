namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    /// <summary>Address letters the inclined thread milling decoder of SwissDT26SII_ISO_A (.17) reads, as their names spell them.</summary>
    internal static partial class Constants
    {
        internal const string StrA = "A";
        internal const string StrD = "D";
        internal const string StrH = "H";
        internal const string StrI = "I";
        internal const string StrP = "P";
        internal const string StrQ = "Q";
        internal const string StrS = "S";
    }
}
