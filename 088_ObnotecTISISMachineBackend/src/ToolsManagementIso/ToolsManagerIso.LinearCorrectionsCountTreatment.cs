/*
 * Recomputes the linear-correction state of every tool geometry in the tool catalogs, axis by
 * axis, and reports whether another pass is needed. The single method walks catalogs, articles,
 * tools and geometries through DocumentManager. For each axis whose linear-correction phase is not
 * Off, it first narrows an allowed position range from the machine configuration's corrector range
 * tables. Waiting axes are moved to Ramp1 and their corrections re-referenced; each correction
 * whose sign fits its type then sets the geometry number and a range-clamped direction position,
 * with the InUseMaterialCount flag recording whether clamping happened. End axes are tested
 * against limits from the range tables, sent back to Ramp1 (making the method return true) when
 * they exceed them, and have their position reset from the first correction. The
 * _PartWithMaterialCount argument selects between two variants of each phase's calculation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Common;
using Obnotec.DNCLib.TIWX.Data.Enum;
using Obnotec.DNCLib.TIWX.Data;

namespace Obnotec.TISIS.MachineBackend.ToolsManagementIso
{
    /// <summary>
    /// Define all operations in the catalog of tool in a machined part program
    /// </summary>
    public static partial class ToolsManagerIso
    {
        #region Public Methods


        #region Corrections Calculation treatment

        /// <summary>
        /// <para>List all corrections in a  None or Lineal phases where geometry use machine material</para> 
        /// <para>Set it with minus 30mm at end</para>
        /// </summary>
        /// <returns>true if change one correction is need to recalculate all corrections phases</returns>
        public static bool LinearCorrectionsCountTreatment(bool _PartWithMaterialCount)
        {
            // Set the new 0mm correction to initial unit correction
            ValueRangeType rangeV = MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.Value[0];

            // Set only in the End-phase branches, when an axis is pushed back to Ramp1. The
            // Waiting branches never touch it, so a call that only finds Waiting axes returns
            // false.
            bool bTreatmentAgain = false;

            // toolCatalogs is a static field of the partial class. The nested loops reach every
            // geometry of every tool of every article in each catalog, and geometry state is
            // changed in place as they go.
            foreach (ToolCatalog toolCatalog in toolCatalogs)
            {
                foreach (ToolArticle toolArticle in DocumentManager.GetInstance.GetArticles(toolCatalog))
                {
                    foreach (Tool tool in DocumentManager.GetInstance.GetTools(toolArticle))
                    {
                        foreach (Geometry geometry in DocumentManager.GetInstance.GetGeometries(tool))
                        {
                            // Visits every integer from ZETA to OMEGA inclusive and casts each
                            // back to AxisType. The same integer also indexes LinearCorrections,
                            // textTable and the tool's InUseMaterialCount arrays, so an index
                            // outside them throws.
                            for (int axisType = (int)AxisType.ZETA; axisType <= (int)AxisType.OMEGA; axisType++)
                            {
                                // Axes in the Off phase are skipped entirely. Only Waiting and End
                                // are acted on below; any other phase gets the range computation
                                // and nothing else.
                                if (geometry.GetLinearCorrectionPhase((AxisType)axisType) != EnumLinearCorrectionPhase.Off)
                                {
                                    #region Calculation of effective range
                                    // The effective range starts from the first entry of the Value
                                    // table (rangeV) and is narrowed by every corrector of the
                                    // geometry. With no correctors it stays exactly rangeV.
                                    double dMinRange = rangeV.Min;
                                    double dMaxRange = rangeV.Max;
                                    // Intersects ranges, so the minimum only rises and the maximum
                                    // only falls. Example: rangeV = [-5, 5] and a corrector range
                                    // of [-3, 8] give [-3, 5]. If the ranges do not overlap,
                                    // dMinRange ends above dMaxRange and every later position
                                    // counts as out of range.
                                    foreach (CorrectorValue correctorValueUsed in geometry.Correctors)
                                    {
                                        // The axis offset from ZETA picks the table: 0 uses Value,
                                        // 1 XRange, 2 ZRange, 3 YRange; any larger offset leaves
                                        // the range unchanged. GeometryNumber is treated as
                                        // 1-based, so corrector number 1 reads element 0.
                                        switch (axisType - (int)AxisType.ZETA)
                                        {
                                            case 0:
                                                dMinRange = Math.Max(dMinRange, MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.Value[correctorValueUsed.GeometryNumber - 1].Min);
                                                dMaxRange = Math.Min(dMaxRange, MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.Value[correctorValueUsed.GeometryNumber - 1].Max);
                                                break;
                                            case 1:
                                                dMinRange = Math.Max(dMinRange, MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.XRange[correctorValueUsed.GeometryNumber - 1].Min);
                                                dMaxRange = Math.Min(dMaxRange, MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.XRange[correctorValueUsed.GeometryNumber - 1].Max);
                                                break;
                                            case 2:
                                                dMinRange = Math.Max(dMinRange, MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.ZRange[correctorValueUsed.GeometryNumber - 1].Min);
                                                dMaxRange = Math.Min(dMaxRange, MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.ZRange[correctorValueUsed.GeometryNumber - 1].Max);
                                                break;
                                            case 3:
                                                dMinRange = Math.Max(dMinRange, MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.YRange[correctorValueUsed.GeometryNumber - 1].Min);
                                                dMaxRange = Math.Min(dMaxRange, MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.YRange[correctorValueUsed.GeometryNumber - 1].Max);
                                                break;
                                        }
                                    }
                                    #endregion

                                    // Waiting: the axis is switched to Ramp1 and its corrections
                                    // are re-referenced, then the geometry number and direction
                                    // position are taken from the corrections.
                                    if (geometry.GetLinearCorrectionPhase((AxisType)axisType) == EnumLinearCorrectionPhase.Waiting)
                                    {
                                        #region Linear correction is in calculated phase

                                        // The material-count variant runs only when the caller
                                        // asked for it and the tool's own geometry (tool.Geometry,
                                        // not the loop's geometry) already has a material-count
                                        // flag set for this axis index. Otherwise the simpler
                                        // variant below runs.
                                        if (_PartWithMaterialCount &&
                                            (tool.Geometry.InUseMaterialCountZ[axisType] ||
                                            tool.Geometry.InUseMaterialCountX[axisType] ||
                                            tool.Geometry.InUseMaterialCountZ[axisType]))
                                        {
                                            #region Use the material count in the calculus
                                            // Both lists are read from the same LinearCorrections
                                            // slot and sorted with DocumentManager.BubbleSort
                                            // before use, so the lookups and the First/Last checks
                                            // below see sorted order.
                                            LinearCorrection linearCorrection = geometry.LinearCorrections[axisType];
                                            DocumentManager.GetInstance.BubbleSort(linearCorrection);
                                            LinearCorrection newLinearCorrection = geometry.LinearCorrections[axisType];
                                            DocumentManager.GetInstance.BubbleSort(newLinearCorrection);

                                            // Drops the last sorted entry when the list is
                                            // non-empty, that entry's value is below -29.5 and the
                                            // first entry's value is below 29.5. The Count test
                                            // comes first because First and Last throw on an empty
                                            // list.
                                            if (geometry.LinearCorrections[axisType].Count > 0 &&
                                                geometry.LinearCorrections[axisType].Last().Value < -29.5 &&
                                                geometry.LinearCorrections[axisType].First().Value < 29.5)
                                            {
                                                newLinearCorrection.Remove(geometry.LinearCorrections[axisType].Last());
                                            }

                                            #region Reverse operation for translation

                                            // Delete Calculated phase linear correction and restore Counted

                                            geometry.SetLinearCorrectionPhase((AxisType)axisType, EnumLinearCorrectionPhase.Ramp1);

                                            //Calculate new corrections phases

                                            AxisType axisTypePosition = (AxisType)axisType;

                                            // Reference position the Corrector

                                            foreach (LinearCorrection sourceLinearCorrection in linearCorrection)
                                            {
                                                // Each source entry is matched by exact equality of
                                                // Value, and the match's position on this axis
                                                // becomes source position plus value. For example,
                                                // position 10 with value -0.4 gives 9.6.
                                                newLinearCorrection.Find(viteeCorrectionRef => viteeCorrectionRef.Value == sourceLinearCorrection.Value).AxisPosition[axisTypePosition] = sourceLinearCorrection.AxisPosition[axisTypePosition] + sourceLinearCorrection.Value;
                                            }

                                            // Reference position the Corrector max wear

                                            LinearCorrection maxLinearCorrection = geometry.LinearCorrections[axisType];
                                            // A third sorted read of the same slot is trimmed by
                                            // the same -29.5/29.5 rule and supplies the entries
                                            // whose positions are shifted down by dMaxRange.
                                            DocumentManager.GetInstance.BubbleSort(maxLinearCorrection);

                                            if (geometry.LinearCorrections[axisType].Count > 0 && geometry.LinearCorrections[axisType].Last().Value < -29.5 && geometry.LinearCorrections[axisType].First().Value < 29.5)
                                            {
                                                maxLinearCorrection.Remove(maxLinearCorrection.Last());
                                            }

                                            foreach (LinearCorrection sourceLinearCorrection in maxLinearCorrection)
                                            {
                                                // A missing match is tolerated here: that entry is
                                                // simply skipped. Example of the shift: source
                                                // position 12, value -0.5 and dMaxRange 5 give 6.5.
                                                var foundCorrection = newLinearCorrection.Find(viteeCorrectionRef => viteeCorrectionRef.Value == sourceLinearCorrection.Value);

                                                if (foundCorrection != null)
                                                {
                                                    foundCorrection.AxisPosition[axisTypePosition] =
                                                    (sourceLinearCorrection.AxisPosition[axisTypePosition] +
                                                        sourceLinearCorrection.Value) - dMaxRange;
                                                }

                                            }

                                            #endregion reverse operation for translation

                                            foreach (LinearCorrection sourceLinearCorrection in linearCorrection)
                                            {
                                                // The last pass writes each source position back
                                                // onto its matching entry, overwriting the shifts
                                                // above for matched entries. That same position is
                                                // then used for the geometry.
                                                double dValidPosition = sourceLinearCorrection.AxisPosition[axisTypePosition];

                                                newLinearCorrection.Find(viteeCorrectionRef => viteeCorrectionRef.Value == sourceLinearCorrection.Value).AxisPosition[axisTypePosition] = dValidPosition;

                                                // Loop to adjust in current geometry because geometry part of correction had not set it
                                                bool gotItRight;
                                                Direction direction = geometry.GetDirection((AxisType)axisType);

                                                // Sign rule: a CountMachining correction is accepted
                                                // only with a value of zero or more, any other type
                                                // only with a negative value. For example,
                                                // CountMachining with -0.2 is ignored, while another
                                                // type with -0.2 is used.
                                                if(sourceLinearCorrection.CorrectionType == EnumLinearCorrectionType.CountMachining)
                                                {
                                                    gotItRight = sourceLinearCorrection.Value >= 0;
                                                }
                                                else
                                                {
                                                    gotItRight = sourceLinearCorrection.Value < 0;
                                                }

                                                // Each accepted entry overwrites the geometry number
                                                // and direction position set by the one before, so
                                                // the last accepted entry in list order determines
                                                // them.
                                                if (gotItRight)
                                                {
                                                    geometry.SetGeometryNumber((AxisType)axisType, sourceLinearCorrection.CorrectorNumber);
                                                    direction.Position = dValidPosition;

                                                    // Out-of-range positions are clamped to the nearest
                                                    // bound and flagged as using the material count. For
                                                    // example, range [-3, 5] with position 7.2 gives 5,
                                                    // and position -4 gives -3.
                                                    if (direction.Position > dMaxRange || direction.Position < dMinRange)
                                                    {
                                                        geometry.SetInUseMaterialCount((AxisType)axisType, true);
                                                        if (direction.Position > dMaxRange)
                                                        {
                                                            direction.Position = dMaxRange;
                                                        }
                                                        else
                                                        {
                                                            direction.Position = dMinRange;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        geometry.SetInUseMaterialCount((AxisType)axisType, false);
                                                        // Reached only when no clamping was needed, once for
                                                        // each accepted in-range entry, using this axis's
                                                        // textTable entry.
                                                        ApplyCorrectorValues(geometry, textTable[axisType]);
                                                    }
                                                }
                                            }
                                            #endregion
                                        }
                                        else
                                        {
                                            #region no use the material count in the calculus
                                            // Without material count the corrections are used in
                                            // stored order, with no sorting and no trimming of the
                                            // last entry.
                                            LinearCorrection linearCorrection = geometry.LinearCorrections[axisType];
                                            geometry.SetLinearCorrectionPhase((AxisType)axisType, EnumLinearCorrectionPhase.Ramp1);

                                            // Assigns the geometry number and position from every
                                            // entry in turn, so after the loop the last entry's
                                            // values stand until an accepted entry in the loop
                                            // further down reassigns them.
                                            foreach (LinearCorrection sourceLinearCorrection in linearCorrection)
                                            {
                                                geometry.SetGeometryNumber((AxisType)axisType, sourceLinearCorrection.CorrectorNumber);
                                                geometry.GetDirection((AxisType)axisType).Position = sourceLinearCorrection.AxisPosition[(AxisType)axisType];

                                            }

                                            AxisType axisTypePosition = (AxisType)axisType;
                                            // viteeCorrection and maxViteeCorrection are read from
                                            // the same slot as linearCorrection. Entries are
                                            // matched by exact Value equality and shifted as in
                                            // the material-count branch: first to position plus
                                            // value, then, for found matches, minus dMaxRange.
                                            LinearCorrection viteeCorrection = geometry.LinearCorrections[axisType];
                                            // Reference position the Corrector
                                            foreach (LinearCorrection viteeCorrectionSrc in linearCorrection)
                                            {
                                                viteeCorrection.Find(viteeCorrectionRef => viteeCorrectionRef.Value == viteeCorrectionSrc.Value).AxisPosition[axisTypePosition] = viteeCorrectionSrc.AxisPosition[axisTypePosition] + viteeCorrectionSrc.Value;
                                            }

                                            // Reference position the Corrector
                                            LinearCorrection maxViteeCorrection = geometry.LinearCorrections[axisType];

                                            foreach (LinearCorrection viteeCorrectionSrc in maxViteeCorrection)
                                            {
                                                var foundCorrection = viteeCorrection.Find(viteeCorrectionRef => viteeCorrectionRef.Value == viteeCorrectionSrc.Value);

                                                if (foundCorrection != null)
                                                {
                                                    foundCorrection.AxisPosition[axisTypePosition] = (viteeCorrectionSrc.AxisPosition[axisTypePosition] + viteeCorrectionSrc.Value) - dMaxRange;
                                                }
                                            }

                                            // Loop to adjust in current geometry because geometry part of correction had not set it
                                            foreach (LinearCorrection viteeCorrectionSrc in linearCorrection)
                                            {
                                                bool bRightWay;
                                                // Same sign rule, clamping and flag handling as the
                                                // material-count branch: each accepted entry sets
                                                // the geometry number and a position clamped to
                                                // [dMinRange, dMaxRange], with the last accepted one
                                                // winning.
                                                double dValidPosition = viteeCorrectionSrc.AxisPosition[(AxisType)axisType];
                                                viteeCorrection.Find(viteeCorrectionRef => viteeCorrectionRef.Value == viteeCorrectionSrc.Value).AxisPosition[(AxisType)axisType] = dValidPosition;

                                                Direction direction = geometry.GetDirection((AxisType)axisType);

                                                if(viteeCorrectionSrc.CorrectionType == EnumLinearCorrectionType.CountMachining)
                                                {
                                                    bRightWay = viteeCorrectionSrc.Value >= 0;
                                                }
                                                else
                                                {
                                                    bRightWay = viteeCorrectionSrc.Value < 0;
                                                }

                                                if (bRightWay)
                                                {
                                                    geometry.SetGeometryNumber((AxisType)axisType, viteeCorrectionSrc.CorrectorNumber);
                                                    direction.Position = dValidPosition;

                                                    if (direction.Position > dMaxRange || direction.Position < dMinRange)
                                                    {
                                                        geometry.SetInUseMaterialCount((AxisType)axisType, true);
                                                        if (direction.Position > dMaxRange)
                                                        {
                                                            direction.Position = dMaxRange;
                                                        }
                                                        else
                                                        {
                                                            direction.Position = dMinRange;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        geometry.SetInUseMaterialCount((AxisType)axisType, false);
                                                        ApplyCorrectorValues(geometry, textTable[axisType]);
                                                    }
                                                }
                                            }

                                            #endregion
                                        }
                                        #endregion
                                    }
                                    else if (geometry.GetLinearCorrectionPhase((AxisType)axisType) == EnumLinearCorrectionPhase.End)
                                    {
                                        #region Linear correction is in Machined phase

                                        // End: when the axis fails the range check, its phase goes
                                        // back to Ramp1 and the method will return true. In both
                                        // variants the direction position is afterwards reset from
                                        // the first correction.
                                        if (_PartWithMaterialCount)
                                        {
                                            #region Use the material count in the calculus

                                            double dMin = 0;
                                            double dMax = 0;

                                            // A positive geometry number is used 1-based into the
                                            // Value table whatever the axis. Zero or a negative
                                            // number uses its absolute value directly as the index
                                            // into a table chosen by axis.
                                            if (geometry.GetGeometryNumber((AxisType)axisType) > 0)
                                            {
                                                dMin = MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.Value[geometry.GetGeometryNumber((AxisType)axisType) - 1].Min;
                                                dMax = MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.Value[geometry.GetGeometryNumber((AxisType)axisType) - 1].Max;
                                            }
                                            else
                                            {
                                                // The table is chosen by axisType minus one: 0
                                                // Value, 1 XRange, 2 ZRange, 3 YRange. Any other
                                                // value leaves dMin and dMax at 0, so only a
                                                // position of exactly 0 passes the check below.
                                                // Example: geometry number -2 on the axis whose
                                                // integer is 2 reads XRange[2].
                                                switch (axisType - 1)
                                                {
                                                    case 0:
                                                        dMin = MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.Value[Math.Abs(geometry.GetGeometryNumber((AxisType)axisType))].Min;
                                                        dMax = MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.Value[Math.Abs(geometry.GetGeometryNumber((AxisType)axisType))].Max;
                                                        break;
                                                    case 1:
                                                        dMin = MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.XRange[Math.Abs(geometry.GetGeometryNumber((AxisType)axisType))].Min;
                                                        dMax = MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.XRange[Math.Abs(geometry.GetGeometryNumber((AxisType)axisType))].Max;
                                                        break;
                                                    case 2:
                                                        dMin = MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.ZRange[Math.Abs(geometry.GetGeometryNumber((AxisType)axisType))].Min;
                                                        dMax = MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.ZRange[Math.Abs(geometry.GetGeometryNumber((AxisType)axisType))].Max;
                                                        break;
                                                    case 3:
                                                        dMin = MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.YRange[Math.Abs(geometry.GetGeometryNumber((AxisType)axisType))].Min;
                                                        dMax = MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.YRange[Math.Abs(geometry.GetGeometryNumber((AxisType)axisType))].Max;
                                                        break;
                                                }
                                            }

                                            // Sorting happens only when Direction.GetWay reports
                                            // MachineWay.Upper for the current position. It
                                            // decides which correction is First when the position
                                            // is reset at the end of this phase.
                                            if (Direction.GetWay(geometry.GetDirection((AxisType)axisType).Position) == MachineWay.Upper)
                                            {
                                                DocumentManager.GetInstance.BubbleSort(geometry.LinearCorrections[axisType]);
                                            }

                                            // A position outside [dMin, dMax] restarts the axis at
                                            // Ramp1 and requests another pass. For example, range
                                            // [-1, 2] with position 2.4 triggers it, while
                                            // position 1.9 does not.
                                            if (dMin > geometry.GetDirection((AxisType)axisType).Position || dMax < geometry.GetDirection((AxisType)axisType).Position)
                                            {
                                                geometry.SetLinearCorrectionPhase((AxisType)axisType, EnumLinearCorrectionPhase.Ramp1);
                                                bTreatmentAgain = true;
                                            }
                                            #endregion
                                        }
                                        else
                                        {
                                            #region Do not use material count in the calculus

                                            // Integer bounds taken from an offset entry of the
                                            // Value table. They stay 0 for geometry numbers up to
                                            // 25.
                                            int dMinZero = 0;
                                            int dMaxZero = 0;

                                            if (geometry.GetGeometryNumber((AxisType)(axisType)) > 25)
                                            {
                                                // Rounds away from zero: negatives use Floor, zero
                                                // and positives use Ceiling, so -2.3 becomes -3 and
                                                // 2.3 becomes 3. Geometry number 26 reads Value[0]
                                                // and 27 reads Value[1].
                                                dMinZero = MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.Value[geometry.GetGeometryNumber((AxisType)axisType) - 26].Min < 0 ? (int)Math.Floor(MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.Value[geometry.GetGeometryNumber((AxisType)axisType) - 26].Min) : (int)Math.Ceiling(MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.Value[geometry.GetGeometryNumber((AxisType)axisType) - 26].Min);
                                                dMaxZero = MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.Value[geometry.GetGeometryNumber((AxisType)axisType) - 26].Max < 0 ? (int)Math.Floor(MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.Value[geometry.GetGeometryNumber((AxisType)axisType) - 26].Max) : (int)Math.Ceiling(MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.Value[geometry.GetGeometryNumber((AxisType)axisType) - 26].Max);
                                            }
                                            else
                                            {
                                                dMinZero = 0;
                                                dMaxZero = 0;
                                            }

                                            // The geometry number is used 1-based here with no
                                            // sign check, so it has to be at least 1 for the index
                                            // to exist. dMinIncTool is |dMinZero| minus that
                                            // entry's Min, and dMaxIncTool is |dMaxZero| plus its
                                            // Max.
                                            double dMinIncTool = (Math.Abs(dMinZero) - MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.Value[geometry.GetGeometryNumber((AxisType)axisType) - 1].Min);
                                            double dMaxIncTool = (Math.Abs(dMaxZero) + MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.Value[geometry.GetGeometryNumber((AxisType)axisType) - 1].Max);

                                            // dMaxReference uses the same expression as
                                            // dMaxIncTool, so the first test reduces to position >
                                            // dMaxRange + dMinIncTool and the second to position >
                                            // dMaxRange.
                                            double dMaxReference = (Math.Abs(dMaxZero) + MachineConfiguration.GetInstance.GeneralSettings.CorrectorsRanges.Value[geometry.GetGeometryNumber((AxisType)axisType) - 1].Max);

                                            // Worked example: geometry number 3, Value[2] = [-1,
                                            // 2], dMaxRange 5 give dMinIncTool 1 and dMaxIncTool =
                                            // dMaxReference = 2. Position 6.5 gives 8.5 > 8 and
                                            // takes this branch. Position 5.5 gives 7.5, which
                                            // fails here but exceeds 7 in the next test. Position
                                            // 4 passes both and stays End.
                                            if (geometry.GetDirection((AxisType)axisType).Position + dMaxReference > dMaxRange + dMaxIncTool + dMinIncTool)
                                            {
                                                geometry.SetLinearCorrectionPhase((AxisType)axisType, EnumLinearCorrectionPhase.Ramp1);
                                                bTreatmentAgain = true;
                                            }
                                            else if (geometry.GetDirection((AxisType)axisType).Position + dMaxReference > dMaxRange + dMaxIncTool)
                                            {
                                                // Whichever way this test goes, the axis ends in
                                                // Ramp1 with another pass requested.
                                                if (geometry.GetDirection((AxisType)axisType).Position - dMaxReference < dMinRange)
                                                {
                                                    geometry.SetLinearCorrectionPhase((AxisType)axisType, EnumLinearCorrectionPhase.Ramp1);
                                                }

                                                geometry.SetLinearCorrectionPhase((AxisType)axisType, EnumLinearCorrectionPhase.Ramp1);
                                                bTreatmentAgain = true;
                                            }
                                            #endregion
                                        }

                                        // Runs for every End-phase axis, whatever the checks above
                                        // decided: the direction position is reset to the first
                                        // correction's position on this axis, which follows sorted
                                        // order when the Upper sort ran. An empty list leaves the
                                        // position unchanged.
                                        if (geometry.LinearCorrections[axisType].Count > 0)
                                        {
                                            geometry.GetDirection((AxisType)axisType).Position = geometry.LinearCorrections[axisType].First().AxisPosition[(AxisType)axisType];
                                        }
                                        #endregion
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // True when at least one End-phase axis was sent back to Ramp1, telling the caller the
            // corrections must be treated again.
            return bTreatmentAgain;
        }
        #endregion


        #endregion Public Methods

    }
}  // namespace Obnotec.TISIS.MachineBackend.ToolsManagementIso
