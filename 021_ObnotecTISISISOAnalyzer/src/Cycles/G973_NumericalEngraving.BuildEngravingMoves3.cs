/*
 * Writes a fixed sequence of calls for the numerical engraving cycle, taking its coordinates from
 * consecutive offsets in the embedded data. Each coordinate pair is read as two doubles eight
 * bytes apart. Both values are multiplied by unitScale, and the second is also multiplied by
 * numberHeight, so that coordinate grows with the number height. At two points, engravingType is
 * compared with an embedded integer to choose between InstanceHolder1153 and SingletonHolder122,
 * which take the same argument layout. The calls run strictly in order, so reordering them changes
 * the order of the writes.
 */
using Singletons;
using System.Windows;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// numerical engraving cycle (G973)
    /// </summary>
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// The method takes no input and returns nothing. Its only effect comes from the Write
        /// calls, and every one of them passes this as the first argument.
        /// </summary>
        private void BuildEngravingMoves3()
        {
            // end is scaled by unitScale alone, while endScaled also uses numberHeight. For
            // example, stored values of 0.5 and 0.5 with unitScale 1 and numberHeight 4 give an
            // end of 0.5 and an endScaled of 2.
            double? end = EmbeddedDataReader.ReadDouble(244804) * this.unitScale;
            double? endScaled = EmbeddedDataReader.ReadDouble(244812) * this.unitScale * this.numberHeight;
            InstanceHolder466.Write(this, null, endScaled, end, null, null, null, null, null, null, null, null, null, null, null);

            // engravingDepth times numberScale is negated before it is passed, so a positive depth
            // arrives as a negative value. totalNumberWidth goes in a later slot of the same call.
            SingletonHolder0444.Write(this, null, null, null, null, null, null, -this.engravingDepth * this.numberScale, null, null, null, null, this.totalNumberWidth, null, null, null);

            // end and endScaled are reused at every step, so each pair has to be read just before
            // the call that consumes it.
            end = EmbeddedDataReader.ReadDouble(244820) * this.unitScale;
            endScaled = EmbeddedDataReader.ReadDouble(244828) * this.unitScale * this.numberHeight;
            SingletonHolder0444.Write(this, null, endScaled, end, null, null, null, null, null, null, null, null, this.NumberHeight, null, null, null);

            double? center;
            double? centerScaled;
            // Each branch reads its own block of offsets, so the data layout holds both blocks
            // whatever engravingType is, and only the chosen block is read.
            if (this.engravingType == EmbeddedDataReader.ReadInt32(244836))
            {
                end = EmbeddedDataReader.ReadDouble(244840) * this.unitScale;
                endScaled = EmbeddedDataReader.ReadDouble(244848) * this.unitScale * this.numberHeight;
                center = EmbeddedDataReader.ReadDouble(244856) * this.unitScale;
                centerScaled = EmbeddedDataReader.ReadDouble(244864) * this.unitScale * this.numberHeight;
                // The final argument is true when the embedded integer is nonzero.
                InstanceHolder1153.Write(this, null, endScaled, end, null, null, null, null, null, null, null, null, this.NumberHeight, null, null, centerScaled, center, null, null, EmbeddedDataReader.ReadInt32(244872) != 0);
            }
            else
            {
                end = EmbeddedDataReader.ReadDouble(244876) * this.unitScale;
                endScaled = EmbeddedDataReader.ReadDouble(244884) * this.unitScale * this.numberHeight;
                center = EmbeddedDataReader.ReadDouble(244892) * this.unitScale;
                centerScaled = EmbeddedDataReader.ReadDouble(244900) * this.unitScale * this.numberHeight;
                SingletonHolder122.Write(this, null, endScaled, end, null, null, null, null, null, null, null, null, this.NumberHeight, null, null, centerScaled, center, null, null, EmbeddedDataReader.ReadInt32(244908) != 0);
            }

            end = EmbeddedDataReader.ReadDouble(244912) * this.unitScale;
            endScaled = EmbeddedDataReader.ReadDouble(244920) * this.unitScale * this.numberHeight;
            SingletonHolder0444.Write(this, null, endScaled, end, null, null, null, null, null, null, null, null, this.NumberHeight, null, null, null);

            // This second choice follows the same pattern as the first, using the next block of
            // offsets.
            if (this.engravingType == EmbeddedDataReader.ReadInt32(244928))
            {
                end = EmbeddedDataReader.ReadDouble(244932) * this.unitScale;
                endScaled = EmbeddedDataReader.ReadDouble(244940) * this.unitScale * this.numberHeight;
                center = EmbeddedDataReader.ReadDouble(244948) * this.unitScale;
                centerScaled = EmbeddedDataReader.ReadDouble(244956) * this.unitScale * this.numberHeight;
                InstanceHolder1153.Write(this, null, endScaled, end, null, null, null, null, null, null, null, null, this.NumberHeight, null, null, centerScaled, center, null, null, EmbeddedDataReader.ReadInt32(244964) != 0);
            }
            else
            {
                end = EmbeddedDataReader.ReadDouble(244968) * this.unitScale;
                endScaled = EmbeddedDataReader.ReadDouble(244976) * this.unitScale * this.numberHeight;
                center = EmbeddedDataReader.ReadDouble(244984) * this.unitScale;
                centerScaled = EmbeddedDataReader.ReadDouble(244992) * this.unitScale * this.numberHeight;
                SingletonHolder122.Write(this, null, endScaled, end, null, null, null, null, null, null, null, null, this.NumberHeight, null, null, centerScaled, center, null, null, EmbeddedDataReader.ReadInt32(245000) != 0);
            }

            // Three more steps with the same call shape follow, each reading a fresh pair from the
            // next offsets.
            end = EmbeddedDataReader.ReadDouble(245004) * this.unitScale;
            endScaled = EmbeddedDataReader.ReadDouble(245012) * this.unitScale * this.numberHeight;
            SingletonHolder0444.Write(this, null, endScaled, end, null, null, null, null, null, null, null, null, this.NumberHeight, null, null, null);

            end = EmbeddedDataReader.ReadDouble(245020) * this.unitScale;
            endScaled = EmbeddedDataReader.ReadDouble(245028) * this.unitScale * this.numberHeight;
            SingletonHolder0444.Write(this, null, endScaled, end, null, null, null, null, null, null, null, null, this.NumberHeight, null, null, null);

            end = EmbeddedDataReader.ReadDouble(245036) * this.unitScale;
            endScaled = EmbeddedDataReader.ReadDouble(245044) * this.unitScale * this.numberHeight;
            SingletonHolder0444.Write(this, null, endScaled, end, null, null, null, null, null, null, null, null, this.NumberHeight, null, null, null);

            // The sequence closes with a call that carries InitialValue and no coordinates.
            InstanceHolder466.Write(this, this.InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
