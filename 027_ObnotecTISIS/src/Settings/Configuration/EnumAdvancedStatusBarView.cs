namespace Obnotec.TISIS.Settings.Configuration
{
    /// <summary>
    /// Available display for dual and advanced user interface
    /// </summary>
    public enum EnumAdvancedStatusBarView
    {
        Production,
        Alarm,
        MachineStatus,
        Preheat,
        /// <summary>
        /// None is last, value 4, not the zero default.
        /// </summary>
        None,
        ActiveCard,
        IdReader,
        LastCard,
        Empty
    }
}
