/*
 * Rebuilds the article list of each tool catalog in a tool-holding document from the synchronizers
 * held by this view, and closes the catalog window with a negative result. For each catalog, only
 * synchronizers whose catalog text matches contribute an article. Each one is a clone of the
 * loaded article for the InTispTemplateButNotInMachine state or of the template article for the
 * ToRemove state. When the import mode includes EntireFile, child synchronizers then swap whole
 * tools or rebuild geometry lists inside that clone. Articles without children instead get listed
 * tools reset, unless IsStateSatisfied reports the opposite state for that tool.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Controls.ImportCatalog.Converters;
using Obnotec.TISIS.Controls.ImportCatalog.Data;
using Obnotec.TISIS.Controls.ImportCatalog.Enums;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Controls.ImportCatalog.Views
{
    /// <summary>
    /// Logique d'interaction pour ImportCatalogCompareView.xaml
    /// </summary>
    public partial class ImportCatalogCompareView : UserControl, INotifyPropertyChanged
    {
        private void SyncArticlesWithTools(ProgramDocumentBase _Document)
        {
            // The cast throws InvalidCastException for any other document type. Each catalog's
            // ToolArticles is replaced by a new empty collection, so articles it held before are
            // dropped and the list holds only what the loop below adds.
            foreach (var _ToolCatalog in ((DocumentTenueOutils)_Document).ToolCatalogs)
            {
                _ToolCatalog.ToolArticles = new ObservableCollection<ToolArticle>();
                ObservableCollection<ToolArticleSynchronizer> toolArticleSynchronizers = this.ToolArticleSynchronizers;
                // Catalogs are matched by their ToString text, not by reference. A synchronizer
                // whose CommonData is not a ToolCatalog never matches any catalog.
                Func<ToolArticleSynchronizer, bool> isSameCatalog = (ToolArticleSynchronizer _ToolArticleSynchronizer) => {
                    ToolCatalog _SynchronizerCatalog = _ToolArticleSynchronizer.CommonData as ToolCatalog;
                    if (_SynchronizerCatalog != null)
                    {
                        return _SynchronizerCatalog.ToString() == _ToolCatalog.ToString();
                    }
                    return false;
                };
                foreach (ToolArticleSynchronizer toolArticleSynchronizer in toolArticleSynchronizers.Where<ToolArticleSynchronizer>(isSameCatalog))
                {
                    // commonData stays null for every other state, or when the needed data is
                    // null; such a synchronizer adds nothing and its children are ignored.
                    ToolArticle commonData = null;
                    if (toolArticleSynchronizer.State == EnumToolSynchronizerState.InTispTemplateButNotInMachine && toolArticleSynchronizer.LoadedData != null)
                    {
                        commonData = (ToolArticle)toolArticleSynchronizer.LoadedData.Clone();
                        _ToolCatalog.ToolArticles.Add(commonData);
                    }
                    else if (toolArticleSynchronizer.State == EnumToolSynchronizerState.ToRemove && toolArticleSynchronizer.TemplateData != null)
                    {
                        commonData = (ToolArticle)toolArticleSynchronizer.TemplateData.Clone();
                        // When OnlyUpdate is false, the corrector of every geometry on the cloned
                        // article's tools is cleared before the article is added.
                        if (!catalogWindow.OnlyUpdate)
                        {
                            foreach (Tool tool in commonData.Tools)
                            {
                                foreach (Geometry geometry in tool.Geometries)
                                {
                                    geometry.Corrector = null;
                                }
                            }
                        }
                        _ToolCatalog.ToolArticles.Add(commonData);
                    }
                    if (commonData != null)
                    {
                        // Child synchronizers are only applied when the EntireFile flag is set;
                        // otherwise the article is kept exactly as cloned.
                        if (ImportCatalogMode.HasFlag(EnumImportCatalogMode.EntireFile))
                        {
                            if (toolArticleSynchronizer.HasChildren)
                            {
                                // Children are grouped by their exact runtime type, so a child
                                // whose type is neither ToolSynchronizer nor
                                // ToolGeometrySynchronizer falls into no branch and is skipped.
                                foreach (IGrouping<Type, IToolSynchronizer> grouping in toolArticleSynchronizer.Children.ToLookup<IToolSynchronizer, Type>((IToolSynchronizer _Synchronizer) => _Synchronizer.GetType()))
                                {
                                    Type type = grouping.Key;
                                    if (type == typeof(ToolSynchronizer))
                                    {
                                        foreach (ToolSynchronizer synchronizer in grouping)
                                        {
                                            // Only the InTispTemplateButNotInMachine state with
                                            // loaded data, or the ToRemove state with template
                                            // data, selects a replacement tool; any other child
                                            // leaves the tool untouched.
                                            Tool loadedData = null;
                                            if (synchronizer.State == EnumToolSynchronizerState.InTispTemplateButNotInMachine && synchronizer.LoadedData != null)
                                            {
                                                loadedData = synchronizer.LoadedData;
                                            }
                                            else if (synchronizer.State == EnumToolSynchronizerState.ToRemove && synchronizer.TemplateData != null)
                                            {
                                                loadedData = synchronizer.TemplateData;
                                            }
                                            if (loadedData != null)
                                            {
                                                // First throws InvalidOperationException when the
                                                // article has no tool with this Id. The replacement
                                                // is written at the same index, so the order of
                                                // tools is kept. It is inserted without a Clone
                                                // call.
                                                Tool tool = commonData.Tools.First<Tool>((Tool _Tool) => _Tool.Id == synchronizer.ToolId);
                                                int toolIndex = commonData.Tools.IndexOf(tool);
                                                commonData.Tools[toolIndex] = loadedData;
                                            }
                                        }
                                    }
                                    else if (type == typeof(ToolGeometrySynchronizer))
                                    {
                                        // Holds the Ids of tools already swapped within this
                                        // article, so that later geometries for the same tool are
                                        // appended instead of replacing the tool again.
                                        List<int> replacedToolIds = new List<int>();
                                        foreach (ToolGeometrySynchronizer toolGeometrySynchronizer in grouping)
                                        {
                                            int Reference = toolGeometrySynchronizer.ToolId;
                                            // The tool is looked up by the Id of each
                                            // synchronizer. First throws when no tool matches.
                                            Tool tool = commonData.Tools.First<Tool>((Tool _Tool) => _Tool.Id == Reference);
                                            Tool loadedTool = null;
                                            Geometry geometry = null;
                                            if (toolGeometrySynchronizer.State == EnumToolSynchronizerState.InTispTemplateButNotInMachine && toolGeometrySynchronizer.LoadedData != null)
                                            {
                                                // The synchronizer's whole tool is cloned, not only
                                                // its geometry, so the swap below can bring in that
                                                // tool's other data.
                                                loadedTool = (Tool)toolGeometrySynchronizer.LoadedTool.Clone();
                                                geometry = toolGeometrySynchronizer.LoadedData;
                                            }
                                            else if (toolGeometrySynchronizer.State == EnumToolSynchronizerState.ToRemove && toolGeometrySynchronizer.TemplateData != null)
                                            {
                                                loadedTool = (Tool)toolGeometrySynchronizer.TemplateTool.Clone();
                                                geometry = toolGeometrySynchronizer.TemplateData;
                                            }
                                            // The first geometry of a tool replaces the tool with
                                            // a clone that has no geometries. For example, three
                                            // geometry synchronizers for tool 5 give one clone
                                            // holding up to three geometries. If the state matches
                                            // neither branch, loadedTool stays null and the
                                            // tool is left as it is.
                                            if (loadedTool != null && !replacedToolIds.Contains(tool.Id))
                                            {
                                                replacedToolIds.Add(tool.Id);
                                                int toolIndex = commonData.Tools.IndexOf(tool);
                                                commonData.Tools[toolIndex] = loadedTool;
                                                tool = loadedTool;
                                                tool.Geometries.Clear();
                                            }
                                            // geometry is only set in the same branches that set
                                            // loadedTool, so it is appended either to the fresh
                                            // clone or to the tool found by Id.
                                            if (geometry != null)
                                            {
                                                tool.Geometries.Add(geometry);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (toolArticleSynchronizer.State == EnumToolSynchronizerState.InTispTemplateButNotInMachine)
                            {
                                // With no children, each tool listed by number has BeingCut set to
                                // false and its geometries cleared. Tools for which
                                // IsStateSatisfied reports ToRemove are left as they are. First
                                // throws when a number has no matching tool.
                                foreach (int toolNumber in toolArticleSynchronizer.LoadedToolNumbers)
                                {
                                    Tool tool = commonData.Tools.First<Tool>((Tool _Tool) => _Tool.Number == toolNumber);
                                    if (!IsStateSatisfied(tool, EnumToolSynchronizerState.ToRemove))
                                    {
                                        tool.BeingCut = false;
                                        tool.Geometries.Clear();
                                    }
                                }
                            }
                            else if (toolArticleSynchronizer.State == EnumToolSynchronizerState.ToRemove)
                            {
                                // Same reset as above for the template tool numbers of a ToRemove
                                // article. Here the tools skipped are those for which
                                // IsStateSatisfied reports InTispTemplateButNotInMachine.
                                foreach (int toolNumber in toolArticleSynchronizer.TemplateToolNumbers)
                                {
                                    Tool tool = commonData.Tools.First<Tool>((Tool _Tool) => _Tool.Number == toolNumber);
                                    if (!IsStateSatisfied(tool, EnumToolSynchronizerState.InTispTemplateButNotInMachine))
                                    {
                                        tool.BeingCut = false;
                                        tool.Geometries.Clear();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        
        private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Sets a false dialog result on the catalog window, without running
            // SyncArticlesWithTools.
            catalogWindow.DialogResult = new bool?(false);
        }
    }
}
