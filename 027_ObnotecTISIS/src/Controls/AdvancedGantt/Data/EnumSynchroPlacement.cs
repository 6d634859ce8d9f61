namespace Obnotec.TISIS.Controls.AdvancedGantt.Data
{
    /// <summary>
    /// AtStart is zero, so it is the default placement.
    /// </summary>
    public enum EnumSynchroPlacement
    {
        AtStart = 0,
        AtEnd = 1,

        // The names the operation elements' drop code and the document's synchronization insert use
        // for the same two placements.
        Before = AtStart,
        BEFORE = AtStart,
        BeforePosition = AtStart,
        Begin = AtStart,
        Following = AtEnd,
        AFTER = AtEnd,
        None = 2,
    }
}
