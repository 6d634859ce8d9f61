namespace Obnotec.TISIS.Settings.Configuration
{
    /// <summary>
    /// All subsidiaries
    /// </summary>
    public enum EnumSubsidiary
    {
        /// <summary>
        /// None is zero, so an unset value reads as no subsidiary.
        /// </summary>
        None,
        CH,
        FR,
        DE,
        IT,
        PL,
        ES,
        US,
        CN,
        TH,
        BR
    }
}
