/*
 * Writes per-corrector data for a geometry into slots reached through the shared currentMachine
 * field. ApplyCorrectorOffsets chooses one of six branches by comparing mode to resource strings
 * and stops if a machine-level check fails. It then walks the geometry's CorrectorValue items, and
 * for each that passes a threshold it writes one double from the resource blob into a slot.
 * WriteToolCorrectors walks the same items without any mode or machine check and writes four
 * values per corrector, taken from the tool, the geometry and the position. Both locate each slot
 * with two indices taken from the corrector and shifted by blob integers.
 */
using System.Collections.Generic;
using Holders;
using Obnotec.DNCLib.Part.Data;
using Position = Obnotec.TISIS.Database.Position;

namespace Obnotec.TISIS.MachineBackend.ToolsManagementIso
{
    public static partial class ToolsManagerIso
    {
        /// <summary>
        /// Does nothing when mode matches none of the six resource strings, because the else-if
        /// chain has no final else. The branches differ only in the machine predicate they test and
        /// the call between InstanceHolder1335 and SingletonHolder0922. Each branch reads its
        /// threshold, index offsets and written value from its own blob positions, so changing one
        /// branch leaves the others as they are.
        /// </summary>
        private static void ApplyCorrectorOffsets(Geometry geometry, string mode)
        {
            // Declared once and assigned inside whichever branch runs, so each finally block
            // disposes only the enumerator its own branch created.
            IEnumerator<CorrectorValue> enumerator;
            // Matching is delegated to InstanceHolder0196.AreEqual, and branches are tested in
            // order, so the first matching string wins if two resource strings were ever equal.
            if (InstanceHolder0196.AreEqual(mode, ResourceStringReader.ReadString(459))) {
                // The return leaves the whole method, so a failed machine check means no corrector
                // of the geometry is touched for this mode.
                if (!SingletonHolder22.Invoke(InstanceHolder0534.Invoke(currentMachine))) {
                    return;
                }
                // The enumerator comes from StoreLocator applied to the geometry and is advanced
                // by InstanceHolder0476 and read by SingletonHolder1375 instead of a foreach,
                // which is why disposal is written out in the finally block below.
                enumerator = Sentinel10.Invoke(StoreLocator.Invoke(geometry));
                try {
                    // A geometry with no correctors ends the loop at once and leaves the machine
                    // data unchanged.
                    while (InstanceHolder0476.Invoke(enumerator)) {
                        CorrectorValue corrector = SingletonHolder1375.Invoke(enumerator);
                        // The comparison is strict, so a corrector whose SingletonHolder0623 value
                        // equals the blob threshold is skipped. The same value is reused below,
                        // reduced by another blob integer, as the second index.
                        if (SingletonHolder0623.Invoke(corrector) > ResourceBlobReader.ReadInt32(3688)) {
                            // The slot is reached in a chain that starts at currentMachine and
                            // passes through InstanceHolder0534 and InstanceHolder0224.
                            // InstanceHolder1335 then selects by InstanceHolder9 of the corrector
                            // minus one blob integer, and SingletonHolder0922 selects by
                            // SingletonHolder0623 minus another. For example, a corrector whose
                            // InstanceHolder9 value is 5 is looked up at 5 minus the integer at
                            // 3692. The double at 3700 is then passed with the result to
                            // InstanceHolder070.
                            InstanceHolder070.Invoke(
                                InstanceHolder0523.Invoke(
                                    SingletonHolder0922.Invoke(
                                        InstanceHolder1333.Invoke(
                                            InstanceHolder1335.Invoke(
                                                InstanceHolder0224.Invoke(InstanceHolder0534.Invoke(currentMachine)),
                                                InstanceHolder9.Invoke(corrector) - ResourceBlobReader.ReadInt32(3692))),
                                        SingletonHolder0623.Invoke(corrector) - ResourceBlobReader.ReadInt32(3696))),
                                ResourceBlobReader.ReadDouble(3700));
                        }
                    }
                }
                finally {
                    // The null check keeps the finally block from calling Holder0802 on a missing
                    // enumerator when StoreLocator or Sentinel10 yielded none.
                    if (enumerator != null) {
                        Holder0802.Invoke(enumerator);
                    }
                }
            }
            else if (InstanceHolder0196.AreEqual(mode, ResourceStringReader.ReadString(462))) {
                if (!InstanceHolder1048.Invoke(InstanceHolder0534.Invoke(currentMachine))) {
                    return;
                }
                enumerator = Sentinel10.Invoke(StoreLocator.Invoke(geometry));
                try {
                    while (InstanceHolder0476.Invoke(enumerator)) {
                        CorrectorValue corrector = SingletonHolder1375.Invoke(enumerator);
                        // The threshold is read from 3708, not 3688, so this mode can filter
                        // correctors differently from the first.
                        if (SingletonHolder0623.Invoke(corrector) > ResourceBlobReader.ReadInt32(3708)) {
                            InstanceHolder070.Invoke(
                                InstanceHolder0523.Invoke(
                                    SingletonHolder0922.Invoke(
                                        InstanceHolder0332.Invoke(
                                            InstanceHolder1335.Invoke(
                                                InstanceHolder0224.Invoke(InstanceHolder0534.Invoke(currentMachine)),
                                                InstanceHolder9.Invoke(corrector) - ResourceBlobReader.ReadInt32(3712))),
                                        SingletonHolder0623.Invoke(corrector) - ResourceBlobReader.ReadInt32(3716))),
                                ResourceBlobReader.ReadDouble(3720));
                        }
                    }
                }
                finally {
                    if (enumerator != null) {
                        Holder0802.Invoke(enumerator);
                    }
                }
            }
            else if (InstanceHolder0196.AreEqual(mode, ResourceStringReader.ReadString(465))) {
                if (!InstanceHolder1255.Invoke(InstanceHolder0534.Invoke(currentMachine))) {
                    return;
                }
                enumerator = Sentinel10.Invoke(StoreLocator.Invoke(geometry));
                try {
                    while (InstanceHolder0476.Invoke(enumerator)) {
                        CorrectorValue corrector = SingletonHolder1375.Invoke(enumerator);
                        if (SingletonHolder0623.Invoke(corrector) > ResourceBlobReader.ReadInt32(3728)) {
                            InstanceHolder070.Invoke(
                                InstanceHolder0523.Invoke(
                                    SingletonHolder0922.Invoke(
                                        ExpiryTracker.Invoke(
                                            InstanceHolder1335.Invoke(
                                                InstanceHolder0224.Invoke(InstanceHolder0534.Invoke(currentMachine)),
                                                InstanceHolder9.Invoke(corrector) - ResourceBlobReader.ReadInt32(3732))),
                                        SingletonHolder0623.Invoke(corrector) - ResourceBlobReader.ReadInt32(3736))),
                                ResourceBlobReader.ReadDouble(3740));
                        }
                    }
                }
                finally {
                    if (enumerator != null) {
                        Holder0802.Invoke(enumerator);
                    }
                }
            }
            else if (InstanceHolder0196.AreEqual(mode, ResourceStringReader.ReadString(468))) {
                if (!InstanceHolder114.Invoke(InstanceHolder0534.Invoke(currentMachine))) {
                    return;
                }
                enumerator = Sentinel10.Invoke(StoreLocator.Invoke(geometry));
                try {
                    while (InstanceHolder0476.Invoke(enumerator)) {
                        CorrectorValue corrector = SingletonHolder1375.Invoke(enumerator);
                        if (SingletonHolder0623.Invoke(corrector) > ResourceBlobReader.ReadInt32(3748)) {
                            InstanceHolder070.Invoke(
                                InstanceHolder0523.Invoke(
                                    SingletonHolder0922.Invoke(
                                        SingletonHolder0564.Invoke(
                                            InstanceHolder1335.Invoke(
                                                InstanceHolder0224.Invoke(InstanceHolder0534.Invoke(currentMachine)),
                                                InstanceHolder9.Invoke(corrector) - ResourceBlobReader.ReadInt32(3752))),
                                        SingletonHolder0623.Invoke(corrector) - ResourceBlobReader.ReadInt32(3756))),
                                ResourceBlobReader.ReadDouble(3760));
                        }
                    }
                }
                finally {
                    if (enumerator != null) {
                        Holder0802.Invoke(enumerator);
                    }
                }
            }
            else if (InstanceHolder0196.AreEqual(mode, ResourceStringReader.ReadString(471))) {
                if (!SingletonHolder1185.Invoke(InstanceHolder0534.Invoke(currentMachine))) {
                    return;
                }
                enumerator = Sentinel10.Invoke(StoreLocator.Invoke(geometry));
                try {
                    while (InstanceHolder0476.Invoke(enumerator)) {
                        CorrectorValue corrector = SingletonHolder1375.Invoke(enumerator);
                        if (SingletonHolder0623.Invoke(corrector) > ResourceBlobReader.ReadInt32(3768)) {
                            InstanceHolder070.Invoke(
                                InstanceHolder0523.Invoke(
                                    SingletonHolder0922.Invoke(
                                        SingletonHolder009.Invoke(
                                            InstanceHolder1335.Invoke(
                                                InstanceHolder0224.Invoke(InstanceHolder0534.Invoke(currentMachine)),
                                                InstanceHolder9.Invoke(corrector) - ResourceBlobReader.ReadInt32(3772))),
                                        SingletonHolder0623.Invoke(corrector) - ResourceBlobReader.ReadInt32(3776))),
                                ResourceBlobReader.ReadDouble(3780));
                        }
                    }
                }
                finally {
                    if (enumerator != null) {
                        Holder0802.Invoke(enumerator);
                    }
                }
            }
            else if (InstanceHolder0196.AreEqual(mode, ResourceStringReader.ReadString(474))) {
                if (!InstanceHolder37.Invoke(InstanceHolder0534.Invoke(currentMachine))) {
                    return;
                }
                enumerator = Sentinel10.Invoke(StoreLocator.Invoke(geometry));
                try {
                    while (InstanceHolder0476.Invoke(enumerator)) {
                        CorrectorValue corrector = SingletonHolder1375.Invoke(enumerator);
                        if (SingletonHolder0623.Invoke(corrector) > ResourceBlobReader.ReadInt32(3788)) {
                            InstanceHolder070.Invoke(
                                InstanceHolder0523.Invoke(
                                    SingletonHolder0922.Invoke(
                                        SingletonHolder35.Invoke(
                                            InstanceHolder1335.Invoke(
                                                InstanceHolder0224.Invoke(InstanceHolder0534.Invoke(currentMachine)),
                                                InstanceHolder9.Invoke(corrector) - ResourceBlobReader.ReadInt32(3792))),
                                        SingletonHolder0623.Invoke(corrector) - ResourceBlobReader.ReadInt32(3796))),
                                ResourceBlobReader.ReadDouble(3800));
                        }
                    }
                }
                finally {
                    if (enumerator != null) {
                        Holder0802.Invoke(enumerator);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike ApplyCorrectorOffsets, this has no mode string or machine predicate. Each
        /// qualifying corrector gets four writes in a fixed order. Each write rebuilds its slot
        /// chain through SingletonHolder0353 and SingletonHolder0124 with its own pair of blob
        /// offsets, and differs only in the outer call that receives the value.
        /// </summary>
        private static void WriteToolCorrectors(Tool tool, Geometry geometry, Position position)
        {
            // The enumerator is created before the try, so if StoreLocator or Sentinel10 throws,
            // no finally runs and nothing is written.
            IEnumerator<CorrectorValue> enumerator = Sentinel10.Invoke(StoreLocator.Invoke(geometry));
            try {
                while (InstanceHolder0476.Invoke(enumerator)) {
                    CorrectorValue corrector = SingletonHolder1375.Invoke(enumerator);
                    // The threshold from 3808 is separate from every threshold used by
                    // ApplyCorrectorOffsets.
                    if (SingletonHolder0623.Invoke(corrector) > ResourceBlobReader.ReadInt32(3808)) {
                        // The value written through AuditTrail combines the tool's
                        // InstanceHolder1084 value, scaled by the blob integer at 3820, with the
                        // geometry's InstanceHolder1142 value. With a multiplier m, a tool value
                        // of 4 and a geometry value of 2, it writes 4m + 2.
                        InstanceHolder070.Invoke(
                            AuditTrail.Invoke(
                                SingletonHolder0124.Invoke(
                                    SingletonHolder0353.Invoke(
                                        InstanceHolder1335.Invoke(
                                            InstanceHolder0224.Invoke(InstanceHolder0534.Invoke(currentMachine)),
                                            InstanceHolder9.Invoke(corrector) - ResourceBlobReader.ReadInt32(3812))),
                                    SingletonHolder0623.Invoke(corrector) - ResourceBlobReader.ReadInt32(3816))),
                            InstanceHolder1084.Invoke(tool) * ResourceBlobReader.ReadInt32(3820) + InstanceHolder1142.Invoke(geometry));
                        // The second write passes the tool's SingletonHolder1222 value through
                        // InstanceHolder0754, using indices shifted by the integers at 3824 and
                        // 3828.
                        InstanceHolder070.Invoke(
                            InstanceHolder0754.Invoke(
                                SingletonHolder0124.Invoke(
                                    SingletonHolder0353.Invoke(
                                        InstanceHolder1335.Invoke(
                                            InstanceHolder0224.Invoke(InstanceHolder0534.Invoke(currentMachine)),
                                            InstanceHolder9.Invoke(corrector) - ResourceBlobReader.ReadInt32(3824))),
                                    SingletonHolder0623.Invoke(corrector) - ResourceBlobReader.ReadInt32(3828))),
                            SingletonHolder1222.Invoke(tool));
                        // The third write mirrors the first but takes the position's
                        // InstanceHolder1336 value times the integer at 3840, plus the tool's
                        // InstanceHolder0106 value, so the position argument is used only here.
                        InstanceHolder070.Invoke(
                            InstanceHolder0366.Invoke(
                                SingletonHolder0124.Invoke(
                                    SingletonHolder0353.Invoke(
                                        InstanceHolder1335.Invoke(
                                            InstanceHolder0224.Invoke(InstanceHolder0534.Invoke(currentMachine)),
                                            InstanceHolder9.Invoke(corrector) - ResourceBlobReader.ReadInt32(3832))),
                                    SingletonHolder0623.Invoke(corrector) - ResourceBlobReader.ReadInt32(3836))),
                            InstanceHolder1336.Invoke(position) * ResourceBlobReader.ReadInt32(3840) + InstanceHolder0106.Invoke(tool));
                        // The fourth write casts Holder1162 of the tool to int before passing it
                        // through SingletonHolder024, with its indices shifted by the integers at
                        // 3844 and 3848.
                        InstanceHolder070.Invoke(
                            SingletonHolder024.Invoke(
                                SingletonHolder0124.Invoke(
                                    SingletonHolder0353.Invoke(
                                        InstanceHolder1335.Invoke(
                                            InstanceHolder0224.Invoke(InstanceHolder0534.Invoke(currentMachine)),
                                            InstanceHolder9.Invoke(corrector) - ResourceBlobReader.ReadInt32(3844))),
                                    SingletonHolder0623.Invoke(corrector) - ResourceBlobReader.ReadInt32(3848))),
                            (int)Holder1162.Invoke(tool));
                    }
                }
            }
            finally {
                // Disposal runs even if one of the four writes throws partway through a corrector,
                // leaving earlier writes in place.
                if (enumerator != null) {
                    Holder0802.Invoke(enumerator);
                }
            }
        }
    }
}
