/*
 * Builds an offset table from a catalog tool's geometry and applies it to a tool, but only when
 * the value Holder136 gives for the catalog lies in a range whose upper bound comes from
 * currentMachine; otherwise only the closing call at the end runs. With no targetTool, a new Tool
 * is created and configured, its corrector number is counted from the existing tools, and
 * WriteCorrector is passed to the application's dispatcher. The table is then filled with
 * key-ordered Offset entries from the geometry's corrector values and from correctorsByAxis, and
 * with per-axis values gated by machine flags. It is then handed to ApplyOffsetsToTool, and
 * ApplyCorrectorOffset is queued last. ArticleContext and CorrectorGeometryContext carry the
 * shared state that these delegates read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;
using Position = Obnotec.TISIS.Database.Position;

namespace Obnotec.TISIS.MachineBackend.ToolsManagement
{
    public static partial class ToolsManager
    {
        /// <summary>
        /// machine is used only to find the first Position for a newly created tool; toolCatalog
        /// feeds the range gate and a fallback value. correctorsByAxis supplies extra per-axis
        /// offsets and may replace the X, Y and Z scale factors. targetTool decides whether a tool
        /// is created here or an existing one is reused.
        /// </summary>
        private static void UpdateToolCorrectors(Machine machine,
            Obnotec.DNCLib.Part.Data.ToolCatalog toolCatalog,
            Obnotec.DNCLib.Part.Data.ToolArticle toolArticle,
            Obnotec.DNCLib.Part.Data.Tool tool,
            Obnotec.DNCLib.Part.Data.Geometry geometry,
            Tool targetTool,
            Dictionary<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis, List<CorrectorNumberInformation>> correctorsByAxis)
        {
            // The article and bound tool live here rather than in locals because MatchesArticle
            // and MatchesArticleAt are passed as predicates and read this object when the lookups
            // run.
            ArticleContext articleContext = new ArticleContext();
            articleContext.Article = toolArticle;
            // The three scale factors start from values read from ResourceBlobReader. The axis
            // loop below may replace them, and the X, Y and Z blocks later multiply machine values
            // by them. If several correctorsByAxis entries share a direction, the one enumerated
            // last sets the factor.
            double xScale = Holders.ResourceBlobReader.ReadDouble(1608);
            double yScale = Holders.ResourceBlobReader.ReadDouble(1616);
            double zScale = Holders.ResourceBlobReader.ReadDouble(1624);

            // Range gate: Holder136 is evaluated twice, once for each bound. When the value falls
            // outside the range, the whole update is skipped and only the call at the end of the
            // method runs.
            if (Holders.Holder136.Invoke(toolCatalog) >= Holders.ResourceBlobReader.ReadInt32(1632) &&
                Holders.Holder136.Invoke(toolCatalog) <= Holders.InstanceHolder1248.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)))
            {
                // Linking correctorContext to articleContext lets MatchesCorrector and
                // ApplyCorrectorOffset reach both the article and the bound tool.
                CorrectorGeometryContext correctorContext = new CorrectorGeometryContext();
                correctorContext.ArticleContext = articleContext;
                // When this returns null, neither WriteCorrector nor ApplyCorrectorOffset is
                // queued. The offset table is still built and applied to the tool.
                System.Windows.Application application = Holders.InstanceHolder0925.Call();
                Position position;
                double baseValue;
                // List<Offset>.Enumerator is a struct, so both insertion loops pass it by ref to
                // the helpers. Passing it by value would advance a copy and never move the loop
                // forward.
                List<Offset>.Enumerator offsetEnumerator;

                // A null targetTool means a new Tool is built from the catalog data. Otherwise the
                // given tool is used as it stands and no corrector number is written.
                if (targetTool == null)
                {
                    CorrectorWriteContext writeContext = new CorrectorWriteContext();
                    writeContext.GeometryContext = correctorContext;
                    // The new tool is stored in articleContext before it is configured, so
                    // ApplyOffsetsToTool and the later geometry count use this same instance.
                    Tool boundTool = Holders.SingletonHolder025.Call();
                    articleContext.BoundTool = boundTool;
                    Holders.SingletonHolder1014.Invoke(boundTool, currentMachine);
                    // When Holder0302 of the article is below a threshold from ResourceBlobReader,
                    // a fixed value read from there is used. Otherwise the value that passed the
                    // range gate is used.
                    Holders.InstanceHolder1396.Invoke(boundTool,
                        Holders.Holder0302.Invoke(articleContext.Article) < Holders.ResourceBlobReader.ReadInt32(1636)
                            ? Holders.ResourceBlobReader.ReadInt32(1640)
                            : Holders.Holder136.Invoke(toolCatalog));
                    Holders.InstanceHolder0844.Invoke(boundTool, Holders.InstanceHolder1084.Invoke(tool));
                    Holders.Holder126.Invoke(boundTool, Holders.SingletonHolder1222.Invoke(tool));
                    // Derived as article value a times a factor F read from ResourceBlobReader,
                    // plus tool value t; e.g. a = 2 gives 2·F + t.
                    Holders.InstanceHolder3.Invoke(boundTool,
                        Holders.Holder0302.Invoke(articleContext.Article) * Holders.ResourceBlobReader.ReadInt32(1644) + Holders.InstanceHolder0106.Invoke(tool));

                    // FirstOrDefault yields null when no Position in the machine's list matches
                    // the article, which selects the else branch below.
                    Position firstPosition = Holders.SupplierPortal.Invoke(Holders.SingletonHolder0914.Invoke(Holders.LocationMap.Invoke(machine)))
                        .FirstOrDefault(new Func<Position, bool>(articleContext.MatchesArticle));
                    if (firstPosition != null)
                    {
                        // With a matching position the value follows the same pattern as above:
                        // the position's value times a factor, plus the tool value.
                        Holders.SingletonHolder0584.Invoke(boundTool,
                            Holders.SingletonHolder1392.Invoke(firstPosition) * Holders.ResourceBlobReader.ReadInt32(1648) + Holders.InstanceHolder0106.Invoke(tool));
                    }
                    else
                    {
                        // Without a matching position only the tool's own value is written, with
                        // no position component.
                        Holders.SingletonHolder0584.Invoke(boundTool, Holders.InstanceHolder0106.Invoke(tool));
                    }
                    Holders.SingletonHolder39.Invoke(boundTool, Holders.Holder1162.Invoke(tool));

                    // The corrector number starts at a base value from ResourceBlobReader and
                    // grows by one step for each enumerated tool until one has a strictly greater
                    // Holder0162 value than the new tool. With tool values 1, 4, 4, 9 and a new
                    // value of 4, three tools are counted, giving base + 3·step. Equal values do
                    // not stop the count.
                    writeContext.CorrectorNumber = Holders.ResourceBlobReader.ReadInt32(1652);
                    IEnumerator<Tool> toolEnumerator = Holders.SingletonHolder79.Invoke(Holders.InstanceHolder0114.Call());
                    // The finally releases the enumerator through Holder0802 even if a helper call
                    // throws mid-loop.
                    try
                    {
                        while (Holders.InstanceHolder0476.Invoke(toolEnumerator))
                        {
                            if (Holders.Holder0162.Invoke(Holders.SingletonHolder38.Invoke(toolEnumerator)) > Holders.Holder0162.Invoke(boundTool))
                            {
                                break;
                            }
                            writeContext.CorrectorNumber += Holders.ResourceBlobReader.ReadInt32(1656);
                        }
                    }
                    finally
                    {
                        if (toolEnumerator != null)
                        {
                            Holders.Holder0802.Invoke(toolEnumerator);
                        }
                    }

                    // writeContext has captured the final CorrectorNumber, so this hand-off must
                    // come after the counting loop. The priority is an integer from
                    // ResourceBlobReader cast to DispatcherPriority.
                    if (application != null)
                    {
                        Holders.InstanceHolder0756.Invoke(Holders.SingletonHolder1373.Invoke(application),
                            (System.Windows.Threading.DispatcherPriority)Holders.ResourceBlobReader.ReadInt32(1660),
                            new Action(writeContext.WriteCorrector));
                    }
                }
                else
                {
                    // Reusing the caller's tool: every later step writes to it instead of a new
                    // instance.
                    articleContext.BoundTool = targetTool;
                }

                // offsetTable is stored in correctorContext before any predicate or dispatcher
                // callback that reads BoundGeometry is used. It then takes currentMachine and
                // three geometry values.
                var offsetTable = Holders.WaybillPrinter.Call();
                correctorContext.BoundGeometry = offsetTable;
                Holders.InstanceHolder1267.Invoke(offsetTable, currentMachine);
                Holders.InstanceHolder1417.Invoke(offsetTable, Holders.InstanceHolder1142.Invoke(geometry));
                Holders.Holder0922.Invoke(offsetTable, Holders.InstanceHolder1004.Invoke(geometry));
                Holders.OffsetValueSetter.Invoke(offsetTable, Holders.SingletonHolder0854.Invoke(geometry));
                // The flag passed is whether "ConsumerConsents result > threshold", turned into 1
                // or 0, equals an integer from ResourceBlobReader. If that integer is 1, the flag
                // is true exactly when the threshold is exceeded; if it is 0, the flag is true
                // exactly when it is not.
                Holders.InstanceHolder0536.Invoke(offsetTable,
                    (Holders.ConsumerConsents.Invoke(Holders.StoreLocator.Invoke(geometry)) > Holders.ResourceBlobReader.ReadInt32(1664) ? 1 : 0) == Holders.ResourceBlobReader.ReadInt32(1668));

                // Each corrector value of the geometry may become one Offset in the table.
                IEnumerator<Obnotec.DNCLib.Part.Data.CorrectorValue> correctorValues = Holders.Sentinel10.Invoke(Holders.StoreLocator.Invoke(geometry));
                try
                {
                    while (Holders.InstanceHolder0476.Invoke(correctorValues))
                    {
                        Obnotec.DNCLib.Part.Data.CorrectorValue correctorValue = Holders.SingletonHolder1375.Invoke(correctorValues);
                        // Both of the value's numbers must lie within ranges whose upper bounds
                        // come from currentMachine's InstanceHolder0534 result. A value that fails
                        // either check is skipped with no error.
                        if (Holders.InstanceHolder9.Invoke(correctorValue) >= Holders.ResourceBlobReader.ReadInt32(1672) &&
                            Holders.InstanceHolder9.Invoke(correctorValue) <= Holders.InstanceHolder1248.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)) &&
                            Holders.SingletonHolder0623.Invoke(correctorValue) >= Holders.ResourceBlobReader.ReadInt32(1676) &&
                            Holders.SingletonHolder0623.Invoke(correctorValue) <= Holders.SingletonHolder116.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)))
                        {
                            Offset offset = Holders.Holder120.Call();
                            Holders.InstanceHolder66.Invoke(offset, Holders.InstanceHolder9.Invoke(correctorValue));
                            Holders.ConstantsHolder62.Invoke(offset, Holders.SingletonHolder0623.Invoke(correctorValue));
                            // Ordered insertion: the index starts at a base from
                            // ResourceBlobReader and steps once for each existing offset whose
                            // InstanceHolder0334 key is lower than the new one. It stops at the
                            // first key that is equal or greater. With keys 2, 5, 8 and a new key
                            // 5, one step is taken, so the new offset lands before the existing 5.
                            // A table already ordered by that key stays ordered.
                            int insertIndex = Holders.ResourceBlobReader.ReadInt32(1680);
                            offsetEnumerator = Holders.InstanceHolder09.Invoke(Holders.InstanceHolder1057.Invoke(offsetTable));
                            try
                            {
                                while (Holders.InstanceHolder0686.Call(ref offsetEnumerator))
                                {
                                    if (Holders.InstanceHolder0334.Invoke(Holders.InstanceHolder0102.Call(ref offsetEnumerator)) >= Holders.InstanceHolder0334.Invoke(offset))
                                    {
                                        break;
                                    }
                                    insertIndex += Holders.ResourceBlobReader.ReadInt32(1684);
                                }
                            }
                            finally
                            {
                                // Disposed in the finally so an exception from the key lookups
                                // still ends the enumeration.
                                offsetEnumerator.Dispose();
                            }
                            Holders.Holder1142.Invoke(Holders.InstanceHolder1057.Invoke(offsetTable), insertIndex, offset);
                        }
                    }
                }
                finally
                {
                    if (correctorValues != null)
                    {
                        Holders.Holder0802.Invoke(correctorValues);
                    }
                }

                // Each axis entry can add at most one offset and may replace that axis's scale
                // factor. The struct enumerator is advanced and read by ref.
                Dictionary<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis, List<CorrectorNumberInformation>>.Enumerator axisEnumerator = Holders.InstanceHolder0742.Invoke(correctorsByAxis);
                try
                {
                    while (Holders.InstanceHolder942.Call(ref axisEnumerator))
                    {
                        KeyValuePair<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis, List<CorrectorNumberInformation>> entry = Holders.SingletonHolder60.Call(ref axisEnumerator);
                        AxisCorrector axisCorrector = new AxisCorrector();
                        // The filter delegate is created on first use and cached in
                        // CorrectorFilter, so every entry reuses the same instance bound to
                        // correctorContext. The first matching corrector in the entry's list is
                        // taken.
                        axisCorrector.Corrector = Holders.InstanceHolder1423.Call(ref entry).FirstOrDefault(
                            correctorContext.CorrectorFilter ?? (correctorContext.CorrectorFilter = new Func<CorrectorNumberInformation, bool>(correctorContext.MatchesCorrector)));
                        // An axis with no matching corrector contributes neither a scale nor an
                        // offset.
                        if (axisCorrector.Corrector == null)
                        {
                            continue;
                        }

                        axisCorrector.TargetAxis = Holders.InstanceHolder1254.Call(ref entry);
                        if (Holders.InstanceHolder552.Invoke(axisCorrector.TargetAxis) >= Holders.ResourceBlobReader.ReadInt32(1688) &&
                            Holders.InstanceHolder552.Invoke(axisCorrector.TargetAxis) <= Holders.InstanceHolder1248.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)))
                        {
                            // Axis data is looked up at the axis value minus an offset from
                            // ResourceBlobReader, then filtered with MatchesAxisInfo. A null
                            // result leaves the scale factors unchanged.
                            AxisInfos axisInfo = Holders.SingletonHolder133.Invoke(
                                    Holders.InstanceHolder1335.Invoke(
                                        Holders.InstanceHolder0224.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)),
                                        Holders.InstanceHolder552.Invoke(axisCorrector.TargetAxis) - Holders.ResourceBlobReader.ReadInt32(1692)))
                                .FirstOrDefault(new Func<AxisInfos, bool>(axisCorrector.MatchesAxisInfo));
                            if (axisInfo != null)
                            {
                                // Only the X, Y and Z directions change a factor: a numerator from
                                // ResourceBlobReader divided by the axis info's
                                // SingletonHolder1414 value. A divisor of zero gives an infinite
                                // or NaN double rather than an exception.
                                switch (Holders.AxisDirectionReader.Invoke(axisCorrector.TargetAxis))
                                {
                                    case Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection.X: { xScale = Holders.ResourceBlobReader.ReadDouble(1696) / Holders.SingletonHolder1414.Invoke(axisInfo); break; }
                                    case Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection.Y: { yScale = Holders.ResourceBlobReader.ReadDouble(1704) / Holders.SingletonHolder1414.Invoke(axisInfo); break; }
                                    case Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection.Z: { zScale = Holders.ResourceBlobReader.ReadDouble(1712) / Holders.SingletonHolder1414.Invoke(axisInfo); break; }
                                }
                            }

                            // An axis offset is added only when no existing offset matches it
                            // through MatchesAxisOffset, which prevents duplicates from the
                            // corrector-value pass. The axis value and the corrector number must
                            // also fall within machine-bounded ranges.
                            if (Holders.InstanceHolder1057.Invoke(offsetTable).FirstOrDefault(new Func<Offset, bool>(axisCorrector.MatchesAxisOffset)) == null &&
                                Holders.InstanceHolder552.Invoke(axisCorrector.TargetAxis) >= Holders.ResourceBlobReader.ReadInt32(1720) &&
                                Holders.InstanceHolder552.Invoke(axisCorrector.TargetAxis) <= Holders.InstanceHolder1248.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)) &&
                                Holders.CorrectorNumberReader.Invoke(axisCorrector.Corrector) >= Holders.ResourceBlobReader.ReadInt32(1724) &&
                                Holders.CorrectorNumberReader.Invoke(axisCorrector.Corrector) <= Holders.SingletonHolder116.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)))
                            {
                                Offset axisOffset = Holders.Holder120.Call();
                                Holders.InstanceHolder66.Invoke(axisOffset, Holders.InstanceHolder552.Invoke(axisCorrector.TargetAxis));
                                Holders.ConstantsHolder62.Invoke(axisOffset, Holders.CorrectorNumberReader.Invoke(axisCorrector.Corrector));
                                // Same ordered insertion as for corrector values: the new offset
                                // goes before the first existing one with an equal or greater key.
                                int axisInsertIndex = Holders.ResourceBlobReader.ReadInt32(1728);
                                offsetEnumerator = Holders.InstanceHolder09.Invoke(Holders.InstanceHolder1057.Invoke(offsetTable));
                                try
                                {
                                    while (Holders.InstanceHolder0686.Call(ref offsetEnumerator))
                                    {
                                        if (Holders.InstanceHolder0334.Invoke(Holders.InstanceHolder0102.Call(ref offsetEnumerator)) >= Holders.InstanceHolder0334.Invoke(axisOffset))
                                        {
                                            break;
                                        }
                                        axisInsertIndex += Holders.ResourceBlobReader.ReadInt32(1732);
                                    }
                                }
                                finally
                                {
                                    offsetEnumerator.Dispose();
                                }
                                Holders.Holder1142.Invoke(Holders.InstanceHolder1057.Invoke(offsetTable), axisInsertIndex, axisOffset);
                            }
                        }
                    }
                }
                finally
                {
                    axisEnumerator.Dispose();
                }

                // A null position makes every axis block below fall back to a base value from
                // ResourceBlobReader.
                position = Holders.SingletonHolder1353.Call().FirstOrDefault(new Func<Position, bool>(articleContext.MatchesArticleAt));

                // Each machine flag gates one block. The primary slot gets base + article + tool +
                // geometry components, e.g. 10 + 2 + 3 + 0.5 = 15.5. Two further slots get machine
                // values times this axis's scale factor, and a fourth gets a constant.
                if (Holders.SingletonHolder22.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)))
                {
                    if (position != null)
                    {
                        baseValue = Holders.InstanceHolder0335.Invoke(position);
                    }
                    else
                    {
                        baseValue = Holders.ResourceBlobReader.ReadDouble(1736);
                    }
                    Holders.SingletonHolder050.Invoke(Holders.SingletonHolder084.Invoke(offsetTable),
                        baseValue + Holders.InstanceHolder1074.Invoke(Holders.SingletonHolder065.Invoke(articleContext.Article))
                        + Holders.InstanceHolder1074.Invoke(Holders.Sentinel01.Invoke(tool))
                        + Holders.InstanceHolder0194.Invoke(geometry));
                    Holders.SingletonHolder050.Invoke(Holders.SecondaryOffsetReader.Invoke(offsetTable), Holders.InstanceHolder051.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)) * xScale);
                    Holders.SingletonHolder050.Invoke(Holders.SingletonHolder1232.Invoke(offsetTable), Holders.InstanceHolder0182.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)) * xScale);
                    Holders.SingletonHolder050.Invoke(Holders.InstanceHolder1125.Invoke(offsetTable), Holders.ResourceBlobReader.ReadDouble(1744));
                }

                // Same pattern as the first block, with the Y-side readers and yScale.
                if (Holders.InstanceHolder1048.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)))
                {
                    if (position != null)
                    {
                        baseValue = Holders.InstanceHolder0385.Invoke(position);
                    }
                    else
                    {
                        baseValue = Holders.ResourceBlobReader.ReadDouble(1752);
                    }
                    Holders.OffsetValueWriter.Invoke(Holders.SingletonHolder084.Invoke(offsetTable),
                        baseValue + Holders.InstanceHolder0972.Invoke(Holders.SingletonHolder065.Invoke(articleContext.Article))
                        + Holders.InstanceHolder0972.Invoke(Holders.Sentinel01.Invoke(tool))
                        + Holders.SingletonHolder0054.Invoke(geometry));
                    Holders.OffsetValueWriter.Invoke(Holders.SecondaryOffsetReader.Invoke(offsetTable), Holders.InstanceHolder051.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)) * yScale);
                    Holders.OffsetValueWriter.Invoke(Holders.SingletonHolder1232.Invoke(offsetTable), Holders.InstanceHolder0182.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)) * yScale);
                    Holders.OffsetValueWriter.Invoke(Holders.InstanceHolder1125.Invoke(offsetTable), Holders.ResourceBlobReader.ReadDouble(1760));
                }

                // Same pattern again, with the Z-side readers and zScale.
                if (Holders.InstanceHolder1255.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)))
                {
                    if (position != null)
                    {
                        baseValue = Holders.InstanceHolder53.Invoke(position);
                    }
                    else
                    {
                        baseValue = Holders.ResourceBlobReader.ReadDouble(1768);
                    }
                    Holders.Holder113.Invoke(Holders.SingletonHolder084.Invoke(offsetTable),
                        baseValue + Holders.InstanceHolder015.Invoke(Holders.SingletonHolder065.Invoke(articleContext.Article))
                        + Holders.InstanceHolder015.Invoke(Holders.Sentinel01.Invoke(tool))
                        + Holders.InstanceHolder1252.Invoke(geometry));
                    Holders.Holder113.Invoke(Holders.SecondaryOffsetReader.Invoke(offsetTable), Holders.InstanceHolder051.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)) * zScale);
                    Holders.Holder113.Invoke(Holders.SingletonHolder1232.Invoke(offsetTable), Holders.InstanceHolder0182.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)) * zScale);
                    Holders.Holder113.Invoke(Holders.InstanceHolder1125.Invoke(offsetTable), Holders.ResourceBlobReader.ReadDouble(1776));
                }

                // Unlike the first three blocks, this one uses no position base, article or tool
                // component and no scaling. The geometry value goes straight into the primary
                // slot.
                if (Holders.InstanceHolder114.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)))
                {
                    Holders.InstanceHolder110.Invoke(Holders.SingletonHolder084.Invoke(offsetTable), Holders.InstanceHolder632.Invoke(geometry));
                    Holders.InstanceHolder110.Invoke(Holders.SecondaryOffsetReader.Invoke(offsetTable), Holders.InstanceHolder051.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)));
                    Holders.InstanceHolder110.Invoke(Holders.SingletonHolder1232.Invoke(offsetTable), Holders.InstanceHolder0182.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)));
                    Holders.InstanceHolder110.Invoke(Holders.InstanceHolder1125.Invoke(offsetTable), Holders.ResourceBlobReader.ReadDouble(1784));
                }

                // Same unscaled pattern as the block above, with its own geometry value.
                if (Holders.SingletonHolder1185.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)))
                {
                    Holders.InstanceHolder0482.Invoke(Holders.SingletonHolder084.Invoke(offsetTable), Holders.Holder049.Invoke(geometry));
                    Holders.InstanceHolder0482.Invoke(Holders.SecondaryOffsetReader.Invoke(offsetTable), Holders.InstanceHolder051.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)));
                    Holders.InstanceHolder0482.Invoke(Holders.SingletonHolder1232.Invoke(offsetTable), Holders.InstanceHolder0182.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)));
                    Holders.InstanceHolder0482.Invoke(Holders.InstanceHolder1125.Invoke(offsetTable), Holders.ResourceBlobReader.ReadDouble(1792));
                }

                // Only the primary slot is set under this flag.
                if (Holders.InstanceHolder37.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)))
                {
                    Holders.Holder0762.Invoke(Holders.SingletonHolder084.Invoke(offsetTable), Holders.SingletonHolder0854.Invoke(geometry));
                }

                // Runs after every slot has been written, so the tool receives the complete table.
                ApplyOffsetsToTool(articleContext.BoundTool, offsetTable);

                // For each enabled flag, two calls take a key from ResourceStringReader and a
                // boolean that is true when the integer read from ResourceBlobReader is nonzero.
                // The last flag gets only the first of the two calls.
                if (Holders.SingletonHolder22.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)))
                {
                    Holders.InstanceHolder0542.Call(offsetTable, Holders.ResourceStringReader.ReadString(459), Holders.ResourceBlobReader.ReadInt32(1800) != 0);
                    Holders.ConstantsHolder58.Call(offsetTable, Holders.ResourceStringReader.ReadString(459), Holders.ResourceBlobReader.ReadInt32(1804) != 0);
                }
                if (Holders.InstanceHolder1048.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)))
                {
                    Holders.InstanceHolder0542.Call(offsetTable, Holders.ResourceStringReader.ReadString(462), Holders.ResourceBlobReader.ReadInt32(1808) != 0);
                    Holders.ConstantsHolder58.Call(offsetTable, Holders.ResourceStringReader.ReadString(462), Holders.ResourceBlobReader.ReadInt32(1812) != 0);
                }
                if (Holders.InstanceHolder1255.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)))
                {
                    Holders.InstanceHolder0542.Call(offsetTable, Holders.ResourceStringReader.ReadString(465), Holders.ResourceBlobReader.ReadInt32(1816) != 0);
                    Holders.ConstantsHolder58.Call(offsetTable, Holders.ResourceStringReader.ReadString(465), Holders.ResourceBlobReader.ReadInt32(1820) != 0);
                }
                if (Holders.InstanceHolder114.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)))
                {
                    Holders.InstanceHolder0542.Call(offsetTable, Holders.ResourceStringReader.ReadString(468), Holders.ResourceBlobReader.ReadInt32(1824) != 0);
                    Holders.ConstantsHolder58.Call(offsetTable, Holders.ResourceStringReader.ReadString(468), Holders.ResourceBlobReader.ReadInt32(1828) != 0);
                }
                if (Holders.SingletonHolder1185.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)))
                {
                    Holders.InstanceHolder0542.Call(offsetTable, Holders.ResourceStringReader.ReadString(471), Holders.ResourceBlobReader.ReadInt32(1832) != 0);
                    Holders.ConstantsHolder58.Call(offsetTable, Holders.ResourceStringReader.ReadString(471), Holders.ResourceBlobReader.ReadInt32(1836) != 0);
                }
                if (Holders.InstanceHolder37.Invoke(Holders.InstanceHolder0534.Invoke(currentMachine)))
                {
                    Holders.InstanceHolder0542.Call(offsetTable, Holders.ResourceStringReader.ReadString(474), Holders.ResourceBlobReader.ReadInt32(1840) != 0);
                }

                // Called once every value and flag on the table has been set.
                Holders.Holder025.Invoke(offsetTable);

                // ApplyCorrectorOffset reads this index. It counts the bound tool's geometries
                // whose SubscriptionPlans value is below the table's and stops at the first equal
                // or greater one. With values 1, 3, 6 and a table value of 3, one step is counted.
                correctorContext.CorrectorIndex = Holders.ResourceBlobReader.ReadInt32(1844);
                IEnumerator<Geometry> geometryEnumerator = Holders.InstanceHolder0044.Invoke(Holders.InstanceHolder056.Invoke(articleContext.BoundTool));
                try
                {
                    while (Holders.InstanceHolder0476.Invoke(geometryEnumerator))
                    {
                        if (Holders.SubscriptionPlans.Invoke(Holders.InstanceHolder0043.Invoke(geometryEnumerator)) >= Holders.SubscriptionPlans.Invoke(offsetTable))
                        {
                            break;
                        }
                        correctorContext.CorrectorIndex += Holders.ResourceBlobReader.ReadInt32(1848);
                    }
                }
                finally
                {
                    if (geometryEnumerator != null)
                    {
                        Holders.Holder0802.Invoke(geometryEnumerator);
                    }
                }

                // Queued last so the callback sees the finished table and CorrectorIndex. As
                // before, nothing is queued when application is null.
                if (application != null)
                {
                    Holders.InstanceHolder0756.Invoke(Holders.SingletonHolder1373.Invoke(application),
                        (System.Windows.Threading.DispatcherPriority)Holders.ResourceBlobReader.ReadInt32(1852),
                        new Action(correctorContext.ApplyCorrectorOffset));
                }
            }

            // Runs whether or not the range gate passed. The boolean is true when the integer from
            // ResourceBlobReader is nonzero.
            Holders.SingletonHolder0152.Call(Holders.ResourceBlobReader.ReadInt32(1856) != 0);
        }
    }
}
