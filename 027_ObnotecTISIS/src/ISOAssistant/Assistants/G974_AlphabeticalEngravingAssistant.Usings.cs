namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    using Obnotec.DNCLib;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

    using ISOTextEditor;
    using Obnotec.ISIS.ISOAnalyzer.Data.ISONodes;

    public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
    {
    }
}
