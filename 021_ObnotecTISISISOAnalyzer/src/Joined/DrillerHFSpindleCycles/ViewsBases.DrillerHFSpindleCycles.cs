// Localization keys of the cycles' parameter names and descriptions that the machine variants (G946_EvoDECO10) read
// under ViewsBases in their MacroParameters attributes. Each key is its own name, as the post-processor sibling
// (G946_PP_EvoDECO10_PneumaticDrillerManagement) spells out for the same parameter lines; the texts stay in the
// resources.
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    internal static partial class ViewsBases
    {
        internal const string ISOAnalyzerManagementDriller1Description = nameof(ISOAnalyzerManagementDriller1Description);
        internal const string ISOAnalyzerManagementDriller1Name = nameof(ISOAnalyzerManagementDriller1Name);
        internal const string ISOAnalyzerManagementDriller2Description = nameof(ISOAnalyzerManagementDriller2Description);
        internal const string ISOAnalyzerManagementDriller2Name = nameof(ISOAnalyzerManagementDriller2Name);
        internal const string ISOAnalyzerManagementDriller3Description = nameof(ISOAnalyzerManagementDriller3Description);
        internal const string ISOAnalyzerManagementDriller3Name = nameof(ISOAnalyzerManagementDriller3Name);
    }
}
