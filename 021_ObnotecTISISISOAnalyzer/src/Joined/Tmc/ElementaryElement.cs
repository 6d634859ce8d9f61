namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Elementary (literal) value of a parameter.</summary>
    internal static class ElementaryElement
    {
        /// <summary>The literal value.</summary>
        internal static double Create(double _Value)
        {
            return _Value;
        }
    }
}
