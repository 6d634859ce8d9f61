// The main program's plot window finds the NC line a movement comes from
// through its source block.
namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements
{
    public abstract partial class Movement
    {
        /// <summary>The block the movement comes from (its NC line, <see cref="NcLine"/>).</summary>
        public MovementSourceBlock SourceBlock => new MovementSourceBlock(NcLine);
    }

    /// <summary>The NC block a movement comes from.</summary>
    public sealed class MovementSourceBlock
    {
        public MovementSourceBlock(int _LineNumber)
        {
            LineNumber = _LineNumber;
        }

        /// <summary>Number of the block's line.</summary>
        public int LineNumber { get; }
    }
}
