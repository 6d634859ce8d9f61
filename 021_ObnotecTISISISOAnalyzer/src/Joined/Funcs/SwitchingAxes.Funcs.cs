namespace Obnotec.TISIS.ISOAnalyzer.Functions.SwitchingAxes
{
    /// <summary>
    /// Value the Z-axes switching function reads that its class does not declare.
    /// </summary>
    public partial class ActivateSwitchingAxesZ
    {
        /// <summary>Activation setting of the switching: 0 makes the first call the pre-run activation.</summary>
        public int Activate { get; set; }
    }
}
