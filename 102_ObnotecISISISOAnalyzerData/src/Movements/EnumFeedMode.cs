namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements
{
    /// <summary>
    /// LengthByRotation is zero and so is the default feed mode.
    /// </summary>
    public enum EnumFeedMode
    {
        LengthByRotation,
        LengthByTime,
        /// <summary>Feed given as the inverse of the move time.</summary>
        InverseTime,
        /// <summary>No feed (rapid move).</summary>
        Without,
        /// <summary>The ISO name of the feed per revolution (LengthByRotation).</summary>
        G95 = LengthByRotation,
        // Named by the main program's time caches.
        PerMinute = LengthByTime,
        PerRevolution = LengthByRotation
    }
}
