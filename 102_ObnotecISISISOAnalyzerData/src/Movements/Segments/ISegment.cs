namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments
{
    /// <summary>
    /// A part of a movement (the segment of one axis).
    /// </summary>
    public interface ISegment
    {
    }
}
