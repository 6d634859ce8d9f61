/*
 * Emits two fixed sequences of Write calls on helper types, each feeding nullable doubles into set
 * argument positions and leaving the other positions null. Each sequence reads constants from
 * EmbeddedDataReader and scales them by unitScale, and some also by numberHeight. EmitNumberLayout
 * and EmitEngravingPass share the same outline: an opening InstanceHolder466.Write, a
 * SingletonHolder0444.Write built from engravingDepth and totalNumberWidth, further writes, and a
 * closing InstanceHolder466.Write that passes only InitialValue. EmitEngravingPass also picks
 * between two 19-argument writers depending on engravingType.
 */
using System;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;


namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using Singletons;

    public partial class G973_NumericalEngraving : Macros.MacroFunctionBase
    {
        /// <summary>
        /// Reuses two or three local nullable doubles for every call, so each Write receives
        /// whatever Sentinel114.Assign last left in them.
        /// </summary>
        private void EmitNumberLayout()
        {
            double? dDistanceY = null;
            // Data offsets run in a chain: 8 apart after each ReadDouble and 4 after each
            // ReadInt32, continuing into EmitEngravingPass. Adding or removing a read shifts every
            // offset after it.
            Sentinel114.Assign(ref dDistanceY, EmbeddedDataReader.ReadDouble(244136) * unitScale);

            double? dDistanceNeg = null;
            // Offsets are scaled by unitScale and also by numberHeight. If unitScale is 2,
            // numberHeight is 5 and the stored value is 0.5, the result is 0.5 × 2 × 5 = 5.
            Sentinel114.Assign(ref dDistanceNeg, EmbeddedDataReader.ReadDouble(244144) * unitScale * numberHeight);

            // The numberHeight-scaled value goes in the second position after this and the
            // unitScale-only value goes in the third. Every later write keeps this order, even
            // where the variable names are swapped.
            InstanceHolder466.Write(this, null, dDistanceNeg, dDistanceY, null, null, null, null, null, null, null, null, null, null, null);

            // Depth is negated and scaled. With engravingDepth 0.3 and numberScale 2, the value is
            // −0.6, placed in the seventh position below.
            Sentinel114.Assign(ref dDistanceNeg, -engravingDepth * numberScale);
            Sentinel114.Assign(ref dDistanceY, totalNumberWidth);
            // Only the seventh position (depth) and the twelfth (totalNumberWidth) are set. The
            // two scaled offsets from the previous write are not passed again.
            SingletonHolder0444.Write(this,
                            null,
                            null,
                            null,
                            null,
                            null,
                            null,
                            dDistanceNeg,
                            null,
                            null,
                            null,
                            null,
                            dDistanceY,
                            null,
                            null,
                            null);

            Sentinel114.Assign(ref dDistanceY, EmbeddedDataReader.ReadDouble(244152) * unitScale);
            Sentinel114.Assign(ref dDistanceNeg, EmbeddedDataReader.ReadDouble(244160) * unitScale * numberHeight);
            double? dValue = null;
            // The NumberHeight property is a separate member from the numberHeight field used in
            // the scaling above. It fills the twelfth position here and in the next write.
            Sentinel114.Assign(ref dValue, NumberHeight);
            SingletonHolder0444.Write(this,
                                null,
                                dDistanceNeg,
                                dDistanceY,
                                null,
                                null,
                                null,
                                null,
                                null,
                                null,
                                null,
                                null,
                                dValue,
                                null,
                                null,
                                null);

            // The names have traded roles here: dValue carries the unitScale-only value into the
            // third position, and dDistanceY carries NumberHeight into the twelfth.
            Sentinel114.Assign(ref dValue, EmbeddedDataReader.ReadDouble(244168) * unitScale);
            Sentinel114.Assign(ref dDistanceNeg, EmbeddedDataReader.ReadDouble(244176) * unitScale * numberHeight);
            Sentinel114.Assign(ref dDistanceY, NumberHeight);
            SingletonHolder0444.Write(this,
                                null,
                                dDistanceNeg,
                                dValue,
                                null,
                                null,
                                null,
                                null,
                                null,
                                null,
                                null,
                                null,
                                dDistanceY,
                                null,
                                null,
                                null);

            // The closing write passes only InitialValue in the first position and leaves every
            // offset null. EmitEngravingPass ends the same way.
            InstanceHolder466.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// Follows the same opening and closing as EmitNumberLayout, with its own data offsets. The
        /// middle step depends on engravingType.
        /// </summary>
        private void EmitEngravingPass()
        {
            double? dDistanceY = null;
            Sentinel114.Assign(ref dDistanceY, EmbeddedDataReader.ReadDouble(244184) * unitScale);

            double? dDistanceNeg = null;
            Sentinel114.Assign(ref dDistanceNeg, EmbeddedDataReader.ReadDouble(244192) * unitScale * numberHeight);
            InstanceHolder466.Write(this, null, dDistanceNeg, dDistanceY, null, null, null, null, null, null, null, null, null, null, null);

            // Overwrites both locals right after the opening write, so the depth and
            // totalNumberWidth write never sees the offsets.
            Sentinel114.Assign(ref dDistanceNeg, -engravingDepth * numberScale);
            Sentinel114.Assign(ref dDistanceY, totalNumberWidth);
            SingletonHolder0444.Write(this,
                                null,
                                null,
                                null,
                                null,
                                null,
                                null,
                                dDistanceNeg,
                                null,
                                null,
                                null,
                                null,
                                dDistanceY,
                                null,
                                null,
                                null);

            // These locals are assigned in both branches before use, so no value carries over from
            // earlier writes into the branch.
            double? dValue = null;
            double? dArcValue1 = null;
            double? dArcValue2 = null;
            // engravingType is compared with a stored Int32. A match calls SingletonHolder122 and
            // any other value calls InstanceHolder1153. Both take 19 arguments, ending in a flag
            // that is true when its stored Int32 is non-zero.
            if (engravingType == EmbeddedDataReader.ReadInt32(244200))
            {
                Sentinel114.Assign(ref dDistanceY, EmbeddedDataReader.ReadDouble(244204) * unitScale);
                Sentinel114.Assign(ref dDistanceNeg, EmbeddedDataReader.ReadDouble(244212) * unitScale * numberHeight);
                Sentinel114.Assign(ref dValue, EmbeddedDataReader.ReadDouble(244220) * unitScale);
                Sentinel114.Assign(ref dArcValue1, EmbeddedDataReader.ReadDouble(244228) * unitScale * numberHeight);
                Sentinel114.Assign(ref dArcValue2, NumberHeight);
                // The positions are filled as follows: 2 gets the height-scaled value, 3 the
                // unit-scaled value, 12 NumberHeight, 15 a second height-scaled value and 16 a
                // second unit-scaled value.
                SingletonHolder122.Write(this,
                                   null,
                                   dDistanceNeg,
                                   dDistanceY,
                                   null,
                                   null,
                                   null,
                                   null,
                                   null,
                                   null,
                                   null,
                                   null,
                                   dArcValue2,
                                   null,
                                   null,
                                   dArcValue1,
                                   dValue,
                                   null,
                                   null,
                                   EmbeddedDataReader.ReadInt32(244236) != 0);
            }
            else
            {
                // This branch fills the same positions as the other one but with the variables
                // reversed: dArcValue1 goes to the second position and dDistanceNeg to the
                // fifteenth. The names do not follow the positions.
                Sentinel114.Assign(ref dArcValue2, EmbeddedDataReader.ReadDouble(244240) * unitScale);
                Sentinel114.Assign(ref dArcValue1, EmbeddedDataReader.ReadDouble(244248) * unitScale * numberHeight);
                Sentinel114.Assign(ref dValue, EmbeddedDataReader.ReadDouble(244256) * unitScale);
                Sentinel114.Assign(ref dDistanceNeg, EmbeddedDataReader.ReadDouble(244264) * unitScale * numberHeight);
                Sentinel114.Assign(ref dDistanceY, NumberHeight);
                InstanceHolder1153.Write(this,
                                   null,
                                   dArcValue1,
                                   dArcValue2,
                                   null,
                                   null,
                                   null,
                                   null,
                                   null,
                                   null,
                                   null,
                                   null,
                                   dDistanceY,
                                   null,
                                   null,
                                   dDistanceNeg,
                                   dValue,
                                   null,
                                   null,
                                   EmbeddedDataReader.ReadInt32(244272) != 0);
            }

            // After the branch, two SingletonHolder0444 writes follow that match the last two
            // writes of EmitNumberLayout but read their own offsets.
            Sentinel114.Assign(ref dDistanceY, EmbeddedDataReader.ReadDouble(244276) * unitScale);
            Sentinel114.Assign(ref dDistanceNeg, EmbeddedDataReader.ReadDouble(244284) * unitScale * numberHeight);
            Sentinel114.Assign(ref dValue, NumberHeight);
            SingletonHolder0444.Write(this, null, dDistanceNeg, dDistanceY, null, null, null, null, null, null, null, null, dValue, null, null, null);

            Sentinel114.Assign(ref dValue, EmbeddedDataReader.ReadDouble(244292) * unitScale);
            Sentinel114.Assign(ref dDistanceNeg, EmbeddedDataReader.ReadDouble(244300) * unitScale * numberHeight);
            Sentinel114.Assign(ref dDistanceY, NumberHeight);
            SingletonHolder0444.Write(this, null, dDistanceNeg, dValue, null, null, null, null, null, null, null, null, dDistanceY, null, null, null);

            // Closes the pass the same way EmitNumberLayout does, passing only InitialValue.
            InstanceHolder466.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
