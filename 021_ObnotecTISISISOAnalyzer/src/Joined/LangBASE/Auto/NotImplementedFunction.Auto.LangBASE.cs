
namespace Obnotec.TISIS.ISOAnalyzer.Functions.NotImplemented
{
    /// <summary>Values the function classes keep on the NotImplementedFunction that it does not declare.</summary>
    public partial class NotImplementedFunction
    {
        /// <summary>Value the function classes keep on the NotImplementedFunction (the dialects set or read it; nothing else declares it).</summary>
        public bool IsGameOverFunction { get; set; }
    }
}
