namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AdjustGuidebushMachine
{
    /// <summary>Adjustable guide bush of type 2 (guide bush types in the range the initial cutting checks), managed as <see cref="ManagementAjustableGuideBush"/>.</summary>
    public class ManagementAjustableGuideBushType2 : ManagementAjustableGuideBush
    {
    }
}
