/*
 * Emits a fixed sequence of engraving commands by reading coordinates from embedded data, scaling
 * them and passing them to several writer objects in a set order. Each read uses a fixed offset.
 * The offsets climb by 8 after a double and by 4 after an integer, so the calls walk one
 * contiguous record. The shared fields unitScale, numberHeight, numberScale, engravingDepth,
 * totalNumberWidth and engravingType shape every value. The order of the Write calls is the order
 * of the output.
 */
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Produces three segments that carry a centre, each preceded by a straight write with
        /// NumberHeight, between an opening positioning write and a closing write that passes
        /// InitialValue.
        /// </summary>
        private void BuildEngravingCommands4()
        {
            double x;
            double z;
            double centerX;
            double centerZ;

            // X is only scaled by unitScale, while Z also goes through ScaleToHeight and then
            // numberHeight; for example, a stored X of 0.5 with unitScale 2 gives x = 1.0.
            x = EmbeddedDataReader.ReadDouble(252596) * unitScale;
            z = ScaleToHeight(EmbeddedDataReader.ReadDouble(252604) * unitScale) * numberHeight;
            InstanceHolder466.Write(this, null, null, x, null, null, z, null, null, null, null, null,
                null, null, null);

            // Depth is negated, so a positive engravingDepth of 0.1 with numberScale 3 is written
            // as -0.3; totalNumberWidth travels in the same call.
            SingletonHolder0444.Write(this, null, null, null, null, null, null, -engravingDepth * numberScale,
                null, null, null, null, totalNumberWidth, null, null, null);

            // The embedded integer decides which writer handles this segment, and each branch
            // reads its own set of offsets, so the two engraving types never share coordinates.
            if (engravingType == EmbeddedDataReader.ReadInt32(252612))
            {
                x = EmbeddedDataReader.ReadDouble(252616) * unitScale;
                z = ScaleToHeight(EmbeddedDataReader.ReadDouble(252624) * unitScale) * numberHeight;
                centerX = EmbeddedDataReader.ReadDouble(252632) * unitScale;
                // The centre Z skips ScaleToHeight and is multiplied by numberHeight directly, so
                // a stored 0.25 with unitScale 2 and numberHeight 4 gives 2.0.
                centerZ = EmbeddedDataReader.ReadDouble(252640) * unitScale * numberHeight;
                // The last argument turns a stored integer into a flag: any nonzero value gives
                // true and zero gives false.
                InstanceHolder1153.Write(this, null, null, x, null, null, z, null, null, null, null, null,
                    NumberHeight, null, null, centerZ, centerX, null, null,
                    EmbeddedDataReader.ReadInt32(252648) != 0);
            }
            else
            {
                x = EmbeddedDataReader.ReadDouble(252652) * unitScale;
                z = ScaleToHeight(EmbeddedDataReader.ReadDouble(252660) * unitScale) * numberHeight;
                centerX = EmbeddedDataReader.ReadDouble(252668) * unitScale;
                centerZ = EmbeddedDataReader.ReadDouble(252676) * unitScale * numberHeight;
                SingletonHolder122.Write(this, null, null, x, null, null, z, null, null, null, null, null,
                    NumberHeight, null, null, centerZ, centerX, null, null,
                    EmbeddedDataReader.ReadInt32(252684) != 0);
            }

            // This straight write separates the centred segments; it reuses the x and z locals,
            // which are overwritten before every call, so no value carries over between writes.
            x = EmbeddedDataReader.ReadDouble(252688) * unitScale;
            z = ScaleToHeight(EmbeddedDataReader.ReadDouble(252696) * unitScale) * numberHeight;
            SingletonHolder0444.Write(this, null, null, x, null, null, z, null, null, null, null, null,
                NumberHeight, null, null, null);

            // Makes the same choice as above, but compares against a separate embedded integer, so
            // the second segment may use a different writer from the first.
            if (engravingType == EmbeddedDataReader.ReadInt32(252704))
            {
                x = EmbeddedDataReader.ReadDouble(252708) * unitScale;
                z = ScaleToHeight(EmbeddedDataReader.ReadDouble(252716) * unitScale) * numberHeight;
                centerX = EmbeddedDataReader.ReadDouble(252724) * unitScale;
                centerZ = EmbeddedDataReader.ReadDouble(252732) * unitScale * numberHeight;
                InstanceHolder1153.Write(this, null, null, x, null, null, z, null, null, null, null, null,
                    NumberHeight, null, null, centerZ, centerX, null, null,
                    EmbeddedDataReader.ReadInt32(252740) != 0);
            }
            else
            {
                x = EmbeddedDataReader.ReadDouble(252744) * unitScale;
                z = ScaleToHeight(EmbeddedDataReader.ReadDouble(252752) * unitScale) * numberHeight;
                centerX = EmbeddedDataReader.ReadDouble(252760) * unitScale;
                centerZ = EmbeddedDataReader.ReadDouble(252768) * unitScale * numberHeight;
                SingletonHolder122.Write(this, null, null, x, null, null, z, null, null, null, null, null,
                    NumberHeight, null, null, centerZ, centerX, null, null,
                    EmbeddedDataReader.ReadInt32(252776) != 0);
            }

            x = EmbeddedDataReader.ReadDouble(252780) * unitScale;
            z = ScaleToHeight(EmbeddedDataReader.ReadDouble(252788) * unitScale) * numberHeight;
            SingletonHolder0444.Write(this, null, null, x, null, null, z, null, null, null, null, null,
                NumberHeight, null, null, null);

            // The third and last centred segment is built the same way from the next block of
            // offsets.
            if (engravingType == EmbeddedDataReader.ReadInt32(252796))
            {
                x = EmbeddedDataReader.ReadDouble(252800) * unitScale;
                z = ScaleToHeight(EmbeddedDataReader.ReadDouble(252808) * unitScale) * numberHeight;
                centerX = EmbeddedDataReader.ReadDouble(252816) * unitScale;
                centerZ = EmbeddedDataReader.ReadDouble(252824) * unitScale * numberHeight;
                InstanceHolder1153.Write(this, null, null, x, null, null, z, null, null, null, null, null,
                    NumberHeight, null, null, centerZ, centerX, null, null,
                    EmbeddedDataReader.ReadInt32(252832) != 0);
            }
            else
            {
                x = EmbeddedDataReader.ReadDouble(252836) * unitScale;
                z = ScaleToHeight(EmbeddedDataReader.ReadDouble(252844) * unitScale) * numberHeight;
                centerX = EmbeddedDataReader.ReadDouble(252852) * unitScale;
                centerZ = EmbeddedDataReader.ReadDouble(252860) * unitScale * numberHeight;
                SingletonHolder122.Write(this, null, null, x, null, null, z, null, null, null, null, null,
                    NumberHeight, null, null, centerZ, centerX, null, null,
                    EmbeddedDataReader.ReadInt32(252868) != 0);
            }

            // The closing write passes InitialValue and no coordinates, after all segments have
            // been emitted.
            InstanceHolder466.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null,
                null, null, null);
        }
    }
}
