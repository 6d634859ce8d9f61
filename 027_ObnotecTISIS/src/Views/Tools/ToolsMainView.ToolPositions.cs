/*
 * Fills in the code, designation, Dms and geometry of a tool article's tools from support data,
 * and handles the identifier combo box and library tool drops that feed it. Loading picks a
 * support kind, finds the article's position either in a symbology support package or in a
 * computed physical support, and copies data onto tools whose numbers match. For the package
 * route, the article file held in Files for the selected part is applied afterwards. Changing the
 * identifier can discard a "New" file's position, then sets SelectedPart and reloads. Catalog
 * drops are judged by matching the article's maximum depth against tool system positions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Singletons;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Library.Data;
using Obnotec.TISIS.Package.Model;
using Obnotec.TISIS.Right;
using UserRights;
using Tool = Obnotec.TISIS.Package.Model.Tool;

namespace Obnotec.TISIS.Views.Tools
{
    /// <summary>
    /// Tools screen.
    /// </summary>
    public partial class ToolsMainView : UserControl, IView, IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Loads the tool data of the article from its support positions.
        /// </summary>
        /// <param name="_Article">The article.</param>
        private void LoadToolPositions(ToolArticle _Article)
        {
            // Set only when the package route finds the article's position, so the Files overlay
            // below runs only for that route.
            bool bNeedCheck = false;
            // A counter operation reads CounterSupportType instead of SupportType; the kind chosen
            // here is used for every lookup below.
            int supportKind = _Article.SupportType;
            if (IsCounterOperation)
            {
                supportKind = _Article.CounterSupportType;
            }

            // Kinds at or below the resource threshold come from symbology support packages;
            // higher kinds come from physical supports computed for the machine.
            if (supportKind <= ResourceReader.ReadInt32(6664))
            {
                ObservableDictionary<string, ObservableCollection<SupportPackage>> possibleSupports = Symbology.PossibleSupports;

                EnumMachineType enumMachineType = SettingsManager.MachineParameters.MachineType;
                // The package list is keyed by the machine type's enum name, and the first package
                // with the chosen support kind is used; if none matches, nothing is copied.
                var supportPackage = possibleSupports[enumMachineType.ToString()].FirstOrDefault(_P => _P.SupportType == supportKind);
                if (supportPackage != null)
                {
                    // Positions of all tool supports in the package are searched together, and the
                    // first whose Number equals the article's Position wins.
                    var toolSupport = supportPackage.ToolSupports.SelectMany(_S => _S.Positions)
                                                    .FirstOrDefault(_S => _S.Number == _Article.Position);

                    if (toolSupport != null)
                    {
                        bNeedCheck = true;
                        // Tools are matched by tool number; an article tool with no match keeps
                        // its current identification and geometry.
                        foreach (Obnotec.DNCLib.Part.Data.Tool toolSystem in _Article.Tools)
                        {
                            Tool tool = toolSupport.Tools.FirstOrDefault(_T => _T.ToolNumber.Value == toolSystem.ToolNumber);
                            if (tool != null)
                            {
                                toolSystem.Identification.Code = tool.Identification.Code;
                                toolSystem.Identification.Designation = tool.Identification.Description;
                                toolSystem.Identification.Dms = tool.Identification.Dms;
                                toolSystem.Geometry = tool.Geometry;
                            }
                        }
                    }
                }
            }
            else
            {
                // The candidate supports depend on the machine settings, the article's part, the
                // systems, and whether the ToolSupport application option is granted; the first
                // one of the chosen kind is used.
                PhysicalSupport physicalSupport = PhysicalSupportManager.GetPossiblePhysicalSupports(SettingsManager.MachineParameters.MachineType, SettingsManager.MachineParameters, Symbology.Supports, _Article.Part, Symbology.Systems, ApplicationRights.Instance.HasApplicationOption(EnumApplicationOption.ToolSupport)).FirstOrDefault(_PS => _PS.SupportType == supportKind);

                if (physicalSupport != null)
                {
                    PhysicalSupportPosition position = physicalSupport.Positions.FirstOrDefault(_P => _P.Number == _Article.Position);
                    if (position != null)
                    {
                        foreach (Obnotec.DNCLib.Part.Data.Tool toolSystem in _Article.Tools)
                        {
                            Tool tool = position.Tools.FirstOrDefault(_T => _T.ToolNumber.Value == toolSystem.ToolNumber);
                            if (tool != null)
                            {
                                toolSystem.Identification.Code = tool.Identification.Code;
                                toolSystem.Identification.Designation = tool.Identification.Description;
                                toolSystem.Identification.Dms = tool.Identification.Dms;
                                toolSystem.Geometry = tool.Geometry;
                            }
                        }
                    }
                }
            }

            // Runs after the package copy, so for tools found in both places the values from the
            // file in Files take precedence.
            if (bNeedCheck)
            {
                // Only files whose Part equals the article's SelectedPart are considered, and
                // their physical support must also have the chosen support kind.
                PhysicalSupport physicalSupport = Files.Where(_F => _F.Part == _Article.SelectedPart).Select(_F => _F.PhysicalSupport).FirstOrDefault(_PS => _PS.SupportType == supportKind);
                if (physicalSupport != null)
                {
                    PhysicalSupportPosition position = physicalSupport.Positions.FirstOrDefault(_P => _P.Number == _Article.Position);
                    if (position != null)
                    {
                        foreach (Obnotec.DNCLib.Part.Data.Tool toolSystem in _Article.Tools)
                        {
                            Tool tool = position.Tools.FirstOrDefault(_T => _T.ToolNumber.Value == toolSystem.ToolNumber);
                            if (tool != null)
                            {
                                toolSystem.Identification.Code = tool.Identification.Code;
                                toolSystem.Identification.Designation = tool.Identification.Description;
                                toolSystem.Identification.Dms = tool.Identification.Dms;
                                toolSystem.Geometry = tool.Geometry;
                            }
                        }
                    }
                }
            }

            // Called on every path, even when no support, position or tool matched.
            PreventOverload();
        }

        /// <summary>
        /// Event when Identifier changed.
        /// </summary>
        /// <param name="_Sender">The sender.</param>
        /// <param name="_E">The <see cref="SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void IdentifiersComboboxOnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
        {
            // SelectionChanged bubbles, so events raised by nested selectors are ignored; only
            // changes of this combo box itself are handled.
            if (_Sender != _E.OriginalSource)
            {
                return;
            }

            if (_Sender is FrameworkElement element)
            {
                ToolArticle toolArticle = element.DataContext as ToolArticle;
                if (toolArticle != null)
                {
                    // The cleanup below applies only when an item is replaced by another, not when
                    // the selection is merely cleared or first set.
                    if (_E.RemovedItems.Count > 0)
                    {
                        if (_E.AddedItems.Count > 0)
                        {
                            object removedItem = _E.RemovedItems[0];
                            if (removedItem is IdentifierDisplay identifierDisplay)
                            {
                                // Only a "New" identifier owns a file that must be undone when the
                                // user moves away from it.
                                if (identifierDisplay.Type == IdentifierDisplayType.New)
                                {
                                    // The file belongs to the identifier whose Id equals the
                                    // file's Part.
                                    ArticlePhysicalSupportFile file = Files.FirstOrDefault(_F => _F.Part == identifierDisplay.Id);
                                    if (file != null)
                                    {
                                        PhysicalSupportPosition position = file.PhysicalSupport.Positions.FirstOrDefault(_P => _P.Number == toolArticle.Position);
                                        if (position != null)
                                        {
                                            // Drops only this article's position; other articles
                                            // may still use the same file.
                                            file.PhysicalSupport.Positions.Remove(position);
                                        }

                                        // A file with no positions left is removed from Files, so
                                        // it can no longer be matched in LoadToolPositions.
                                        if (file.PhysicalSupport.Positions.Count == 0)
                                        {
                                            Files.Remove(file);
                                        }

                                        ComboBox combo = _Sender as ComboBox;
                                        if (combo != null)
                                        {
                                            // The discarded "New" entry is removed from the list
                                            // only when ItemsSource is a CompositeCollection;
                                            // otherwise it remains selectable.
                                            CompositeCollection collection = combo.ItemsSource as CompositeCollection;
                                            if (collection != null)
                                            {
                                                collection.Remove(removedItem);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (_E.AddedItems.Count > 0)
                    {
                        // For example, an added item that is not an IdentifierDisplay sets
                        // SelectedPart to 0, and the reload then finds no file for it unless a
                        // file has Part 0.
                        IdentifierDisplay identifier = _E.AddedItems[0] as IdentifierDisplay;
                        if (identifier != null)
                        {
                            toolArticle.SelectedPart = identifier.Id;
                        }
                        else
                        {
                            toolArticle.SelectedPart = 0;
                        }
                        // Reloads with the new SelectedPart so the Files overlay uses the newly
                        // chosen file.
                        LoadToolPositions(toolArticle);
                    }
                }
            }
        }

        /// <summary>
        /// Finds where the library tool goes in the tool catalog.
        /// </summary>
        /// <param name="_LibraryTool">The library tool.</param>
        /// <param name="_ToolCatalog">The tool catalog.</param>
        /// <returns>The result.</returns>
        private ArticleDropResult FindToolPosition(LibraryTool _LibraryTool, ToolCatalog _ToolCatalog)
        {
            // Keep works as a "no decision yet" marker and is never returned.
            ArticleDropResult option = ArticleDropResult.Keep;
            // A tool from another catalog is rejected with Cancel before any rules run.
            if (_LibraryTool.CatalogName == _ToolCatalog.Name)
            {
                ToolArticle article = _LibraryTool.Tool;
                // The article rules are applied first, so MaximumDepth is read after they have
                // run.
                CreateArticleRules(article).Apply();
                // Positions of all tool systems are scanned in order, and the first whose
                // PositionBack equals MaximumDepth decides: outside gives Yes, otherwise No.
                foreach (PositionDisplay positionDisplay in SettingsManager.ToolSystems.SelectMany(_S => _S.Positions))
                {
                    if (positionDisplay.PositionBack == article.MaximumDepth)
                    {
                        if (positionDisplay.IsOutside)
                        {
                            option = ArticleDropResult.Yes;
                            break;
                        }
                        option = ArticleDropResult.No;
                        break;
                    }
                }

                // With no matching position the answer is No. So the method returns only Cancel,
                // Yes or No.
                if (option == ArticleDropResult.Keep)
                {
                    option = ArticleDropResult.No;
                }
            }
            else
            {
                option = ArticleDropResult.Cancel;
            }

            return option;
        }
    }
}
