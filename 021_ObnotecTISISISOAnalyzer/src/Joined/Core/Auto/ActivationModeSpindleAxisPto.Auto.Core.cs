
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode.SpindleAxisActivation
{
    /// <summary>Values the function classes keep on the ActivationModeSpindleAxisPto that it does not declare.</summary>
    public partial class ActivationModeSpindleAxisPto
    {
        /// <summary>Value the function classes keep on the ActivationModeSpindleAxisPto (the dialects set or read it; nothing else declares it).</summary>
        public string AxelName { get; set; }
    }
}
