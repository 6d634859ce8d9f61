/*
 * Builds the blocks of the numerical engraving cycle by filling three reusable nullable slots and
 * passing them, in fixed argument positions, to two block writers. The sequence runs twice. Each
 * pass makes a positioning write, then a write with the negative depth and the total number width,
 * then one or two writes of scaled coordinate pairs with the number height, and finally a write of
 * the initial value. Coordinates come from embedded constants multiplied by the unit scale, and
 * also by the number height for the second value of each pair.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

    using Obnotec.TISIS.ISOAnalyzer.Macros;

        
    /// <summary>
    /// Applica una incisione numerica sulla superficie cilindrica,
    /// mediante un moto combinato dei tre assi e spostamenti discendenti di penetrazione.
    /// </summary>
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        #region [Private methods]
        /// <summary>
        /// Crea il blocco
        /// </summary>
        private void EmitBlocks()
        {
            // The three slots are reused across every write below, so each keeps its last value
            // until it is reassigned; argument positions not used by a write are passed as literal
            // nulls.
            double? first = null;
            double? second = null;
            double? third = null;

            // The second value of each pair is scaled twice: an embedded value of 2, a unit scale
            // of 1 and a number height of 5 give 10.
            Singletons.Sentinel114.Assign(ref first, Singletons.EmbeddedDataReader.ReadDouble(245328) * this.unitScale);
            Singletons.Sentinel114.Assign(ref second, Singletons.EmbeddedDataReader.ReadDouble(245336) * this.unitScale * this.numberHeight);
            Singletons.InstanceHolder466.Write(this, null, second, first, null, null, null, null, null, null, null, null, null, null, null);

            // Depth is passed as a negative value scaled by the number scale: a depth of 0.2 with
            // a number scale of 1.5 gives -0.3.
            Singletons.Sentinel114.Assign(ref second, -this.engravingDepth * this.numberScale);
            Singletons.Sentinel114.Assign(ref first, this.totalNumberWidth);
            Singletons.SingletonHolder0444.Write(this, null, null, null, null, null, null, second, null, null, null, null, first, null, null, null);

            Singletons.Sentinel114.Assign(ref first, Singletons.EmbeddedDataReader.ReadDouble(245344) * this.unitScale);
            Singletons.Sentinel114.Assign(ref second, Singletons.EmbeddedDataReader.ReadDouble(245352) * this.unitScale * this.numberHeight);
            Singletons.Sentinel114.Assign(ref third, this.NumberHeight);
            Singletons.SingletonHolder0444.Write(this, null, second, first, null, null, null, null, null, null, null, null, third, null, null, null);

            // Roles swap here: third holds the scaled first coordinate and first holds
            // NumberHeight, so the write passes them in swapped positions to keep the same
            // argument layout as the previous write.
            Singletons.Sentinel114.Assign(ref third, Singletons.EmbeddedDataReader.ReadDouble(245360) * this.unitScale);
            Singletons.Sentinel114.Assign(ref second, Singletons.EmbeddedDataReader.ReadDouble(245368) * this.unitScale * this.numberHeight);
            Singletons.Sentinel114.Assign(ref first, this.NumberHeight);
            Singletons.SingletonHolder0444.Write(this, null, second, third, null, null, null, null, null, null, null, null, first, null, null, null);

            // Only the initial value is passed here, in the first data position; the same call
            // also ends the second pass.
            Singletons.InstanceHolder466.Write(this, this.InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);

            Singletons.Sentinel114.Assign(ref first, Singletons.EmbeddedDataReader.ReadDouble(245376) * this.unitScale);
            Singletons.Sentinel114.Assign(ref second, Singletons.EmbeddedDataReader.ReadDouble(245384) * this.unitScale * this.numberHeight);
            Singletons.InstanceHolder466.Write(this, null, second, first, null, null, null, null, null, null, null, null, null, null, null);

            Singletons.Sentinel114.Assign(ref second, -this.engravingDepth * this.numberScale);
            Singletons.Sentinel114.Assign(ref first, this.totalNumberWidth);
            Singletons.SingletonHolder0444.Write(this, null, null, null, null, null, null, second, null, null, null, null, first, null, null, null);

            // third still holds its value from the first pass, so it is cleared to start from null
            // again, as it did before its first assignment.
            third = null;
            Singletons.Sentinel114.Assign(ref first, Singletons.EmbeddedDataReader.ReadDouble(245392) * this.unitScale);
            Singletons.Sentinel114.Assign(ref second, Singletons.EmbeddedDataReader.ReadDouble(245400) * this.unitScale * this.numberHeight);
            Singletons.Sentinel114.Assign(ref third, this.NumberHeight);
            Singletons.SingletonHolder0444.Write(this, null, second, first, null, null, null, null, null, null, null, null, third, null, null, null);

            // The second pass makes one scaled-pair write instead of two before this final
            // initial-value write.
            Singletons.InstanceHolder466.Write(this, this.InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
        #endregion [Private methods]
    }
}
