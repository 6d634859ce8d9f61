/*
 * Builds the output for an engraved number in two variants. EmitPrimaryNumbering and
 * EmitTypedNumbering read constants from EmbeddedDataReader, scale them by unitScale, and pass
 * them to holder Write calls in a fixed order. Both methods open with an InstanceHolder466 write,
 * then write the depth and width, then write twice with NumberHeight, and close with an
 * InstanceHolder466 write of InitialValue. The typed variant adds one more write in the middle,
 * and engravingType decides its kind. The fields unitScale, numberHeight, engravingDepth,
 * numberScale, totalNumberWidth, NumberHeight and InitialValue are read as they stand when either
 * method runs.
 */
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Clase que implementa el ciclo G973_NumericalEngraving.
    /// </summary>
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Writes the primary numbering: an opening write, a depth and width write, two writes
        /// carrying NumberHeight, and a closing write of InitialValue.
        /// </summary>
        private void EmitPrimaryNumbering()
        {
            double? first = null;
            // Each embedded constant is multiplied by unitScale, so a stored 2 with unitScale 10
            // becomes 20.
            Sentinel114.Assign(ref first, EmbeddedDataReader.ReadDouble(250904) * unitScale);
            double? second = null;
            // The second value of each pair is scaled twice: first through ScaleToHeight after
            // unit scaling, then by numberHeight.
            Sentinel114.Assign(ref second, ScaleToHeight(EmbeddedDataReader.ReadDouble(250912) * unitScale) * numberHeight);
            double? third = null;
            // third has not been assigned yet, so that slot of this write is passed as null.
            InstanceHolder466.Write(this, null, null, first, null, null, second, null, null, null, null, third, null, null, null);

            // The locals are reused. Here second carries the negated depth: engravingDepth 0.5 and
            // numberScale 2 give -1.
            Sentinel114.Assign(ref second, -engravingDepth * numberScale);
            Sentinel114.Assign(ref first, totalNumberWidth);
            SingletonHolder0444.Write(this, null, null, null, null, null, null, second, null, null, null, null, first, null, null, null);

            Sentinel114.Assign(ref first, EmbeddedDataReader.ReadDouble(250920) * unitScale);
            Sentinel114.Assign(ref second, ScaleToHeight(EmbeddedDataReader.ReadDouble(250928) * unitScale) * numberHeight);
            Sentinel114.Assign(ref third, NumberHeight);
            SingletonHolder0444.Write(this, null, null, first, null, null, second, null, null, null, null, null, third, null, null, null);

            Sentinel114.Assign(ref third, EmbeddedDataReader.ReadDouble(250936) * unitScale);
            Sentinel114.Assign(ref second, ScaleToHeight(EmbeddedDataReader.ReadDouble(250944) * unitScale) * numberHeight);
            // third and first swap roles here, but the next Write swaps them back in its argument
            // list, so its slots match the previous write.
            Sentinel114.Assign(ref first, NumberHeight);
            SingletonHolder0444.Write(this, null, null, third, null, null, second, null, null, null, null, null, first, null, null, null);

            // Closes the sequence with InitialValue as the only non-null argument.
            InstanceHolder466.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// Follows the same sequence as EmitPrimaryNumbering with other embedded constants. It adds
        /// one write between the depth write and the NumberHeight writes.
        /// </summary>
        private void EmitTypedNumbering()
        {
            double? first = null;
            Sentinel114.Assign(ref first, EmbeddedDataReader.ReadDouble(250952) * unitScale);
            double? second = null;
            Sentinel114.Assign(ref second, ScaleToHeight(EmbeddedDataReader.ReadDouble(250960) * unitScale) * numberHeight);
            double? third = null;
            InstanceHolder466.Write(this, null, null, first, null, null, second, null, null, null, null, third, null, null, null);

            Sentinel114.Assign(ref second, -engravingDepth * numberScale);
            Sentinel114.Assign(ref first, totalNumberWidth);
            SingletonHolder0444.Write(this, null, null, null, null, null, null, second, null, null, null, null, first, null, null, null);

            double? fourth = null, fifth = null;
            // If engravingType equals the embedded integer, the extra write goes to
            // SingletonHolder122; any other value sends it to InstanceHolder1153.
            if (engravingType == EmbeddedDataReader.ReadInt32(250968))
            {
                Sentinel114.Assign(ref first, EmbeddedDataReader.ReadDouble(250972) * unitScale);
                Sentinel114.Assign(ref second, ScaleToHeight(EmbeddedDataReader.ReadDouble(250980) * unitScale) * numberHeight);
                Sentinel114.Assign(ref third, EmbeddedDataReader.ReadDouble(250988) * unitScale);
                // Unlike the pair above it, this value is multiplied by numberHeight without
                // passing through ScaleToHeight.
                Sentinel114.Assign(ref fourth, EmbeddedDataReader.ReadDouble(250996) * unitScale * numberHeight);
                Sentinel114.Assign(ref fifth, NumberHeight);
                // The final boolean is true for any non-zero embedded integer.
                SingletonHolder122.Write(this, null, null, first, null, null, second, null, null, null, null, null, fifth, null, null, fourth, third, null, null, EmbeddedDataReader.ReadInt32(251004) != 0);
            }
            else
            {
                // The locals are filled in a different order here, but the Write call places them
                // so that each slot holds the same kind of value as in the other branch.
                Sentinel114.Assign(ref fifth, EmbeddedDataReader.ReadDouble(251008) * unitScale);
                Sentinel114.Assign(ref fourth, ScaleToHeight(EmbeddedDataReader.ReadDouble(251016) * unitScale) * numberHeight);
                Sentinel114.Assign(ref third, EmbeddedDataReader.ReadDouble(251024) * unitScale);
                Sentinel114.Assign(ref second, EmbeddedDataReader.ReadDouble(251032) * unitScale * numberHeight);
                Sentinel114.Assign(ref first, NumberHeight);
                InstanceHolder1153.Write(this, null, null, fifth, null, null, fourth, null, null, null, null, null, first, null, null, second, third, null, null, EmbeddedDataReader.ReadInt32(251040) != 0);
            }

            // fourth and fifth are not used after the branch; the remaining writes only reuse
            // first, second and third.
            Sentinel114.Assign(ref first, EmbeddedDataReader.ReadDouble(251044) * unitScale);
            Sentinel114.Assign(ref second, ScaleToHeight(EmbeddedDataReader.ReadDouble(251052) * unitScale) * numberHeight);
            Sentinel114.Assign(ref third, NumberHeight);
            SingletonHolder0444.Write(this, null, null, first, null, null, second, null, null, null, null, null, third, null, null, null);

            Sentinel114.Assign(ref third, EmbeddedDataReader.ReadDouble(251060) * unitScale);
            Sentinel114.Assign(ref second, ScaleToHeight(EmbeddedDataReader.ReadDouble(251068) * unitScale) * numberHeight);
            Sentinel114.Assign(ref first, NumberHeight);
            SingletonHolder0444.Write(this, null, null, third, null, null, second, null, null, null, null, null, first, null, null, null);

            InstanceHolder466.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
