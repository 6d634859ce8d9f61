/*
 * Reconciles one tool's geometry record and the machine's per-channel corrector table with the
 * correction data selected for a part. When UseMultiCorrector is set, it walks a snapshot of the
 * geometry's offsets and drops every offset that neither the selected geometry's correctors nor
 * the channel corrector groups still claim, overwriting that offset's corrector slot with values
 * read from the resource blob. Otherwise it derives the tool's corrector number and tool code,
 * adds missing offsets from both sources, and picks per-axis wear scales from the channel axis
 * infos. It then rewrites nominal values, wear limits and wear inside a BeginUpdate/EndUpdate
 * bracket. The shared context carries the selected tool, geometry and article that every matching
 * predicate reads, so it is filled before any lookup runs.
 */
using System.Collections.Generic;
using System.Linq;
using Holders;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.MachineBackend.Data;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;
using Obnotec.TISIS.MachineBackend.Wrapper;

namespace Obnotec.TISIS.MachineBackend.ToolsManagement
{
    public static partial class ToolsManager
    {

        #region Local functions

        /// <summary>
        /// Works on the static currentMachine corrector table and edits iGeometry.Offsets in place;
        /// machine is read only in the single-corrector branch. CorrectorGroupPerChannel maps each
        /// channel axis to its candidate corrector numbers.
        /// </summary>
        private static void UpdateToolCorrectors(Obnotec.TISIS.MachineBackend.Data.MachineDataBase.Machine machine, Tool tool, Geometry iGeometry, Obnotec.DNCLib.Part.Data.ToolArticle iArticle, Obnotec.DNCLib.Part.Data.Tool corrections, Obnotec.DNCLib.Part.Data.Geometry geometry, Dictionary<Axis, List<CorrectorNumberInformation>> CorrectorGroupPerChannel, bool UseMultiCorrector)
        {
            // The predicates passed to FirstOrDefault below are method groups on this context, so
            // SelectedTool, SelectedGeometry and ArticleRef must be assigned before the first
            // lookup.
            var context = new ToolCorrectionContext();
            context.SelectedTool = corrections;
            context.SelectedGeometry = geometry;
            context.ArticleRef = iArticle;

            // Starting wear scales from the blob; they hold for any direction whose channel axis
            // info is not found in the group pass, and they scale the wear limits only when a
            // nominal value changes.
            double scaleX = ResourceBlobReader.ReadDouble(1860);
            double scaleY = ResourceBlobReader.ReadDouble(1868);
            double scaleZ = ResourceBlobReader.ReadDouble(1876);

            if (UseMultiCorrector)
            {
                // ToList takes a snapshot because an unclaimed offset is removed from
                // iGeometry.Offsets at the end of the body, which must not alter the sequence
                // being enumerated.
                foreach (Offset offset in iGeometry.Offsets.ToList())
                {
                    // The flag starts from a blob value and is overwritten with another blob value
                    // on the first match, so a later match cannot undo it.
                    bool found = ResourceBlobReader.ReadInt32(1884) != 0;
                    foreach (Obnotec.DNCLib.Part.Data.CorrectorValue corrector in context.SelectedGeometry.Correctors)
                    {
                        if (corrector.Axis == offset.Axis && corrector.Number == offset.Number)
                        {
                            found = ResourceBlobReader.ReadInt32(1888) != 0;
                            break;
                        }
                    }

                    // Second chance for the offset: a channel group claims it only if the group's
                    // first entry accepted by MatchesToolCorrector has the same channel number as
                    // the group key and the same corrector number; later accepted entries in that
                    // group are never compared.
                    if (!found)
                    {
                        foreach (KeyValuePair<Axis, List<CorrectorNumberInformation>> group in CorrectorGroupPerChannel)
                        {
                            CorrectorNumberInformation information = group.Value.FirstOrDefault(context.MatchesToolCorrector);
                            if (information != null
                                && group.Key.Number == offset.Axis
                                && information.Number == offset.Number)
                            {
                                found = ResourceBlobReader.ReadInt32(1892) != 0;
                                break;
                            }
                        }
                    }

                    // An unclaimed offset has its ToolCode and ToolInfo slots overwritten with
                    // blob values, plus Length and Wear for each axis the corrector table has (A
                    // gets Length only). Channel and corrector numbers become array indices by
                    // subtracting blob-read bases.
                    if (!found)
                    {
                        currentMachine.Correctors.Channels[offset.Axis - ResourceBlobReader.ReadInt32(1896)].Tools[offset.Number - ResourceBlobReader.ReadInt32(1900)].ToolCode.Value = ResourceBlobReader.ReadDouble(1904);
                        currentMachine.Correctors.Channels[offset.Axis - ResourceBlobReader.ReadInt32(1912)].Tools[offset.Number - ResourceBlobReader.ReadInt32(1916)].ToolInfo.Value = ResourceBlobReader.ReadDouble(1920);
                        if (currentMachine.Correctors.HasX)
                        {
                            currentMachine.Correctors.Channels[offset.Axis - ResourceBlobReader.ReadInt32(1928)].GeometryX[offset.Number - ResourceBlobReader.ReadInt32(1932)].Length.Value = ResourceBlobReader.ReadDouble(1936);
                            currentMachine.Correctors.Channels[offset.Axis - ResourceBlobReader.ReadInt32(1944)].GeometryX[offset.Number - ResourceBlobReader.ReadInt32(1948)].Wear.Value = ResourceBlobReader.ReadDouble(1952);
                        }
                        if (currentMachine.Correctors.HasY)
                        {
                            currentMachine.Correctors.Channels[offset.Axis - ResourceBlobReader.ReadInt32(1960)].GeometryY[offset.Number - ResourceBlobReader.ReadInt32(1964)].Length.Value = ResourceBlobReader.ReadDouble(1968);
                            currentMachine.Correctors.Channels[offset.Axis - ResourceBlobReader.ReadInt32(1976)].GeometryY[offset.Number - ResourceBlobReader.ReadInt32(1980)].Wear.Value = ResourceBlobReader.ReadDouble(1984);
                        }
                        if (currentMachine.Correctors.HasZ)
                        {
                            currentMachine.Correctors.Channels[offset.Axis - ResourceBlobReader.ReadInt32(1992)].GeometryZ[offset.Number - ResourceBlobReader.ReadInt32(1996)].Length.Value = ResourceBlobReader.ReadDouble(2000);
                            currentMachine.Correctors.Channels[offset.Axis - ResourceBlobReader.ReadInt32(2008)].GeometryZ[offset.Number - ResourceBlobReader.ReadInt32(2012)].Wear.Value = ResourceBlobReader.ReadDouble(2016);
                        }
                        if (currentMachine.Correctors.HasR)
                        {
                            currentMachine.Correctors.Channels[offset.Axis - ResourceBlobReader.ReadInt32(2024)].GeometryR[offset.Number - ResourceBlobReader.ReadInt32(2028)].Length.Value = ResourceBlobReader.ReadDouble(2032);
                            currentMachine.Correctors.Channels[offset.Axis - ResourceBlobReader.ReadInt32(2040)].GeometryR[offset.Number - ResourceBlobReader.ReadInt32(2044)].Wear.Value = ResourceBlobReader.ReadDouble(2048);
                        }
                        if (currentMachine.Correctors.HasQ)
                        {
                            currentMachine.Correctors.Channels[offset.Axis - ResourceBlobReader.ReadInt32(2056)].GeometryQ[offset.Number - ResourceBlobReader.ReadInt32(2060)].Length.Value = ResourceBlobReader.ReadDouble(2064);
                            currentMachine.Correctors.Channels[offset.Axis - ResourceBlobReader.ReadInt32(2072)].GeometryQ[offset.Number - ResourceBlobReader.ReadInt32(2076)].Wear.Value = ResourceBlobReader.ReadDouble(2080);
                        }
                        if (currentMachine.Correctors.HasA)
                        {
                            currentMachine.Correctors.Channels[offset.Axis - ResourceBlobReader.ReadInt32(2088)].GeometryA[offset.Number - ResourceBlobReader.ReadInt32(2092)].Length.Value = ResourceBlobReader.ReadDouble(2096);
                        }
                        // Removal happens only after all slot writes, so the offset's Axis and
                        // Number are still usable for indexing above.
                        iGeometry.Offsets.Remove(offset);
                    }
                }
            }
            else
            {
                // The article's position in package C of the machine's tool packages decides
                // whether the corrector number is shifted by an element offset.
                Position position = machine.TOOLPackages.C.ToolPositions.FirstOrDefault(context.MatchesToolArticle);
                if (position != null)
                {
                    // Example: with ElementOffset 2, a blob factor F and
                    // SelectedTool.CorrectorNumber 5, the tool's corrector number becomes 2·F + 5;
                    // without a matching position it is just 5.
                    tool.CorrectorNumber = position.ElementOffset * ResourceBlobReader.ReadInt32(2104) + context.SelectedTool.CorrectorNumber;
                }
                else
                {
                    tool.CorrectorNumber = context.SelectedTool.CorrectorNumber;
                }
                // The tool code uses the article's ToolNumber, whereas new corrector slots below
                // use SelectedTool.Number for their ToolCode.
                tool.ToolCode = context.ArticleRef.ToolNumber * ResourceBlobReader.ReadInt32(2108) + context.SelectedTool.CorrectorNumber;

                // For each corrector of the selected geometry, an existing offset with the same
                // channel and number only has its ToolInfo slot refreshed with tool.Info.
                // Otherwise a new offset is added if in range.
                foreach (Obnotec.DNCLib.Part.Data.CorrectorValue corrector in context.SelectedGeometry.Correctors)
                {
                    bool found = ResourceBlobReader.ReadInt32(2112) != 0;
                    foreach (Offset offset in iGeometry.Offsets)
                    {
                        if (corrector.Axis == offset.Axis && corrector.Number == offset.Number)
                        {
                            currentMachine.Correctors.Channels[offset.Axis - ResourceBlobReader.ReadInt32(2116)].Tools[offset.Number - ResourceBlobReader.ReadInt32(2120)].ToolInfo.Value = tool.Info;
                            found = ResourceBlobReader.ReadInt32(2124) != 0;
                            break;
                        }
                    }

                    // Correctors whose channel or number lies outside blob-read lower bounds and
                    // the table's ChannelCount and CorrectorCount are skipped without any message.
                    if (!found
                        && corrector.Axis >= ResourceBlobReader.ReadInt32(2128)
                        && corrector.Axis <= currentMachine.Correctors.ChannelCount
                        && corrector.Number >= ResourceBlobReader.ReadInt32(2132)
                        && corrector.Number <= currentMachine.Correctors.CorrectorCount)
                    {
                        Offset newOffset = new Offset();
                        newOffset.Axis = corrector.Axis;
                        newOffset.Number = corrector.Number;
                        // Example: SelectedTool.Number 3, blob factor F and
                        // SelectedGeometry.Number 1 give a slot ToolCode of 3·F + 1.
                        currentMachine.Correctors.Channels[newOffset.Axis - ResourceBlobReader.ReadInt32(2136)].Tools[newOffset.Number - ResourceBlobReader.ReadInt32(2140)].ToolCode.Value = context.SelectedTool.Number * ResourceBlobReader.ReadInt32(2144) + context.SelectedGeometry.Number;
                        currentMachine.Correctors.Channels[newOffset.Axis - ResourceBlobReader.ReadInt32(2148)].Tools[newOffset.Number - ResourceBlobReader.ReadInt32(2152)].ToolInfo.Value = tool.Info;
                        // The insert position is found by walking the offsets until the first one
                        // whose Number is at least the new one, adding a blob-read step for each
                        // earlier offset. If none qualifies, the walk covers every offset.
                        int index = ResourceBlobReader.ReadInt32(2156);
                        foreach (Offset existing in iGeometry.Offsets)
                        {
                            if (existing.Number >= newOffset.Number)
                            {
                                break;
                            }
                            index += ResourceBlobReader.ReadInt32(2160);
                        }
                        iGeometry.Offsets.Insert(index, newOffset);
                    }
                }

                // Second pass over the channel groups, keyed by MatchesToolGeometry, which also
                // sets the axis wear scale and adds an offset when the geometry has none for that
                // group.
                foreach (KeyValuePair<Axis, List<CorrectorNumberInformation>> group in CorrectorGroupPerChannel)
                {
                    // The filter's predicates read CorrectorInfo and AxisTarget, so AxisTarget
                    // must be assigned before the axis-info and offset lookups below.
                    var filter = new AxisCorrectorFilter();
                    filter.CorrectorInfo = group.Value.FirstOrDefault(context.MatchesToolGeometry);
                    if (filter.CorrectorInfo == null)
                    {
                        continue;
                    }
                    filter.AxisTarget = group.Key;
                    // Channels outside the range the corrector table holds are skipped before the
                    // Channels array is indexed.
                    if (filter.AxisTarget.Number < ResourceBlobReader.ReadInt32(2164)
                        || filter.AxisTarget.Number > currentMachine.Correctors.ChannelCount)
                    {
                        continue;
                    }

                    // Groups whose channel has no axis info accepted by MatchesAxisInfoByAxis are
                    // skipped and leave both the scales and the offsets untouched.
                    AxisInfos axisInfo = currentMachine.Correctors.Channels[filter.AxisTarget.Number - ResourceBlobReader.ReadInt32(2168)].Axes.FirstOrDefault(filter.MatchesAxisInfoByAxis);
                    if (axisInfo == null)
                    {
                        continue;
                    }

                    // Only X, Y and Z directions change a scale; if several groups hit the same
                    // direction, the last one processed wins. Example: an axis Scale of 2 gives
                    // half the blob-read numerator.
                    switch (filter.AxisTarget.Direction)
                    {
                        case EnumAxisDirection.X:
                            scaleX = ResourceBlobReader.ReadDouble(2172) / axisInfo.Scale;
                            break;

                        case EnumAxisDirection.Y:
                            scaleY = ResourceBlobReader.ReadDouble(2180) / axisInfo.Scale;
                            break;

                        case EnumAxisDirection.Z:
                            scaleZ = ResourceBlobReader.ReadDouble(2188) / axisInfo.Scale;
                            break;
                    }

                    // An offset is added only when no existing offset satisfies
                    // MatchesAxisOffsetValue and both channel and corrector number fall within the
                    // table's bounds.
                    if (iGeometry.Offsets.FirstOrDefault(filter.MatchesAxisOffsetValue) == null
                        && filter.AxisTarget.Number >= ResourceBlobReader.ReadInt32(2196)
                        && filter.AxisTarget.Number <= currentMachine.Correctors.ChannelCount
                        && filter.CorrectorInfo.Number >= ResourceBlobReader.ReadInt32(2200)
                        && filter.CorrectorInfo.Number <= currentMachine.Correctors.CorrectorCount)
                    {
                        Offset newOffset = new Offset();
                        newOffset.Axis = filter.AxisTarget.Number;
                        newOffset.Number = filter.CorrectorInfo.Number;
                        currentMachine.Correctors.Channels[newOffset.Axis - ResourceBlobReader.ReadInt32(2204)].Tools[newOffset.Number - ResourceBlobReader.ReadInt32(2208)].ToolCode.Value = context.SelectedTool.Number * ResourceBlobReader.ReadInt32(2212) + context.SelectedGeometry.Number;
                        currentMachine.Correctors.Channels[newOffset.Axis - ResourceBlobReader.ReadInt32(2216)].Tools[newOffset.Number - ResourceBlobReader.ReadInt32(2220)].ToolInfo.Value = tool.Info;
                        // Same ordered-insert walk as the first pass, so offsets from both passes
                        // are placed by Number.
                        int index = ResourceBlobReader.ReadInt32(2224);
                        foreach (Offset existing in iGeometry.Offsets)
                        {
                            if (existing.Number >= newOffset.Number)
                            {
                                break;
                            }
                            index += ResourceBlobReader.ReadInt32(2228);
                        }
                        iGeometry.Offsets.Insert(index, newOffset);
                    }
                }

                // All geometry edits from here up to EndUpdate are made between BeginUpdate and
                // EndUpdate.
                iGeometry.BeginUpdate();
                iGeometry.Kind = context.SelectedGeometry.Kind;
                // The flag is true when the result of comparing the selected geometry's corrector
                // count against a blob threshold, as 1 or 0, equals a second blob value.
                iGeometry.MultiCorrector = (context.SelectedGeometry.Correctors.Count > ResourceBlobReader.ReadInt32(2232) ? 1 : 0) == ResourceBlobReader.ReadInt32(2236);

                // The tool's position, from the positions DataLayer provides, adds its own X, Y
                // and Z offset to the nominal values; without a match, blob fallbacks are used per
                // axis.
                Position toolPosition = LoadPositions(DataLayer.ToolPositions).FirstOrDefault(context.MatchesToolPosition);

                double positionOffset;
                if (toolPosition != null)
                {
                    positionOffset = toolPosition.OffsetX;
                }
                else
                {
                    positionOffset = ResourceBlobReader.ReadDouble(2240);
                }
                if (currentMachine.Correctors.HasX)
                {
                    // Example: position OffsetX 10, article X 50, tool X 5 and geometry X 0.2 give
                    // a nominal X of 65.2.
                    double valueX = positionOffset + context.ArticleRef.Dimensions.X + context.SelectedTool.Dimensions.X + context.SelectedGeometry.X;
                    // Limits and wear are touched only when the nominal value actually changes, so
                    // an unchanged geometry keeps its previous limits even if the scale changed.
                    if (iGeometry.Nominal.X != valueX)
                    {
                        iGeometry.Nominal.X = valueX;
                        iGeometry.LowerLimit.X = currentMachine.Correctors.WearLowerLimit * scaleX;
                        iGeometry.UpperLimit.X = currentMachine.Correctors.WearUpperLimit * scaleX;
                        if (DataLayer.Instance.ResetWearOnGeometryChange)
                        {
                            iGeometry.Wear.X = ResourceBlobReader.ReadDouble(2248);
                        }
                    }
                    // The modified and editable flags are set, from blob values, each time the
                    // axis is present, whether or not its nominal changed.
                    iGeometry.SetModified(ResourceStringReader.ReadString(459), ResourceBlobReader.ReadInt32(2256) != 0);
                    iGeometry.SetEditable(ResourceStringReader.ReadString(459), ResourceBlobReader.ReadInt32(2260) != 0);
                }

                // positionOffset is reassigned for each axis, so Y never reuses the X offset.
                if (toolPosition != null)
                {
                    positionOffset = toolPosition.OffsetY;
                }
                else
                {
                    positionOffset = ResourceBlobReader.ReadDouble(2264);
                }
                if (currentMachine.Correctors.HasY)
                {
                    // Same sum as X: position Y offset, article, tool and geometry Y dimensions.
                    double valueY = positionOffset + context.ArticleRef.Dimensions.Y + context.SelectedTool.Dimensions.Y + context.SelectedGeometry.Y;
                    if (iGeometry.Nominal.Y != valueY)
                    {
                        iGeometry.Nominal.Y = valueY;
                        iGeometry.LowerLimit.Y = currentMachine.Correctors.WearLowerLimit * scaleY;
                        iGeometry.UpperLimit.Y = currentMachine.Correctors.WearUpperLimit * scaleY;
                        if (DataLayer.Instance.ResetWearOnGeometryChange)
                        {
                            iGeometry.Wear.Y = ResourceBlobReader.ReadDouble(2272);
                        }
                    }
                    iGeometry.SetModified(ResourceStringReader.ReadString(462), ResourceBlobReader.ReadInt32(2280) != 0);
                    iGeometry.SetEditable(ResourceStringReader.ReadString(462), ResourceBlobReader.ReadInt32(2284) != 0);
                }

                if (toolPosition != null)
                {
                    positionOffset = toolPosition.OffsetZ;
                }
                else
                {
                    positionOffset = ResourceBlobReader.ReadDouble(2288);
                }
                if (currentMachine.Correctors.HasZ)
                {
                    // Same sum for Z, limits scaled by scaleZ.
                    double valueZ = positionOffset + context.ArticleRef.Dimensions.Z + context.SelectedTool.Dimensions.Z + context.SelectedGeometry.Z;
                    if (iGeometry.Nominal.Z != valueZ)
                    {
                        iGeometry.Nominal.Z = valueZ;
                        iGeometry.LowerLimit.Z = currentMachine.Correctors.WearLowerLimit * scaleZ;
                        iGeometry.UpperLimit.Z = currentMachine.Correctors.WearUpperLimit * scaleZ;
                        if (DataLayer.Instance.ResetWearOnGeometryChange)
                        {
                            iGeometry.Wear.Z = ResourceBlobReader.ReadDouble(2296);
                        }
                    }
                    iGeometry.SetModified(ResourceStringReader.ReadString(465), ResourceBlobReader.ReadInt32(2304) != 0);
                    iGeometry.SetEditable(ResourceStringReader.ReadString(465), ResourceBlobReader.ReadInt32(2308) != 0);
                }

                // R, Q and A take the geometry's value directly: no position or dimension sum and
                // no wear limits, only an optional wear reset.
                if (currentMachine.Correctors.HasR)
                {
                    if (iGeometry.Nominal.R != context.SelectedGeometry.R)
                    {
                        iGeometry.Nominal.R = context.SelectedGeometry.R;
                        if (DataLayer.Instance.ResetWearOnGeometryChange)
                        {
                            iGeometry.Wear.R = ResourceBlobReader.ReadDouble(2312);
                        }
                    }
                    iGeometry.SetModified(ResourceStringReader.ReadString(468), ResourceBlobReader.ReadInt32(2320) != 0);
                    iGeometry.SetEditable(ResourceStringReader.ReadString(468), ResourceBlobReader.ReadInt32(2324) != 0);
                }

                if (currentMachine.Correctors.HasQ)
                {
                    if (iGeometry.Nominal.Q != context.SelectedGeometry.Q)
                    {
                        iGeometry.Nominal.Q = context.SelectedGeometry.Q;
                        if (DataLayer.Instance.ResetWearOnGeometryChange)
                        {
                            iGeometry.Wear.Q = ResourceBlobReader.ReadDouble(2328);
                        }
                    }
                    iGeometry.SetModified(ResourceStringReader.ReadString(471), ResourceBlobReader.ReadInt32(2336) != 0);
                    iGeometry.SetEditable(ResourceStringReader.ReadString(471), ResourceBlobReader.ReadInt32(2340) != 0);
                }

                if (currentMachine.Correctors.HasA)
                {
                    if (iGeometry.Nominal.A != context.SelectedGeometry.A)
                    {
                        iGeometry.Nominal.A = context.SelectedGeometry.A;
                        if (DataLayer.Instance.ResetWearOnGeometryChange)
                        {
                            iGeometry.Wear.A = ResourceBlobReader.ReadDouble(2344);
                        }
                    }
                    iGeometry.SetModified(ResourceStringReader.ReadString(474), ResourceBlobReader.ReadInt32(2352) != 0);
                    iGeometry.SetEditable(ResourceStringReader.ReadString(474), ResourceBlobReader.ReadInt32(2356) != 0);
                }

                // Closes the update bracket opened before the Kind assignment.
                iGeometry.EndUpdate();
            }
        }

        #endregion //  Local functions

    }
}
