/*
 * Issues a fixed run of Write calls on four writer types, each taking this instance plus a long
 * list of nullable values. Every number comes from EmbeddedDataReader at consecutive offsets,
 * eight apart after a double and four after an integer, and is scaled by unitScale; targets are
 * also scaled by DepthFactor and numberHeight2. Three checks of engravingType against stored
 * integers choose which variant of each part is issued. The four slot locals are reused from call
 * to call, so each call depends on the Assign lines just before it.
 */
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// The calls run in source order with no loops or early exits, so which calls run depends
        /// only on the three engravingType comparisons.
        /// </summary>
        private void EmitEngravingSequence4()
        {
            // The slots are scratch values shared by all the calls. The long calls pass them in
            // rotating name order, but each argument position always gets the same kind of value:
            // first a unitScale value, then feedForPenetration, then a value also times
            // numberHeight2, then another unitScale value.
            double? slotA = null;
            double? slotB = null;
            double? slotC = null;
            double? slotD = null;

            // Worked example: a stored 0.5 with DepthFactor 2, unitScale 1 and numberHeight2 5
            // gives a target of 5.
            double? target = EmbeddedDataReader.ReadDouble(151188) * DepthFactor * unitScale * numberHeight2;
            Sentinel114.Assign(ref slotA, EmbeddedDataReader.ReadDouble(151196) * unitScale);
            // Only target and slotA are passed here; every other argument of this call is null.
            InstanceHolder466.Write(this, target, null, null, null, null, slotA, null, null, null, null, null, null, null, null);

            // Here target is not passed, and slotA is reused for the negated Depth. A Depth of 3
            // is passed as -3, together with BaseHeight.
            Sentinel114.Assign(ref slotA, -Depth);
            Sentinel114.Assign(ref slotB, BaseHeight);
            SingletonHolder0444.Write(this, null, null, null, null, null, null, null, null, slotA, null, null, slotB, null, null, null);

            // On a match this branch issues two InstanceHolder1153 calls and then one
            // SingletonHolder122 call. Otherwise it issues two SingletonHolder122 calls and then
            // one InstanceHolder1153 call. Each branch reads its own block of offsets.
            if (engravingType == EmbeddedDataReader.ReadInt32(151204))
            {
                target = EmbeddedDataReader.ReadDouble(151208) * DepthFactor * unitScale * numberHeight2;
                Sentinel114.Assign(ref slotB, EmbeddedDataReader.ReadDouble(151216) * unitScale);
                Sentinel114.Assign(ref slotA, EmbeddedDataReader.ReadDouble(151224) * unitScale * numberHeight2);
                Sentinel114.Assign(ref slotC, EmbeddedDataReader.ReadDouble(151232) * unitScale);
                Sentinel114.Assign(ref slotD, feedForPenetration);
                // The last argument is a flag taken from a stored integer: zero gives false, and
                // any other value gives true.
                InstanceHolder1153.Write(this, target, null, null, null, null, slotB, null, null, null, null, null, slotD, null, slotA, slotC, null, null, null, EmbeddedDataReader.ReadInt32(151240) != 0);

                target = EmbeddedDataReader.ReadDouble(151244) * DepthFactor * unitScale * numberHeight2;
                Sentinel114.Assign(ref slotD, EmbeddedDataReader.ReadDouble(151252) * unitScale);
                Sentinel114.Assign(ref slotC, EmbeddedDataReader.ReadDouble(151260) * unitScale * numberHeight2);
                Sentinel114.Assign(ref slotA, EmbeddedDataReader.ReadDouble(151268) * unitScale);
                Sentinel114.Assign(ref slotB, feedForPenetration);
                // slotD now holds the unitScale value and slotB holds the feed, the reverse of the
                // call above. The argument positions, not the variable names, decide which meaning
                // a value has.
                InstanceHolder1153.Write(this, target, null, null, null, null, slotD, null, null, null, null, null, slotB, null, slotC, slotA, null, null, null, EmbeddedDataReader.ReadInt32(151276) != 0);

                target = EmbeddedDataReader.ReadDouble(151280) * DepthFactor * unitScale * numberHeight2;
                Sentinel114.Assign(ref slotB, EmbeddedDataReader.ReadDouble(151288) * unitScale);
                Sentinel114.Assign(ref slotA, EmbeddedDataReader.ReadDouble(151296) * unitScale * numberHeight2);
                Sentinel114.Assign(ref slotC, EmbeddedDataReader.ReadDouble(151304) * unitScale);
                Sentinel114.Assign(ref slotD, feedForPenetration);
                // This call uses the same argument layout as the two InstanceHolder1153 calls, so
                // both writers take values in the same positions.
                SingletonHolder122.Write(this, target, null, null, null, null, slotB, null, null, null, null, null, slotD, null, slotA, slotC, null, null, null, EmbeddedDataReader.ReadInt32(151312) != 0);
            }
            else
            {
                target = EmbeddedDataReader.ReadDouble(151316) * DepthFactor * unitScale * numberHeight2;
                Sentinel114.Assign(ref slotD, EmbeddedDataReader.ReadDouble(151324) * unitScale);
                Sentinel114.Assign(ref slotC, EmbeddedDataReader.ReadDouble(151332) * unitScale * numberHeight2);
                Sentinel114.Assign(ref slotA, EmbeddedDataReader.ReadDouble(151340) * unitScale);
                Sentinel114.Assign(ref slotB, feedForPenetration);
                SingletonHolder122.Write(this, target, null, null, null, null, slotD, null, null, null, null, null, slotB, null, slotC, slotA, null, null, null, EmbeddedDataReader.ReadInt32(151348) != 0);

                target = EmbeddedDataReader.ReadDouble(151352) * DepthFactor * unitScale * numberHeight2;
                Sentinel114.Assign(ref slotB, EmbeddedDataReader.ReadDouble(151360) * unitScale);
                Sentinel114.Assign(ref slotA, EmbeddedDataReader.ReadDouble(151368) * unitScale * numberHeight2);
                Sentinel114.Assign(ref slotC, EmbeddedDataReader.ReadDouble(151376) * unitScale);
                Sentinel114.Assign(ref slotD, feedForPenetration);
                SingletonHolder122.Write(this, target, null, null, null, null, slotB, null, null, null, null, null, slotD, null, slotA, slotC, null, null, null, EmbeddedDataReader.ReadInt32(151384) != 0);

                target = EmbeddedDataReader.ReadDouble(151388) * DepthFactor * unitScale * numberHeight2;
                Sentinel114.Assign(ref slotD, EmbeddedDataReader.ReadDouble(151396) * unitScale);
                Sentinel114.Assign(ref slotC, EmbeddedDataReader.ReadDouble(151404) * unitScale * numberHeight2);
                Sentinel114.Assign(ref slotA, EmbeddedDataReader.ReadDouble(151412) * unitScale);
                Sentinel114.Assign(ref slotB, feedForPenetration);
                InstanceHolder1153.Write(this, target, null, null, null, null, slotD, null, null, null, null, null, slotB, null, slotC, slotA, null, null, null, EmbeddedDataReader.ReadInt32(151420) != 0);
            }

            // This call sits between the branched parts and passes target, a unitScale value and
            // feedForPenetration. slotC is cleared but not passed.
            target = EmbeddedDataReader.ReadDouble(151424) * DepthFactor * unitScale * numberHeight2;
            Sentinel114.Assign(ref slotB, EmbeddedDataReader.ReadDouble(151432) * unitScale);
            Sentinel114.Assign(ref slotA, feedForPenetration);
            slotC = null;
            SingletonHolder0444.Write(this, target, null, null, null, null, slotB, null, null, null, null, null, slotA, null, null, null);

            // This shorter branch issues a single call: SingletonHolder122 on a match and
            // InstanceHolder1153 otherwise, with the same four-slot layout as above.
            if (engravingType == EmbeddedDataReader.ReadInt32(151440))
            {
                target = EmbeddedDataReader.ReadDouble(151444) * DepthFactor * unitScale * numberHeight2;
                Sentinel114.Assign(ref slotA, EmbeddedDataReader.ReadDouble(151452) * unitScale);
                Sentinel114.Assign(ref slotB, EmbeddedDataReader.ReadDouble(151460) * unitScale * numberHeight2);
                Sentinel114.Assign(ref slotC, EmbeddedDataReader.ReadDouble(151468) * unitScale);
                Sentinel114.Assign(ref slotD, feedForPenetration);
                SingletonHolder122.Write(this, target, null, null, null, null, slotA, null, null, null, null, null, slotD, null, slotB, slotC, null, null, null, EmbeddedDataReader.ReadInt32(151476) != 0);
            }
            else
            {
                target = EmbeddedDataReader.ReadDouble(151480) * DepthFactor * unitScale * numberHeight2;
                Sentinel114.Assign(ref slotD, EmbeddedDataReader.ReadDouble(151488) * unitScale);
                Sentinel114.Assign(ref slotC, EmbeddedDataReader.ReadDouble(151496) * unitScale * numberHeight2);
                Sentinel114.Assign(ref slotB, EmbeddedDataReader.ReadDouble(151504) * unitScale);
                Sentinel114.Assign(ref slotA, feedForPenetration);
                // In this branch slotA carries the feed and slotB the final unitScale value, the
                // reverse of the matching branch.
                InstanceHolder1153.Write(this, target, null, null, null, null, slotD, null, null, null, null, null, slotA, null, slotC, slotB, null, null, null, EmbeddedDataReader.ReadInt32(151512) != 0);
            }

            // This call has the same shape as the one after the first branch but reads its own
            // offsets, with slotA and slotB swapping roles.
            target = EmbeddedDataReader.ReadDouble(151516) * DepthFactor * unitScale * numberHeight2;
            Sentinel114.Assign(ref slotA, EmbeddedDataReader.ReadDouble(151524) * unitScale);
            Sentinel114.Assign(ref slotB, feedForPenetration);
            slotC = null;
            SingletonHolder0444.Write(this, target, null, null, null, null, slotA, null, null, null, null, null, slotB, null, null, null);

            // This is the third test of engravingType against a stored integer. It reads a
            // different offset from the two earlier tests, so each test is decided on its own.
            if (engravingType == EmbeddedDataReader.ReadInt32(151532))
            {
                target = EmbeddedDataReader.ReadDouble(151536) * DepthFactor * unitScale * numberHeight2;
                Sentinel114.Assign(ref slotB, EmbeddedDataReader.ReadDouble(151544) * unitScale);
                Sentinel114.Assign(ref slotA, EmbeddedDataReader.ReadDouble(151552) * unitScale * numberHeight2);
                Sentinel114.Assign(ref slotC, EmbeddedDataReader.ReadDouble(151560) * unitScale);
                Sentinel114.Assign(ref slotD, feedForPenetration);
                SingletonHolder122.Write(this, target, null, null, null, null, slotB, null, null, null, null, null, slotD, null, slotA, slotC, null, null, null, EmbeddedDataReader.ReadInt32(151568) != 0);
            }
            else
            {
                target = EmbeddedDataReader.ReadDouble(151572) * DepthFactor * unitScale * numberHeight2;
                Sentinel114.Assign(ref slotD, EmbeddedDataReader.ReadDouble(151580) * unitScale);
                Sentinel114.Assign(ref slotC, EmbeddedDataReader.ReadDouble(151588) * unitScale * numberHeight2);
                Sentinel114.Assign(ref slotA, EmbeddedDataReader.ReadDouble(151596) * unitScale);
                Sentinel114.Assign(ref slotB, feedForPenetration);
                InstanceHolder1153.Write(this, target, null, null, null, null, slotD, null, null, null, null, null, slotB, null, slotC, slotA, null, null, null, EmbeddedDataReader.ReadInt32(151604) != 0);
            }

            // The closing call passes PenetrationFeed, not feedForPenetration, as the third
            // argument, and every other argument apart from this is null.
            Sentinel114.Assign(ref slotB, PenetrationFeed);
            InstanceHolder466.Write(this, null, null, slotB, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
