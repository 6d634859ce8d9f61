namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros
{
    /// <summary>A macro function with its macro number (SwissDT26_6NCE.ISO.cs sets it on the initial cutting and part feeding).</summary>
    public interface IMacro
    {
        int MacroID { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    public partial class InitialCutting : Obnotec.TISIS.ISOAnalyzer.Functions.Macros.IMacro
    {
        public int MacroID { get; set; }
    }

    public partial class PartFeeding : Obnotec.TISIS.ISOAnalyzer.Functions.Macros.IMacro
    {
        public int MacroID { get; set; }
    }
}
