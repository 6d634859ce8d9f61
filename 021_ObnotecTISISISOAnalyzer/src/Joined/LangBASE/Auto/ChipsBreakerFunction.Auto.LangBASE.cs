
namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    /// <summary>Values the function classes keep on the ChipsBreakerFunction that it does not declare.</summary>
    public partial class ChipsBreakerFunction
    {

    }
}
