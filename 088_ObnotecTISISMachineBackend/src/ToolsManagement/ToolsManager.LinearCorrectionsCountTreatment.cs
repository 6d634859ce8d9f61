/*
 * For every geometry of every tool in ToolsData.Tools, walks a range of linear corrections, counts
 * a part against each active one, adds a phase step to the geometry's Direction entry when enough
 * parts have passed, and clamps the result to the machine's correction limits. The limits come
 * from currentMachine.Parameters and are divided by the table factors of the geometry's offsets.
 * After counting, each correction's Phase is recomputed from its counters unless its limit flag is
 * set. The returned flag comes from whichever branch last assigned it.
 */
using Holders;
using Obnotec.TISIS.MachineBackend.Data;
using Obnotec.TISIS.MachineBackend.Data.Enum;
namespace Obnotec.TISIS.MachineBackend.ToolsManagement
{
    public static partial class ToolsManager
    {
        #region offset stuff


        /// <summary>
        /// Counts a part against the linear corrections of every tool geometry, applies the correction steps that are due
        /// and updates the phase of each linear correction.
        /// </summary>
        /// <returns>True if some data has changed.</returns>
        public static bool LinearCorrectionsCountTreatment(bool _PartWithMaterialCount)
        {
            // returnValue is seeded from ResourceBlobReader, and later branches overwrite it
            // rather than combine with it, so the result reflects only the last assignment that
            // ran.
            bool returnValue = ResourceBlobReader.ReadInt32(1212) != 0;

            #region foreach tool foreach geometry
            foreach (Tool tl in ToolsData.Tools.Values)
            {
                foreach (Geometry geo in tl.Geometries)
                {
                    // The start, end and stride of i are read from ResourceBlobReader, and the end
                    // and stride are read again on every loop check; i indexes
                    // geo.LinearCorrections, geo.Direction and resourceStrings alike.
                    for (int i = ResourceBlobReader.ReadInt32(1216); i < ResourceBlobReader.ReadInt32(1460); i += ResourceBlobReader.ReadInt32(1456))
                    {
                        LinearCorrection correction = geo.LinearCorrections[i];

                        // A Mode of zero skips the correction entirely: no counting, no limit
                        // check and no phase update.
                        if (correction.Mode == 0)
                        {
                            continue;
                        }

                        #region scaling the limits by the corrector factors
                        // The machine-wide limits are recomputed on every call, so a change to the
                        // parameters affects the next clamp and limit check.
                        double fractionMinValue = currentMachine.Parameters.MinimumCorrection;
                        double fractionMaxValue = currentMachine.Parameters.MaximumCorrection;

                        // Every offset whose table factor differs from a read comparison value
                        // divides both limits, so factors compound; for example, a limit of 0.2
                        // with factors 2 and 4 becomes 0.2 / 2 / 4 = 0.025.
                        foreach (Offset off in geo.Offsets)
                        {
                            // The difference between i and a read value selects the X, Y or Z
                            // column of the correction table; any other difference leaves the
                            // limits unscaled.
                            switch (i - ResourceBlobReader.ReadInt32(1220))
                            {
                                case 0:
                                    // Group and Number are shifted by read values to index
                                    // CorrectionTables and the axis array, so an offset outside
                                    // the table's range throws here.
                                    if (currentMachine.Parameters.CorrectionTables[off.Group - ResourceBlobReader.ReadInt32(1224)].X[off.Number - ResourceBlobReader.ReadInt32(1228)].Factor != ResourceBlobReader.ReadDouble(1232))
                                    {
                                        fractionMinValue /= currentMachine.Parameters.CorrectionTables[off.Group - ResourceBlobReader.ReadInt32(1240)].X[off.Number - ResourceBlobReader.ReadInt32(1244)].Factor;
                                        fractionMaxValue /= currentMachine.Parameters.CorrectionTables[off.Group - ResourceBlobReader.ReadInt32(1248)].X[off.Number - ResourceBlobReader.ReadInt32(1252)].Factor;
                                    }
                                    break;

                                case 1:
                                    if (currentMachine.Parameters.CorrectionTables[off.Group - ResourceBlobReader.ReadInt32(1256)].Y[off.Number - ResourceBlobReader.ReadInt32(1260)].Factor != ResourceBlobReader.ReadDouble(1264))
                                    {
                                        fractionMinValue /= currentMachine.Parameters.CorrectionTables[off.Group - ResourceBlobReader.ReadInt32(1272)].Y[off.Number - ResourceBlobReader.ReadInt32(1276)].Factor;
                                        fractionMaxValue /= currentMachine.Parameters.CorrectionTables[off.Group - ResourceBlobReader.ReadInt32(1280)].Y[off.Number - ResourceBlobReader.ReadInt32(1284)].Factor;
                                    }
                                    break;

                                case 2:
                                    if (currentMachine.Parameters.CorrectionTables[off.Group - ResourceBlobReader.ReadInt32(1288)].Z[off.Number - ResourceBlobReader.ReadInt32(1292)].Factor != ResourceBlobReader.ReadDouble(1296))
                                    {
                                        fractionMinValue /= currentMachine.Parameters.CorrectionTables[off.Group - ResourceBlobReader.ReadInt32(1304)].Z[off.Number - ResourceBlobReader.ReadInt32(1308)].Factor;
                                        fractionMaxValue /= currentMachine.Parameters.CorrectionTables[off.Group - ResourceBlobReader.ReadInt32(1312)].Z[off.Number - ResourceBlobReader.ReadInt32(1316)].Factor;
                                    }
                                    break;
                            }
                        }
                        #endregion

                        #region applying or updating to/of the LinearCorrection
                        // Only modes equal to one of three read values count parts; other non-zero
                        // modes go straight to the limit and phase checks below.
                        if ((int)correction.Mode == ResourceBlobReader.ReadInt32(1320)
                          || (int)correction.Mode == ResourceBlobReader.ReadInt32(1324)
                          || (int)correction.Mode == ResourceBlobReader.ReadInt32(1328))
                        {
                            // A correction flagged IsWithMaterialCount counts only when the caller
                            // reports a part with material, and one without the flag counts on
                            // every call.
                            if ((_PartWithMaterialCount && correction.IsWithMaterialCount) || !correction.IsWithMaterialCount)
                            {
                                // CurrentCounterValue drives the phase computation below, and
                                // CurrentCounterShiftValue measures parts toward the next step;
                                // each grows by its own read increment.
                                correction.CurrentCounterValue += ResourceBlobReader.ReadInt32(1332);
                                correction.CurrentCounterShiftValue += ResourceBlobReader.ReadInt32(1336);

                                bool stepApplied;
                                // The phase-one step applies only in the matching mode, when
                                // PhaseOneInterval exceeds a read threshold and the shift counter
                                // has reached it. For example, an interval of 50 with the counter
                                // at 50 adds PhaseOneStep once. Phase two is tried only if this
                                // branch fails.
                                if ((int)correction.Mode == ResourceBlobReader.ReadInt32(1340)
                                  && correction.PhaseOneInterval > ResourceBlobReader.ReadInt32(1344)
                                  && correction.CurrentCounterShiftValue >= correction.PhaseOneInterval)
                                {
                                    geo.Direction[i] += correction.PhaseOneStep;
                                    stepApplied = ResourceBlobReader.ReadInt32(1348) != 0;
                                }
                                else if ((int)correction.Mode == ResourceBlobReader.ReadInt32(1352)
                                  && correction.PhaseTwoInterval > ResourceBlobReader.ReadInt32(1356)
                                  && correction.CurrentCounterShiftValue >= correction.PhaseTwoInterval)
                                {
                                    geo.Direction[i] += correction.PhaseTwoStep;
                                    stepApplied = ResourceBlobReader.ReadInt32(1360) != 0;
                                }
                                else
                                {
                                    stepApplied = ResourceBlobReader.ReadInt32(1364) != 0;
                                }

                                if (stepApplied)
                                {
                                    // After a step, the shift counter is set back to a read value
                                    // so that the interval is counted again from there.
                                    correction.CurrentCounterShiftValue = ResourceBlobReader.ReadInt32(1368);

                                    // A step that takes Direction past either scaled limit is
                                    // clamped to the bound it crossed and flags the limit. Only an
                                    // unclamped step calls NotifyCorrectionApplied, with this
                                    // geometry and the entry of resourceStrings at the same index.
                                    if ((geo.Direction[i] > fractionMaxValue) || (geo.Direction[i] < fractionMinValue))
                                    {
                                        correction.IsLimitReached = ResourceBlobReader.ReadInt32(1372) != 0;

                                        if (geo.Direction[i] > fractionMaxValue)
                                        {
                                            geo.Direction[i] = fractionMaxValue;
                                        }
                                        else
                                        {
                                            geo.Direction[i] = fractionMinValue;
                                        }
                                    }
                                    else
                                    {
                                        correction.IsLimitReached = ResourceBlobReader.ReadInt32(1376) != 0;
                                        NotifyCorrectionApplied(geo, resourceStrings[i], ResourceBlobReader.ReadInt32(1380) != 0);
                                    }
                                }

                                // This assignment runs whenever the part was counted, whether or
                                // not a step was applied.
                                returnValue = ResourceBlobReader.ReadInt32(1384) != 0;
                            }
                        }

                        // While IsLimitReached is set, the phase is not updated. The flag is
                        // cleared only once Direction lies inside both limits again, which can
                        // happen when recomputed limits widen.
                        if (correction.IsLimitReached)
                        {
                            if ((geo.Direction[i] <= fractionMaxValue) && (geo.Direction[i] >= fractionMinValue))
                            {
                                correction.IsLimitReached = ResourceBlobReader.ReadInt32(1388) != 0;
                                returnValue = ResourceBlobReader.ReadInt32(1392) != 0;
                            }
                        }
                        else
                        {
                            #region updating the phase of the LinearCorrection
                            int phaseOneCount;
                            // phaseOneCount is the length of phase one. When both intervals exceed
                            // their thresholds, the stored PhaseOneCount is used as is. When only
                            // phase one is active, a zero PhaseOneCount is replaced by the current
                            // counter value.
                            if (correction.PhaseOneInterval > ResourceBlobReader.ReadInt32(1396))
                            {
                                if (correction.PhaseTwoInterval > ResourceBlobReader.ReadInt32(1400))
                                {
                                    phaseOneCount = correction.PhaseOneCount;
                                }
                                else if (correction.PhaseOneCount == 0)
                                {
                                    phaseOneCount = correction.CurrentCounterValue;
                                }
                                else
                                {
                                    phaseOneCount = correction.PhaseOneCount;
                                }
                            }
                            else
                            {
                                phaseOneCount = ResourceBlobReader.ReadInt32(1404);
                            }

                            int phaseTwoCount;
                            // phaseTwoCount follows the same rule: a zero PhaseTwoCount falls back
                            // to CurrentCounterValue, and an inactive interval takes a read value.
                            if (correction.PhaseTwoInterval > ResourceBlobReader.ReadInt32(1408))
                            {
                                if (correction.PhaseTwoCount == 0)
                                {
                                    phaseTwoCount = correction.CurrentCounterValue;
                                }
                                else
                                {
                                    phaseTwoCount = correction.PhaseTwoCount;
                                }
                            }
                            else
                            {
                                phaseTwoCount = ResourceBlobReader.ReadInt32(1412);
                            }

                            // Boundaries are tested from the latest down. With StartCount 10,
                            // phaseOneCount 100 and phaseTwoCount 50, a counter of 161 or more
                            // takes this branch, 111 to 160 the next, 11 to 110 the last, and 10
                            // or less leaves Phase unchanged.
                            if (correction.CurrentCounterValue > correction.StartCount + phaseOneCount + phaseTwoCount)
                            {
                                correction.Phase = (EnumLinearCorrectionPhase)ResourceBlobReader.ReadInt32(1416);
                                returnValue = ResourceBlobReader.ReadInt32(1420) != 0;
                            }
                            else if (correction.CurrentCounterValue > correction.StartCount + phaseOneCount)
                            {
                                // Unless the mode equals a read value, the shift counter is reset
                                // on every call while the counter stays in this range, not only
                                // when the phase first changes.
                                if ((int)correction.Mode != ResourceBlobReader.ReadInt32(1424))
                                {
                                    correction.CurrentCounterShiftValue = ResourceBlobReader.ReadInt32(1428);
                                }
                                correction.Phase = (EnumLinearCorrectionPhase)ResourceBlobReader.ReadInt32(1432);
                                returnValue = ResourceBlobReader.ReadInt32(1436) != 0;
                            }
                            else if (correction.CurrentCounterValue > correction.StartCount)
                            {
                                // This is the same reset rule as for the later range, applied
                                // while the counter is past StartCount but within phase one.
                                if ((int)correction.Mode != ResourceBlobReader.ReadInt32(1440))
                                {
                                    correction.CurrentCounterShiftValue = ResourceBlobReader.ReadInt32(1444);
                                }
                                correction.Phase = (EnumLinearCorrectionPhase)ResourceBlobReader.ReadInt32(1448);
                                returnValue = ResourceBlobReader.ReadInt32(1452) != 0;
                            }
                            #endregion
                        }
                        #endregion
                    }
                }
            }
            #endregion

            // The value returned is the one set by the last branch that assigned returnValue,
            // across all tools and geometries.
            return returnValue;
        }
        #endregion
    }
}
