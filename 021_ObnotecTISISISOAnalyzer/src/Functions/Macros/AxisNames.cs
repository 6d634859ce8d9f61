namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros
{
    /// <summary>
    /// Address letters of the axes the drilling cycles take as parameters (the same letters other
    /// cycles write as literals, e.g. Name = "Z").
    /// </summary>
    internal static class AxisNames
    {
        internal const string X = "X";
        internal const string U = "U";
        internal const string Z = "Z";
        internal const string W = "W";
        internal const string C = "C";
        internal const string H = "H";
    }
}
