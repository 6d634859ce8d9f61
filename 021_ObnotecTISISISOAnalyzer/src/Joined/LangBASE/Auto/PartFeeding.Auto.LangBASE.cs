
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.SwissSt26Cycle
{
    /// <summary>Values the function classes keep on the PartFeeding that it does not declare.</summary>
    public partial class PartFeeding
    {

    }
}
