namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements
{
    /// <summary>
    /// LengthByRotation is zero and so is the default feed mode.
    /// </summary>
    public enum EnumFeedMode
    {
        LengthByRotation,
        LengthByTime
    }
}
