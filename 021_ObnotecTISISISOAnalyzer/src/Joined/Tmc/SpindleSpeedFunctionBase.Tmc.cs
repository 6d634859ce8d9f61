namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    /// <summary>Values the TMC functions set on the spindle functions they compose.</summary>
    public abstract partial class SpindleSpeedFunctionBase
    {
        /// <summary>Whether the spindle driven is a tool spindle (not the material spindle).</summary>
        public bool IsToolSpindle { get; set; }
    }
}
