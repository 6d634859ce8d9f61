using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Values the function classes keep on the ManageWithoutMaterial that it does not declare.</summary>
    public partial class ManageWithoutMaterial
    {
        /// <summary>Value the function classes keep on the ManageWithoutMaterial (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<char> Activate { get; set; }
    }
}
