namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements
{
    /// <summary>
    /// Movement data the ISO analyzer (021) writes.
    /// </summary>
    public abstract partial class Movement
    {
        /// <summary>
        /// The movement belongs to a step that moves an axis of a lock element.
        /// </summary>
        public bool IsLocked { get; set; }
    }
}
