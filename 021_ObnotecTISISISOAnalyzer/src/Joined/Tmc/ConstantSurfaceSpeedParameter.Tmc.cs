namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>The spindle the constant surface speed applies to, as the TMC functions keep it.</summary>
    public partial class ConstantSurfaceSpeedParameter
    {
        /// <summary>Name of the spindle the constant surface speed applies to (empty: the channel's main spindle).</summary>
        public string Spindle { get; set; }

        /// <summary>Whether the constant surface speed result stays modal after the function that changed it.</summary>
        public bool IsModalResult { get; set; }
    }
}
