namespace Obnotec.TISIS.Controls.AdvancedGantt.Data
{
    /// <summary>
    /// AtStart is zero, so it is the default placement.
    /// </summary>
    public enum EnumSynchroPlacement
    {
        AtStart = 0,
        AtEnd = 1,
    }
}
