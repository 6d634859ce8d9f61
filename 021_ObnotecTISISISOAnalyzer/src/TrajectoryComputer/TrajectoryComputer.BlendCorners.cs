/*
 * Blends corners of a movement list: ComputeTrajectory copies the input and finds corners made by
 * linear moves that pass the plane checks. It asks ComputeBlendSegment for blend data and stores
 * each accepted corner as a SolverState holding three record indices and several values. A second
 * pass rescales neighbouring blends that share a leg. A third pass rewrites the list, either
 * putting sampled moves from SampleArcPoints in place of a corner's middle move or placing an arc
 * built by ApplyCircularArc. The movement list and a parallel AxisVector list are edited in pairs,
 * and indices held by later SolverState entries are shifted after each edit. The result then goes
 * through ReorderSegments and ApplyTrajectoryOffsets.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;

using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
    public partial class TrajectoryComputer
    {
        #region Private methods

        /// <summary>
        /// Returns a new list with corners blended. No item is added to or removed from the list
        /// passed as remained; all inserts and removals act on corrected and on the local
        /// AxisVector list.
        /// </summary>
        private List<Movement> ComputeTrajectory(
            IList<Movement> remained, int toolOrientation, double blendParameter,
            double sampleStep, double elementSize)
        {
            // Because corrected is a new list, the RemoveAt and Insert calls below never change
            // the length of the caller's list.
            List<Movement> corrected = new List<Movement>();

            foreach (Movement movement in remained)
            {
                corrected.Add(movement);
            }

            // With too few movements (the count comes from embedded data), or with a tool
            // orientation equal to a configured value, the copy is returned at once. In that case
            // ReorderSegments and ApplyTrajectoryOffsets are not run on it.
            if (corrected.Count() < EmbeddedDataReader.ReadInt32(3044) ||
                (toolOrientation == EmbeddedDataReader.ReadInt32(3048)))
            {
                return corrected;
            }

            // remainedVector is built from three embedded doubles and is used only as an argument
            // to ApplyCircularArc in the arc branch.
            Vector remainedVector =
                InstanceHolder0052.Create(
                    EmbeddedDataReader.ReadDouble(3052),
                    EmbeddedDataReader.ReadDouble(3060),
                    EmbeddedDataReader.ReadDouble(3068));

            // The plane index comes from one movement, read at an embedded index. The single
            // rotator built from it does every conversion between AxisVector records and Vectors
            // in this method.
            int planeIndex =
                AxisRotator.GetPlaneIndex(
                    remained[EmbeddedDataReader.ReadInt32(3076)]);

            AxisRotator rotator = new AxisRotator(planeIndex);

            // remainedRecords is read with the same indices as corrected everywhere below. Each
            // insert or removal on corrected is paired with one on remainedRecords so the two
            // lists stay aligned.
            List<AxisVector> remainedRecords =
                ToAxisVectors(remained);

            // Holds one SolverState for each corner that ComputeBlendSegment accepts, in the order
            // the first loop meets the corners.
            List<SolverState> correction =
                new List<SolverState>();

            // The start, step and end margin of the scan all come from embedded data. Each pass
            // reads a triple of records at moveIndex and two offsets.
            for (int moveIndex = EmbeddedDataReader.ReadInt32(3080);
                     moveIndex < remainedRecords.Count() - EmbeddedDataReader.ReadInt32(3164);
                     moveIndex += EmbeddedDataReader.ReadInt32(3160))
            {
                // start, middle and end are the corner's three points after conversion through
                // rotator.
                Vector start =
                    rotator.ToVector(remainedRecords[moveIndex]);

                Vector middle =
                    rotator.ToVector(
                        remainedRecords[moveIndex + EmbeddedDataReader.ReadInt32(3084)]);

                Vector end =
                    rotator.ToVector(
                        remainedRecords[moveIndex + EmbeddedDataReader.ReadInt32(3088)]);

                // A corner is considered only when the movements at the tested offsets are
                // LinearMovement and pass ExceedsPlaneThreshold. If any check fails, the corner is
                // skipped and no SolverState is recorded for it.
                if (corrected[moveIndex + EmbeddedDataReader.ReadInt32(3092)] is LinearMovement)
                {
                    if ((corrected[moveIndex + EmbeddedDataReader.ReadInt32(3096)] is LinearMovement) &&
                        AxisRotator.ExceedsPlaneThreshold(
                            corrected[moveIndex + EmbeddedDataReader.ReadInt32(3100)]))
                    {
                        if (AxisRotator.ExceedsPlaneThreshold(
                                corrected[moveIndex + EmbeddedDataReader.ReadInt32(3104)]))
                        {
                            // V0 is built from the pair (middle, start) and V from (end, middle).
                            // Both pass through SelfInstanceHolder101 before Wash combines them
                            // into sen.
                            Vector V0 =
                                SelfInstanceHolder101.Invoke(
                                    InstanceHolder0653.Create(middle, start));

                            Vector V =
                                SelfInstanceHolder101.Invoke(
                                    InstanceHolder0653.Create(end, middle));

                            double sen =
                                Wash.Create(PlanarLength.Create(V0), V);

                            // The corner is blended only when sen is below elementSize and is not
                            // exactly equal to an embedded double. This is an exact floating-point
                            // comparison.
                            if (sen < elementSize)
                            {
                                if (sen != EmbeddedDataReader.ReadDouble(3108))
                                {
                                    // These seeds are passed by ref and ComputeBlendSegment may
                                    // overwrite them. Note the argument order sixth, fourth,
                                    // fifth, pos0, pos1, third: swapping any two would store the
                                    // outputs in the wrong SolverState fields.
                                    double thirdValue = EmbeddedDataReader.ReadDouble(3116);
                                    double fourthValue = EmbeddedDataReader.ReadDouble(3124);
                                    double fifthValue = EmbeddedDataReader.ReadDouble(3132);
                                    double sixthValue = EmbeddedDataReader.ReadDouble(3140);

                                    Vector pos0 = SingletonHolder1006.Create();
                                    Vector pos1 = SingletonHolder1006.Create();

                                    // A SolverState is recorded only when ComputeBlendSegment
                                    // returns true. A false result leaves the corner untouched.
                                    if (ComputeBlendSegment(
                                        start, middle, end,
                                        toolOrientation, blendParameter,
                                        ref sixthValue, ref fourthValue, ref fifthValue,
                                        ref pos0, ref pos1, ref thirdValue))
                                    {
                                        SolverState corr =
                                            new SolverState();

                                        // These three indices later locate pt0, pt1 and pt2, the
                                        // record removed in the sampled branch, and the insert
                                        // positions. They must be shifted whenever entries before
                                        // them are inserted or removed.
                                        corr.FirstIndex = moveIndex;
                                        corr.SecondIndex =
                                            moveIndex + EmbeddedDataReader.ReadInt32(3148);
                                        corr.ThirdIndex =
                                            moveIndex + EmbeddedDataReader.ReadInt32(3152);

                                        corr.FirstVector = pos0;
                                        corr.SecondVector = pos1;

                                        // FirstValue and SecondValue come from Bluff on movements
                                        // at the corner. In the sampled branch they are the two
                                        // ends of the per-sample interpolation.
                                        corr.FirstValue =
                                            Bluff.Invoke(corrected[moveIndex]);

                                        corr.SecondValue =
                                            Bluff.Invoke(
                                                corrected[moveIndex + EmbeddedDataReader.ReadInt32(3156)]);

                                        corr.FourthValue = fourthValue;
                                        corr.FifthValue = fifthValue;
                                        corr.ThirdValue = thirdValue;
                                        corr.SixthValue = sixthValue;

                                        correction.Add(corr);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The second pass compares each correction with the one after it in the list.
            for (int moveIndex = EmbeddedDataReader.ReadInt32(3168);
                     moveIndex < correction.Count() - EmbeddedDataReader.ReadInt32(3192);
                     moveIndex += EmbeddedDataReader.ReadInt32(3188))
            {
                SolverState corr0 =
                    correction[moveIndex];

                SolverState corr1 =
                    correction[moveIndex + EmbeddedDataReader.ReadInt32(3172)];

                // Two corrections share a leg when the later one starts at the earlier one's
                // middle record and has its middle at the earlier one's end record. pos3 and pos4
                // are the two ends of that shared leg.
                if ((corr0.SecondIndex == corr1.FirstIndex) && (corr0.ThirdIndex == corr1.SecondIndex))
                {
                    Vector pos3 =
                        rotator.ToVector(remainedRecords[corr0.SecondIndex]);

                    Vector pos4 =
                        rotator.ToVector(remainedRecords[corr0.ThirdIndex]);

                    // The value in dist comes from SingletonHolder0662 on the shared leg's ends.
                    // It is compared with distTotal, the earlier blend's FifthValue plus the later
                    // blend's FourthValue.
                    double dist =
                        SingletonHolder0662.Invoke(
                            InstanceHolder0653.Create(pos3, pos4));

                    double distTotal =
                        corr0.FifthValue + corr1.FourthValue;

                    // When distTotal exceeds dist, dist is split in proportion to the two parts.
                    // Example: FifthValue 3, FourthValue 2, dist 4 gives distTotal 5, d0 0.6, d00
                    // 2.4 and dd 1.25. The other fourth, fifth and sixth values are then divided
                    // by 1.25. d01 is dist times the gap between an embedded double and d0. When
                    // distTotal is at most dist, nothing changes.
                    if (distTotal > dist)
                    {
                        double d0 = corr0.FifthValue / distTotal;

                        double d00 = dist * d0;
                        double d01 = dist * (EmbeddedDataReader.ReadDouble(3176) - d0);

                        double dd = distTotal / dist;

                        // corr0c and corr1c are read again from the same slots as corr0 and corr1.
                        SolverState corr0c = correction[moveIndex];
                        corr0c.FourthValue = corr0c.FourthValue / dd;
                        corr0c.FifthValue = d00;
                        corr0c.SixthValue = corr0c.SixthValue / dd;

                        SolverState corr1c =
                            correction[moveIndex + EmbeddedDataReader.ReadInt32(3184)];
                        corr1c.FourthValue = d01;
                        corr1c.FifthValue = corr1c.FifthValue / dd;
                        corr1c.SixthValue = corr1c.SixthValue / dd;
                    }
                }
            }

            // The third pass handles corrections in list order. Each edit to corrected moves the
            // positions of later records, so the indices of the following corrections are adjusted
            // before they are used.
            for (int corrIndex = EmbeddedDataReader.ReadInt32(3196);
                     corrIndex < correction.Count();
                     corrIndex += EmbeddedDataReader.ReadInt32(3416))
            {
                SolverState corr =
                    correction[corrIndex];

                double sixthValue = corr.SixthValue;

                // pt0, pt1 and pt2 are read using indices that already include the shifts from
                // earlier corrections.
                Vector pt0 =
                    rotator.ToVector(remainedRecords[corr.FirstIndex]);

                Vector pt1 =
                    rotator.ToVector(remainedRecords[corr.SecondIndex]);

                Vector pt2 =
                    rotator.ToVector(remainedRecords[corr.ThirdIndex]);

                // arcLength starts from an embedded value and goes by ref into SampleArcPoints or
                // ApplyCircularArc, which may replace it.
                double arcLength = EmbeddedDataReader.ReadDouble(3200);

                // toolOrientation chooses the branch: sampled moves in place of the corner's
                // middle record, or a circular arc placed in the list.
                if (toolOrientation == EmbeddedDataReader.ReadInt32(3208))
                {
                    double valueRange = corr.SecondValue - corr.FirstValue;

                    // SampleArcPoints returns the sample points and may update arcLength through
                    // ref. The updated value is the one used to scale the interpolated values
                    // below.
                    List<Vector> ptIntermediates =
                        SampleArcPoints(
                            pt0, pt1, pt2, ref arcLength,
                            corr.FirstVector, corr.SecondVector,
                            corr.FourthValue, corr.FifthValue, corr.ThirdValue,
                            sixthValue, sampleStep);

                    List<double> values =
                        new List<double>();

                    // values starts with FirstValue, and one entry is added for each sample the
                    // loop visits.
                    values.Add(corr.FirstValue);

                    double acumDist = EmbeddedDataReader.ReadDouble(3212);

                    double minDist =
                        SingletonHolder0662.Invoke(
                            InstanceHolder0653.Create(
                                ptIntermediates[EmbeddedDataReader.ReadInt32(3220)], pt1));

                    for (int indCloud = EmbeddedDataReader.ReadInt32(3224);
                             indCloud < ptIntermediates.Count();
                             indCloud += EmbeddedDataReader.ReadInt32(3232))
                    {
                        double distPartial =
                            SingletonHolder0662.Invoke(
                                InstanceHolder0653.Create(
                                    ptIntermediates[indCloud],
                                    ptIntermediates[indCloud - EmbeddedDataReader.ReadInt32(3228)]));

                        acumDist += distPartial;

                        // This equals FirstValue + (acumDist / arcLength) * valueRange, a linear
                        // step by accumulated length. Example: FirstValue 10, SecondValue 20,
                        // arcLength 5, acumDist 2 gives 10 + 0.4 * 10 = 14. If arcLength is zero,
                        // the double division yields infinity or NaN rather than throwing.
                        double value =
                            (acumDist * valueRange + arcLength * corr.FirstValue) / arcLength;

                        values.Add(value);

                        double distMiddle =
                            SingletonHolder0662.Invoke(
                                InstanceHolder0653.Create(ptIntermediates[indCloud], pt1));

                        if (distMiddle < minDist)
                        {
                            minDist = distMiddle;
                        }
                    }

                    // Both flags start from embedded data and are reassigned only when the
                    // nearness checks below pass.
                    bool bDistInit = EmbeddedDataReader.ReadInt32(3236) != 0;
                    bool bDistEnd = EmbeddedDataReader.ReadInt32(3240) != 0;

                    // All list edits for this correction happen only when SampleArcPoints returned
                    // at least one point.
                    if (ptIntermediates.Any())
                    {
                        int iniIndex = corr.FirstIndex;

                        // bDistInit is reassigned when the value between the record at FirstIndex
                        // and a chosen sample falls below an embedded threshold. bDistEnd is
                        // handled in the same way, using ThirdIndex and a sample counted from the
                        // end of the list.
                        if (SingletonHolder0662.Invoke(
                                InstanceHolder0653.Create(
                                    rotator.ToVector(remainedRecords[corr.FirstIndex]),
                                    ptIntermediates[EmbeddedDataReader.ReadInt32(3244)])) <
                            EmbeddedDataReader.ReadDouble(3248))
                        {
                            bDistInit = EmbeddedDataReader.ReadInt32(3256) != 0;
                        }

                        int midIndex = corr.SecondIndex;

                        if (SingletonHolder0662.Invoke(
                                InstanceHolder0653.Create(
                                    rotator.ToVector(remainedRecords[corr.ThirdIndex]),
                                    ptIntermediates[ptIntermediates.Count() - EmbeddedDataReader.ReadInt32(3260)])) <
                            EmbeddedDataReader.ReadDouble(3264))
                        {
                            bDistEnd = EmbeddedDataReader.ReadInt32(3272) != 0;
                        }

                        // middleMove and middleRecord are saved before removal. Each new move is a
                        // MovementCaster result of middleMove, and each new record comes from
                        // FromVector with middleRecord.
                        Movement middleMove =
                            corrected[iniIndex + EmbeddedDataReader.ReadInt32(3276)];

                        AxisVector middleRecord =
                            remainedRecords[iniIndex + EmbeddedDataReader.ReadInt32(3280)];

                        // The removal happens before any insert, so the insert positions below are
                        // counted from iniIndex in the shortened lists.
                        corrected.RemoveAt(iniIndex + EmbeddedDataReader.ReadInt32(3284));
                        remainedRecords.RemoveAt(iniIndex + EmbeddedDataReader.ReadInt32(3288));

                        AxisVector axisRec =
                            rotator.FromVector(
                                ptIntermediates[EmbeddedDataReader.ReadInt32(3292)], middleRecord);

                        // When bDistInit is not set, one extra move built from a chosen sample is
                        // inserted first, and then the loop inserts the inner samples. The else
                        // branch inserts samples at iniIndex + indAxis without that extra move.
                        if (!bDistInit)
                        {
                            Movement firstMove =
                                (Movement)MovementCaster.Invoke(middleMove);

                            AxisRotator.NormalizeMovement(axisRec, ref firstMove);

                            Lantern2.Invoke(
                                firstMove, values[EmbeddedDataReader.ReadInt32(3296)]);

                            corrected.Insert(
                                iniIndex + EmbeddedDataReader.ReadInt32(3300), firstMove);

                            remainedRecords.Insert(
                                iniIndex + EmbeddedDataReader.ReadInt32(3304), axisRec);

                            for (int indAxis = EmbeddedDataReader.ReadInt32(3308);
                                     indAxis < ptIntermediates.Count() - EmbeddedDataReader.ReadInt32(3324);
                                     indAxis += EmbeddedDataReader.ReadInt32(3320))
                            {
                                Movement move =
                                    (Movement)MovementCaster.Invoke(middleMove);

                                axisRec =
                                    rotator.FromVector(ptIntermediates[indAxis], middleRecord);

                                Lantern2.Invoke(move, values[indAxis]);

                                AxisRotator.NormalizeMovement(axisRec, ref move);

                                corrected.Insert(
                                    iniIndex + indAxis + EmbeddedDataReader.ReadInt32(3312), move);

                                remainedRecords.Insert(
                                    iniIndex + indAxis + EmbeddedDataReader.ReadInt32(3316), axisRec);
                            }
                        }
                        else
                        {
                            for (int indAxis = EmbeddedDataReader.ReadInt32(3328);
                                     indAxis < ptIntermediates.Count() - EmbeddedDataReader.ReadInt32(3336);
                                     indAxis += EmbeddedDataReader.ReadInt32(3332))
                            {
                                Movement move =
                                    (Movement)MovementCaster.Invoke(middleMove);

                                axisRec =
                                    rotator.FromVector(ptIntermediates[indAxis], middleRecord);

                                Lantern2.Invoke(move, values[indAxis]);

                                AxisRotator.NormalizeMovement(axisRec, ref move);

                                corrected.Insert(iniIndex + indAxis, move);

                                remainedRecords.Insert(iniIndex + indAxis, axisRec);
                            }
                        }

                        // When bDistEnd is not set, a final move from a sample counted from the
                        // end is added. Its insert index depends on bDistInit because the two
                        // paths above insert different numbers of entries before it.
                        if (!bDistEnd)
                        {
                            Movement lastMove =
                                (Movement)MovementCaster.Invoke(middleMove);

                            axisRec =
                                rotator.FromVector(
                                    ptIntermediates[ptIntermediates.Count() - EmbeddedDataReader.ReadInt32(3340)],
                                    middleRecord);

                            AxisRotator.NormalizeMovement(axisRec, ref lastMove);

                            Lantern2.Invoke(
                                lastMove, values[values.Count() - EmbeddedDataReader.ReadInt32(3344)]);

                            int insertIndex =
                                bDistInit
                                    ? iniIndex + ptIntermediates.Count() - EmbeddedDataReader.ReadInt32(3348)
                                    : iniIndex + ptIntermediates.Count();

                            corrected.Insert(insertIndex, lastMove);

                            remainedRecords.Insert(insertIndex, axisRec);
                        }

                        // Index bookkeeping runs only when another correction follows this one.
                        if (corrIndex < (correction.Count() - EmbeddedDataReader.ReadInt32(3352)))
                        {
                            int ini = EmbeddedDataReader.ReadInt32(3356);
                            int lastIntermediate = EmbeddedDataReader.ReadInt32(3360);

                            // ini and lastIntermediate depend on which flags are set. Example with
                            // neither flag set (the else branch): 6 samples, iniIndex 10 and
                            // midIndex 11 give ini 16 and lastIntermediate 5.
                            if (bDistInit & bDistEnd)
                            {
                                ini = iniIndex + ptIntermediates.Count() - EmbeddedDataReader.ReadInt32(3364);

                                lastIntermediate =
                                    ptIntermediates.Count() - (midIndex - iniIndex) - EmbeddedDataReader.ReadInt32(3368);
                            }
                            else if (bDistInit | bDistEnd)
                            {
                                ini = iniIndex + ptIntermediates.Count() - EmbeddedDataReader.ReadInt32(3372);

                                lastIntermediate =
                                    ptIntermediates.Count() - (midIndex - iniIndex) - EmbeddedDataReader.ReadInt32(3376);
                            }
                            else
                            {
                                ini = iniIndex + ptIntermediates.Count();

                                lastIntermediate =
                                    ptIntermediates.Count() - (midIndex - iniIndex);
                            }

                            SolverState corrnext =
                                correction[corrIndex + EmbeddedDataReader.ReadInt32(3380)];

                            // If the next correction shares this corner's leg, its FirstIndex
                            // becomes ini. Otherwise it is shifted by lastIntermediate like its
                            // other indices.
                            if ((corr.SecondIndex == corrnext.FirstIndex) &&
                                (corr.ThirdIndex == corrnext.SecondIndex))
                            {
                                corrnext.FirstIndex = ini;
                            }
                            else
                            {
                                corrnext.FirstIndex =
                                    corrnext.FirstIndex + lastIntermediate;
                            }

                            corrnext.SecondIndex =
                                corrnext.SecondIndex + lastIntermediate;

                            corrnext.ThirdIndex =
                                corrnext.ThirdIndex + lastIntermediate;

                            // The updated entry is assigned back into its slot in correction.
                            correction[corrIndex + EmbeddedDataReader.ReadInt32(3384)] = corrnext;

                            // Every correction after the next one is shifted by the same
                            // lastIntermediate.
                            for (int indNext = corrIndex + EmbeddedDataReader.ReadInt32(3388);
                                     indNext < correction.Count();
                                     indNext += EmbeddedDataReader.ReadInt32(3392))
                            {
                                SolverState corrrestants =
                                    correction[indNext];

                                corrrestants.FirstIndex =
                                    corrrestants.FirstIndex + lastIntermediate;

                                corrrestants.SecondIndex =
                                    corrrestants.SecondIndex + lastIntermediate;

                                corrrestants.ThirdIndex =
                                    corrrestants.ThirdIndex + lastIntermediate;

                                correction[indNext] = corrrestants;
                            }
                        }
                    }
                }
                else
                {
                    // The arc starts from Holder81.Create and is passed to InstanceHolder0972
                    // together with the movement at FirstIndex. ApplyCircularArc then fills it
                    // through ref.
                    CircularMovement arc = Holder81.Create();

                    InstanceHolder0972.Invoke(corrected[corr.FirstIndex], arc);

                    ApplyCircularArc(
                        pt0, pt1, pt2, remainedVector, planeIndex,
                        ref arcLength, ref arc,
                        corr.FirstVector, corr.SecondVector,
                        corr.FourthValue, corr.FifthValue, corr.ThirdValue,
                        sixthValue, sampleStep);

                    // The arc's start record comes from ReadAxisVector and its end record from
                    // ComputeAxisVector. Their points are checked against pt0 and pt2 to decide
                    // the list edits.
                    AxisVector arcStart = AxisRotator.ReadAxisVector(arc);
                    AxisVector arcEnd = AxisRotator.ComputeAxisVector(arc);

                    Vector arcStartPoint = rotator.ToVector(arcStart);
                    Vector arcEndPoint = rotator.ToVector(arcEnd);

                    // shift collects the net change in positions that later corrections must add.
                    // It starts from an embedded value.
                    int shift = EmbeddedDataReader.ReadInt32(3396);

                    // When InstanceHolder695 reports a match with pt0, the arc takes the place of
                    // the entry at SecondIndex and the list length is unchanged. Otherwise the arc
                    // is inserted at ThirdIndex and shift grows.
                    if (InstanceHolder695.Create(arcStartPoint, pt0))
                    {
                        corrected.RemoveAt(corr.SecondIndex);
                        remainedRecords.RemoveAt(corr.SecondIndex);

                        corrected.Insert(corr.SecondIndex, arc);
                        remainedRecords.Insert(corr.SecondIndex, arcEnd);
                    }
                    else
                    {
                        Movement middleMove =
                            corrected[corr.SecondIndex];

                        AxisRotator.NormalizeMovement(arcStart, ref middleMove);

                        corrected.Insert(corr.ThirdIndex, arc);
                        remainedRecords.Insert(corr.ThirdIndex, arcEnd);

                        shift += EmbeddedDataReader.ReadInt32(3400);
                    }

                    // endIndex adds shift to ThirdIndex to account for the insertion that may have
                    // been made just above.
                    int endIndex = corr.ThirdIndex + shift;

                    // When the arc's end point matches pt2, the entry at endIndex is removed and
                    // shift is reduced.
                    if (InstanceHolder695.Create(arcEndPoint, pt2))
                    {
                        corrected.RemoveAt(endIndex);
                        remainedRecords.RemoveAt(endIndex);

                        shift -= EmbeddedDataReader.ReadInt32(3404);
                    }

                    // Later corrections are moved only when the net shift is nonzero.
                    if (shift != 0)
                    {
                        for (int indNext = corrIndex + EmbeddedDataReader.ReadInt32(3408);
                                 indNext < correction.Count();
                                 indNext += EmbeddedDataReader.ReadInt32(3412))
                        {
                            SolverState corrrestants =
                                correction[indNext];

                            corrrestants.FirstIndex =
                                corrrestants.FirstIndex + shift;

                            corrrestants.SecondIndex =
                                corrrestants.SecondIndex + shift;

                            corrrestants.ThirdIndex =
                                corrrestants.ThirdIndex + shift;

                            correction[indNext] = corrrestants;
                        }
                    }
                }
            }

            // The final pass seeds lastPosition from one movement. currentPosition is taken before
            // ReorderSegments runs, so the next step compares against the movement as it was read
            // before that call.
            AxisVector lastPosition =
                AxisRotator.ComputeAxisVector(
                    corrected[EmbeddedDataReader.ReadInt32(3420)]);

            for (int index = EmbeddedDataReader.ReadInt32(3424);
                     index < corrected.Count();
                     index += EmbeddedDataReader.ReadInt32(3428))
            {
                Movement mov =
                    corrected[index];

                AxisVector currentPosition =
                    AxisRotator.ComputeAxisVector(mov);

                AxisRotator.ReorderSegments(lastPosition, ref mov);

                lastPosition = currentPosition;
            }

            // ApplyTrajectoryOffsets receives the edited list, a new list built by ToList from the
            // original input, and a flag read from embedded data.
            ApplyTrajectoryOffsets(
                corrected, remained.ToList(),
                EmbeddedDataReader.ReadInt32(3432) != 0);

            return corrected;
        }
        #endregion
    }
}
