/*
 * Runs a code-selected adjustment over the CorrectorValue items of a Geometry, for the machine
 * reached through currentMachine. AdjustCorrectorValues compares the code string against six
 * resource strings in turn, and the first match picks a branch. That branch goes on only if a
 * predicate on the object derived from currentMachine holds. It then walks the geometry's
 * correctors, and for each one above a threshold it passes a value built from the corrector and
 * the machine object, plus a double from the resource blob, into a chain of calls. All six
 * branches share this shape and differ only in the gate, one inner call and the resource offsets
 * they read.
 */
using System.Collections.Generic;
using Holders;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;

namespace Obnotec.TISIS.MachineBackend.ToolsManagementIso
{
    public static partial class ToolsManagerIso
    {
        /// <summary>
        /// geometry supplies the correctors and code selects the branch. currentMachine is read
        /// here but never assigned, so it has to be set before this runs. Nothing is returned, and
        /// the only effects are the calls made for each qualifying corrector. If code matches none
        /// of the six strings, or the matched branch's gate is false, the method does nothing.
        /// </summary>
        private static void AdjustCorrectorValues(Geometry geometry, string code)
        {
            // The branches form an else-if chain, so a code that matches several strings still
            // runs only the first of them, and reordering the branches changes which one wins.
            // Each comparison string is read from the resources only when the branches before it
            // have failed.
            if (InstanceHolder0196.c787f7b251899d585cad378cbbc13adb0(code, ResourceStringReader.ReadString(459)))
            {
                // Gate for this branch. A false result skips the whole enumeration, rather than
                // filtering correctors one by one.
                if (SingletonHolder22.cf6634c085baac62efd032da7b280bcf7(InstanceHolder0534.cf6634c085baac62efd032da7b280bcf7(currentMachine)))
                {
                    // The enumerator is built from the geometry before the try, so if building it
                    // throws, the finally block below is not entered.
                    IEnumerator<CorrectorValue> correctors = Sentinel10.cf6634c085baac62efd032da7b280bcf7(StoreLocator.cf6634c085baac62efd032da7b280bcf7(geometry));
                    // try/finally makes the release call on the enumerator run even when a
                    // per-corrector call throws part-way through. Correctors handled before the
                    // throw keep their effects.
                    try
                    {
                        // Each pass first calls the loop condition on the enumerator and only then
                        // reads the current item, so the read must stay after the test. An empty
                        // sequence gives zero passes.
                        while (InstanceHolder0476.cf6634c085baac62efd032da7b280bcf7(correctors))
                        {
                            // The item read here feeds both the threshold test and the argument
                            // chain below.
                            CorrectorValue corrector = SingletonHolder1375.cf6634c085baac62efd032da7b280bcf7(correctors);
                            // The test is strict greater-than against a threshold from the
                            // resource blob. With threshold T, a corrector whose value is T is
                            // skipped and one whose value is T + 1 qualifies. The same value is
                            // read again below with a separate offset subtracted, and the machine
                            // object is derived from currentMachine a second time. The innermost
                            // calls are evaluated first, and a double from the blob is the outer
                            // call's last argument.
                            if (SingletonHolder0623.cf6634c085baac62efd032da7b280bcf7(corrector) > ResourceBlobReader.ReadInt32(3568))
                                InstanceHolder070.cf6634c085baac62efd032da7b280bcf7(
                                    Holder1122.cf6634c085baac62efd032da7b280bcf7(
                                        SingletonHolder0922.cf6634c085baac62efd032da7b280bcf7(
                                            InstanceHolder1333.cf6634c085baac62efd032da7b280bcf7(
                                                InstanceHolder1335.cf6634c085baac62efd032da7b280bcf7(
                                                    InstanceHolder0224.cf6634c085baac62efd032da7b280bcf7(InstanceHolder0534.cf6634c085baac62efd032da7b280bcf7(currentMachine)),
                                                    InstanceHolder9.cf6634c085baac62efd032da7b280bcf7(corrector) - ResourceBlobReader.ReadInt32(3572))),
                                            SingletonHolder0623.cf6634c085baac62efd032da7b280bcf7(corrector) - ResourceBlobReader.ReadInt32(3576))),
                                    ResourceBlobReader.ReadDouble(3580));
                        }
                    }
                    finally
                    {
                        // The null check guards the release call, which gets the enumerator after
                        // a normal loop end or after an exception.
                        if (correctors != null)
                            Holder0802.cf6634c085baac62efd032da7b280bcf7(correctors);
                    }
                }
            }
            else if (InstanceHolder0196.c787f7b251899d585cad378cbbc13adb0(code, ResourceStringReader.ReadString(462)))
            {
                // Second branch, with the same pattern as the first, but gated by
                // InstanceHolder1048 on the machine object.
                if (InstanceHolder1048.cf6634c085baac62efd032da7b280bcf7(InstanceHolder0534.cf6634c085baac62efd032da7b280bcf7(currentMachine)))
                {
                    // Each branch builds its own enumerator, and since only one branch runs per
                    // call, no enumeration state carries between branches.
                    IEnumerator<CorrectorValue> correctors = Sentinel10.cf6634c085baac62efd032da7b280bcf7(StoreLocator.cf6634c085baac62efd032da7b280bcf7(geometry));
                    try
                    {
                        while (InstanceHolder0476.cf6634c085baac62efd032da7b280bcf7(correctors))
                        {
                            CorrectorValue corrector = SingletonHolder1375.cf6634c085baac62efd032da7b280bcf7(correctors);
                            // This expression differs from the first branch only in the
                            // fourth-level call (InstanceHolder0332 instead of InstanceHolder1333)
                            // and in its blob offsets. The threshold, the two subtracted amounts
                            // and the double are all read per branch, so keep those four reads
                            // with this branch when editing.
                            if (SingletonHolder0623.cf6634c085baac62efd032da7b280bcf7(corrector) > ResourceBlobReader.ReadInt32(3588))
                                InstanceHolder070.cf6634c085baac62efd032da7b280bcf7(
                                    Holder1122.cf6634c085baac62efd032da7b280bcf7(
                                        SingletonHolder0922.cf6634c085baac62efd032da7b280bcf7(
                                            InstanceHolder0332.cf6634c085baac62efd032da7b280bcf7(
                                                InstanceHolder1335.cf6634c085baac62efd032da7b280bcf7(
                                                    InstanceHolder0224.cf6634c085baac62efd032da7b280bcf7(InstanceHolder0534.cf6634c085baac62efd032da7b280bcf7(currentMachine)),
                                                    InstanceHolder9.cf6634c085baac62efd032da7b280bcf7(corrector) - ResourceBlobReader.ReadInt32(3592))),
                                            SingletonHolder0623.cf6634c085baac62efd032da7b280bcf7(corrector) - ResourceBlobReader.ReadInt32(3596))),
                                    ResourceBlobReader.ReadDouble(3600));
                        }
                    }
                    finally
                    {
                        // Release step for this branch's enumerator, reached on normal exit or on
                        // an exception.
                        if (correctors != null)
                            Holder0802.cf6634c085baac62efd032da7b280bcf7(correctors);
                    }
                }
            }
            else if (InstanceHolder0196.c787f7b251899d585cad378cbbc13adb0(code, ResourceStringReader.ReadString(465)))
            {
                // Third branch, gated by InstanceHolder1255, with ExpiryTracker at the fourth
                // level of the argument chain.
                if (InstanceHolder1255.cf6634c085baac62efd032da7b280bcf7(InstanceHolder0534.cf6634c085baac62efd032da7b280bcf7(currentMachine)))
                {
                    IEnumerator<CorrectorValue> correctors = Sentinel10.cf6634c085baac62efd032da7b280bcf7(StoreLocator.cf6634c085baac62efd032da7b280bcf7(geometry));
                    try
                    {
                        while (InstanceHolder0476.cf6634c085baac62efd032da7b280bcf7(correctors))
                        {
                            CorrectorValue corrector = SingletonHolder1375.cf6634c085baac62efd032da7b280bcf7(correctors);
                            // Strict threshold test again, so a value equal to this branch's
                            // threshold is left alone. Both subtractions below take their own
                            // offsets rather than the first branch's.
                            if (SingletonHolder0623.cf6634c085baac62efd032da7b280bcf7(corrector) > ResourceBlobReader.ReadInt32(3608))
                                InstanceHolder070.cf6634c085baac62efd032da7b280bcf7(
                                    Holder1122.cf6634c085baac62efd032da7b280bcf7(
                                        SingletonHolder0922.cf6634c085baac62efd032da7b280bcf7(
                                            ExpiryTracker.cf6634c085baac62efd032da7b280bcf7(
                                                InstanceHolder1335.cf6634c085baac62efd032da7b280bcf7(
                                                    InstanceHolder0224.cf6634c085baac62efd032da7b280bcf7(InstanceHolder0534.cf6634c085baac62efd032da7b280bcf7(currentMachine)),
                                                    InstanceHolder9.cf6634c085baac62efd032da7b280bcf7(corrector) - ResourceBlobReader.ReadInt32(3612))),
                                            SingletonHolder0623.cf6634c085baac62efd032da7b280bcf7(corrector) - ResourceBlobReader.ReadInt32(3616))),
                                    ResourceBlobReader.ReadDouble(3620));
                        }
                    }
                    finally
                    {
                        // Same null-guarded release as the earlier branches.
                        if (correctors != null)
                            Holder0802.cf6634c085baac62efd032da7b280bcf7(correctors);
                    }
                }
            }
            else if (InstanceHolder0196.c787f7b251899d585cad378cbbc13adb0(code, ResourceStringReader.ReadString(1581)))
            {
                // Fourth branch, gated by InstanceHolder114, with SingletonHolder0564 at the
                // fourth level.
                if (InstanceHolder114.cf6634c085baac62efd032da7b280bcf7(InstanceHolder0534.cf6634c085baac62efd032da7b280bcf7(currentMachine)))
                {
                    // Built outside the try, as in the other branches, so a throw here skips the
                    // release.
                    IEnumerator<CorrectorValue> correctors = Sentinel10.cf6634c085baac62efd032da7b280bcf7(StoreLocator.cf6634c085baac62efd032da7b280bcf7(geometry));
                    try
                    {
                        while (InstanceHolder0476.cf6634c085baac62efd032da7b280bcf7(correctors))
                        {
                            CorrectorValue corrector = SingletonHolder1375.cf6634c085baac62efd032da7b280bcf7(correctors);
                            // The qualifying rule and the argument order match the other branches.
                            // Only the fourth-level call and the four blob reads differ.
                            if (SingletonHolder0623.cf6634c085baac62efd032da7b280bcf7(corrector) > ResourceBlobReader.ReadInt32(3628))
                                InstanceHolder070.cf6634c085baac62efd032da7b280bcf7(
                                    Holder1122.cf6634c085baac62efd032da7b280bcf7(
                                        SingletonHolder0922.cf6634c085baac62efd032da7b280bcf7(
                                            SingletonHolder0564.cf6634c085baac62efd032da7b280bcf7(
                                                InstanceHolder1335.cf6634c085baac62efd032da7b280bcf7(
                                                    InstanceHolder0224.cf6634c085baac62efd032da7b280bcf7(InstanceHolder0534.cf6634c085baac62efd032da7b280bcf7(currentMachine)),
                                                    InstanceHolder9.cf6634c085baac62efd032da7b280bcf7(corrector) - ResourceBlobReader.ReadInt32(3632))),
                                            SingletonHolder0623.cf6634c085baac62efd032da7b280bcf7(corrector) - ResourceBlobReader.ReadInt32(3636))),
                                    ResourceBlobReader.ReadDouble(3640));
                        }
                    }
                    finally
                    {
                        // Release for this branch's enumerator.
                        if (correctors != null)
                            Holder0802.cf6634c085baac62efd032da7b280bcf7(correctors);
                    }
                }
            }
            else if (InstanceHolder0196.c787f7b251899d585cad378cbbc13adb0(code, ResourceStringReader.ReadString(1610)))
            {
                // Fifth branch, gated by SingletonHolder1185, with SingletonHolder009 at the
                // fourth level.
                if (SingletonHolder1185.cf6634c085baac62efd032da7b280bcf7(InstanceHolder0534.cf6634c085baac62efd032da7b280bcf7(currentMachine)))
                {
                    IEnumerator<CorrectorValue> correctors = Sentinel10.cf6634c085baac62efd032da7b280bcf7(StoreLocator.cf6634c085baac62efd032da7b280bcf7(geometry));
                    try
                    {
                        while (InstanceHolder0476.cf6634c085baac62efd032da7b280bcf7(correctors))
                        {
                            CorrectorValue corrector = SingletonHolder1375.cf6634c085baac62efd032da7b280bcf7(correctors);
                            // A corrector above this branch's threshold gets one outer call. With
                            // threshold T, values up to and including T produce none.
                            if (SingletonHolder0623.cf6634c085baac62efd032da7b280bcf7(corrector) > ResourceBlobReader.ReadInt32(3648))
                                InstanceHolder070.cf6634c085baac62efd032da7b280bcf7(
                                    Holder1122.cf6634c085baac62efd032da7b280bcf7(
                                        SingletonHolder0922.cf6634c085baac62efd032da7b280bcf7(
                                            SingletonHolder009.cf6634c085baac62efd032da7b280bcf7(
                                                InstanceHolder1335.cf6634c085baac62efd032da7b280bcf7(
                                                    InstanceHolder0224.cf6634c085baac62efd032da7b280bcf7(InstanceHolder0534.cf6634c085baac62efd032da7b280bcf7(currentMachine)),
                                                    InstanceHolder9.cf6634c085baac62efd032da7b280bcf7(corrector) - ResourceBlobReader.ReadInt32(3652))),
                                            SingletonHolder0623.cf6634c085baac62efd032da7b280bcf7(corrector) - ResourceBlobReader.ReadInt32(3656))),
                                    ResourceBlobReader.ReadDouble(3660));
                        }
                    }
                    finally
                    {
                        // Release for the fifth branch's enumerator, also reached if a call inside
                        // the loop throws.
                        if (correctors != null)
                            Holder0802.cf6634c085baac62efd032da7b280bcf7(correctors);
                    }
                }
            }
            else if (InstanceHolder0196.c787f7b251899d585cad378cbbc13adb0(code, ResourceStringReader.ReadString(1623)))
            {
                // Last branch, gated by InstanceHolder37, with SingletonHolder35 at the fourth
                // level. A code that fails this comparison too falls through with no effect.
                if (InstanceHolder37.cf6634c085baac62efd032da7b280bcf7(InstanceHolder0534.cf6634c085baac62efd032da7b280bcf7(currentMachine)))
                {
                    IEnumerator<CorrectorValue> correctors = Sentinel10.cf6634c085baac62efd032da7b280bcf7(StoreLocator.cf6634c085baac62efd032da7b280bcf7(geometry));
                    try
                    {
                        while (InstanceHolder0476.cf6634c085baac62efd032da7b280bcf7(correctors))
                        {
                            CorrectorValue corrector = SingletonHolder1375.cf6634c085baac62efd032da7b280bcf7(correctors);
                            // The same two-read pattern on the corrector: once for the strict test
                            // and once with its own offset subtracted for the argument.
                            if (SingletonHolder0623.cf6634c085baac62efd032da7b280bcf7(corrector) > ResourceBlobReader.ReadInt32(3668))
                                InstanceHolder070.cf6634c085baac62efd032da7b280bcf7(
                                    Holder1122.cf6634c085baac62efd032da7b280bcf7(
                                        SingletonHolder0922.cf6634c085baac62efd032da7b280bcf7(
                                            SingletonHolder35.cf6634c085baac62efd032da7b280bcf7(
                                                InstanceHolder1335.cf6634c085baac62efd032da7b280bcf7(
                                                    InstanceHolder0224.cf6634c085baac62efd032da7b280bcf7(InstanceHolder0534.cf6634c085baac62efd032da7b280bcf7(currentMachine)),
                                                    InstanceHolder9.cf6634c085baac62efd032da7b280bcf7(corrector) - ResourceBlobReader.ReadInt32(3672))),
                                            SingletonHolder0623.cf6634c085baac62efd032da7b280bcf7(corrector) - ResourceBlobReader.ReadInt32(3676))),
                                    ResourceBlobReader.ReadDouble(3680));
                        }
                    }
                    finally
                    {
                        // Release for the last branch's enumerator. After it the method ends,
                        // since no code follows the else-if chain.
                        if (correctors != null)
                            Holder0802.cf6634c085baac62efd032da7b280bcf7(correctors);
                    }
                }
            }
        }
    }
}
