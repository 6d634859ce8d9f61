// Hidden strings G961_InclinedPinsMilling reads by number (its PP copy reads the same numbers through StringResources).
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>Hidden strings of the analyzer by number (the letters the PP copy reads through <see cref="Singletons.StringResources"/>).</summary>
    internal static class AnalyzerResourcesTranslator
    {
        internal static string Message(int _Id)
        {
            return Singletons.StringResources.ReadString(_Id);
        }
    }
}
