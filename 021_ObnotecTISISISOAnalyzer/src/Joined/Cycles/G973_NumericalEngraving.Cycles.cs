// G973_NumericalEngraving.DrawArrows_Parallel.cs (DrawArrows_Parallel) reads the cycle's fields under hashed names. Each name below is the field
// that takes the same place in the parallel strokes of G973_NumericalEngraving.GenerateCommands2.cs/.EmitEngravingSegment.cs (approach, plunge, strokes, return).
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving
    {
        /// <summary>Table-to-unit factor of every coordinate (<see cref="unitScale"/>).</summary>
        private double c9fe6b52b3ff63736ace507ff0e713df1 { get { return unitScale; } }

        /// <summary>Height factor of the Z coordinates (<see cref="numberHeight"/>).</summary>
        private double cce56c3d27597052a78311ded0d2901bf { get { return numberHeight; } }

        /// <summary>Engraving depth of the plunge (<see cref="engravingDepth"/>).</summary>
        private double cb799c7c68620dcbd94695f816016e398 { get { return engravingDepth; } }

        /// <summary>Scale of the plunge depth (<see cref="numberScale"/>).</summary>
        private double c942921cb297d30527909311096358775 { get { return numberScale; } }

        /// <summary>Value of the plunge's twelfth slot (<see cref="totalNumberWidth"/>).</summary>
        private double c61842448c5b15d68516c0c2825cb2303 { get { return totalNumberWidth; } }

        /// <summary>Engraving type that selects circular or arc strokes (<see cref="engravingType"/>).</summary>
        private int c88d14e5c018d78f874ef04e8554c31f7 { get { return engravingType; } }

        /// <summary>Value of the strokes' twelfth slot (<see cref="NumberHeight"/>).</summary>
        private double ceb46c5b319a6180b8b102f72e8916a87 { get { return NumberHeight; } }

        /// <summary>Return position (<see cref="InitialValue"/>).</summary>
        private double c15293c27c88f6938f1b865c6638151f2 { get { return InitialValue; } }
    }
}
