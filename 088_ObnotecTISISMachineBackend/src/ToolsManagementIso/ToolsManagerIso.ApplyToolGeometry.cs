/*
 * Links tool geometry objects to the tool that owns them in the loaded catalogs, subscribes change
 * handlers on each geometry, and sets its correction limits from the machine's axis compensation.
 * FindToolByGeometry searches the static toolCatalogs by walking catalogs, then articles, then
 * tools. ApplyToolGeometry uses that search to resolve the owning tool and its article position,
 * then processes every geometry in the list. When the static currentMachine is set, it derives
 * each geometry's correction limits and, if requested, writes and applies the corrector groups.
 */
namespace Obnotec.TISIS.MachineBackend.ToolsManagementIso
{
    using Data.MachineDataBase;
    using DNCLib.Part.Data;
    using MachineBackend.Data;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Linq;
    using Obnotec.TISIS.Database;
    using ToolGeometry = DNCLib.Part.Data.Geometry;

    public static partial class ToolsManagerIso
    {
        /// <summary>
        /// Linear search that returns the first tool whose Geometries collection contains the given
        /// geometry, with equality decided by that collection's Contains.
        /// </summary>
        static Tool FindToolByGeometry(ToolGeometry toolGeometry)
        {
            foreach (ToolCatalog toolCatalog in toolCatalogs)
            {
                foreach (ToolArticle article in toolCatalog.Articles)
                {
                    foreach (Tool tool in article.Tools)
                    {
                        if (tool.Geometries.Contains(toolGeometry))
                        {
                            return tool;
                        }
                    }
                }
            }
            // No catalog holds the geometry, so callers get null and must skip the geometry work.
            return null;
        }
		
        /// <summary>
        /// The list must hold at least one element, because index 0 is read to find the tool.
        /// Elements are cast to Geometry during the loop, so any other type throws
        /// InvalidCastException.
        /// </summary>
        static void ApplyToolGeometry(IList geometryList, bool addObsrve)
        {
            if (geometryList != null)
            {
                // Only the element at index 0 is used to find the owning tool. Every geometry in
                // the list then takes that tool's channel, position and correctors.
                Tool tool = FindToolByGeometry(geometryList[0] as ToolGeometry);

                if (tool != null)
                {
                    // If the article's position cannot be resolved, the method does nothing: no
                    // handlers are attached and no limits are set.
                    Position position = FindPosition(tool.Article.Position);

                    if (position != null)
                    {
                        foreach (DNCLib.Part.Data.Geometry toolGeometry in geometryList)
                        {
                            // Handlers are added with +=, so calling this again for the same
                            // geometry subscribes each handler a second time.
                            toolGeometry.PropertyChanged += OnGeometryPropertyChanged;
                            toolGeometry.GeometryValues.PropertyChanged += OnDirectionPropertyChanged;
                            toolGeometry.WearValues.PropertyChanged += OnDirectionOffsetChanged;
                            toolGeometry.CenterValues.PropertyChanged += OnDirectionSourceChanged;

                            //get tools axis compensation
                            if (currentMachine != null)
                            {
                                //correct value to machine axis correction value
                                var axisLine = currentMachine.Configuration.Channels[tool.Article.Channel - 1].Axes.FirstOrDefault(MatchesFirstAxisState);
                                // If no axis in the channel matches, the Delta1 limits keep their
                                // previous values.
                                if (axisLine != null)
                                {
                                    // Limits are the machine-wide correction bounds divided by the
                                    // axis factor. For example, MaximumCorrection 2.0 with factor
                                    // 0.5 gives 2.0 * (1 / 0.5) = 4.0. A factor of 0 gives an
                                    // infinite double.
                                    toolGeometry.MaximumValues.Delta1 = currentMachine.Configuration.MaximumCorrection * (1.0 / axisLine.LinearCompensationFactor);
                                    toolGeometry.MinimumValues.Delta1 = currentMachine.Configuration.MinimumCorrection * (1.0 / axisLine.LinearCompensationFactor);
                                }

                                // Article.Channel is treated as 1-based, so channel 1 reads
                                // Channels[0]. This line applies the same scaling to Delta2, using
                                // the axis chosen by the second state match.
                                var axisRadius = currentMachine.Configuration.Channels[tool.Article.Channel - 1].Axes.FirstOrDefault(MatchesSecondAxisState);
                                if (axisRadius != null)
                                {
                                    toolGeometry.MaximumValues.Delta2 = currentMachine.Configuration.MaximumCorrection * (1.0 / axisRadius.LinearCompensationFactor);
                                    toolGeometry.MinimumValues.Delta2 = currentMachine.Configuration.MinimumCorrection * (1.0 / axisRadius.LinearCompensationFactor);
                                }

                                // Delta3 takes its limits from the axis chosen by the third state
                                // match, using the same formula.
                                var axisHeight = currentMachine.Configuration.Channels[tool.Article.Channel - 1].Axes.FirstOrDefault(MatchesThirdAxisState);
                                if (axisHeight != null)
                                {
                                    toolGeometry.MaximumValues.Delta3 = currentMachine.Configuration.MaximumCorrection * (1.0 / axisHeight.LinearCompensationFactor);
                                    toolGeometry.MinimumValues.Delta3 = currentMachine.Configuration.MinimumCorrection * (1.0 / axisHeight.LinearCompensationFactor);
                                }

                                // Handlers and limits are applied whether or not this is set. Only
                                // the corrector writing and application below depend on it.
                                if (addObsrve)
                                {
                                    // Correctors are written first, then each named group is
                                    // applied with the tool, article and position context. After
                                    // that, a second overload runs that takes only the geometry
                                    // and a name.
                                    WriteToolCorrectors(tool, toolGeometry, position);
                                    ApplyCorrectorValues(toolGeometry, tool, tool.Article, position, "OriginalGeometry");
                                    ApplyCorrectorValues(toolGeometry, tool, tool.Article, position, "WorkGeometry");
                                    ApplyCorrectorValues(toolGeometry, tool, tool.Article, position, "Wear");
                                    ApplyCorrectorValues(toolGeometry, tool, tool.Article, position, "CenterCorrection");
                                    ApplyCorrectorValues(toolGeometry, tool, tool.Article, position, "SKCorrection");
                                    ApplyCorrectorValues(toolGeometry, tool, tool.Article, position, "YCorrection");
                                    // This geometry-only overload receives a partly different set
                                    // of names, using Corrector4 and Corrector5 instead of the
                                    // center, SK and Y groups.
                                    ApplyCorrectorValues(toolGeometry, "OriginalGeometry");
                                    ApplyCorrectorValues(toolGeometry, "WorkGeometry");
                                    ApplyCorrectorValues(toolGeometry, "Wear");
                                    ApplyCorrectorValues(toolGeometry, "Corrector4");
                                    ApplyCorrectorValues(toolGeometry, "Corrector5");
                                }
                            }
                        }
                    }
                }
            }
        }
		
        /// <summary>
        /// The body is empty, so any event routed to this handler has no effect.
        /// </summary>
        static void OnToolPropertyChanged2(object sender, PropertyChangedEventArgs e)
        {
        }
    }
}
