
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode.SpindleAxisActivation
{
    /// <summary>Values the function classes keep on the ActivationModeSpindleAxisBase that it does not declare.</summary>
    public abstract partial class ActivationModeSpindleAxisBase
    {
        /// <summary>Value the function classes keep on the ActivationModeSpindleAxisBase (the dialects set or read it; nothing else declares it).</summary>
        public string TransformNameEtpLine { get; set; }
    }
}
