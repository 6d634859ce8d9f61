/*
 * Orders the selected tool catalog's articles by where they sit on the machine, enables or
 * disables a tool by writing a configured copy of it to its catalog article's position, and moves
 * an article one place up in the catalog. SortByArticlePosition resolves each article to a tool
 * system and a position display through MachineManager.ToolSystems, then inserts it into a growing
 * list. EnableTool and DisableTool share SetToolEnabled. SetToolEnabled asks for confirmation when
 * the tool is not new, finds the article by unit and tool number, and pushes SetToolCmd,
 * BeginEnableToolCmd and EndEnableToolCmd onto commandManager in that order. The click handler
 * wraps that sequence in one macro command.
 */
using MindFusion.Diagramming;
using MindFusion.Diagramming.Layout;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using Obnotec.DNCLib.Board.Data;
using Obnotec.DNCLib.Consumable.Data;
using Obnotec.DNCLib.MachineBackend.Data;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.ExtendedOption;
using Obnotec.TISIS.MachineBackend.Access;
using Obnotec.TISIS.MachineBackend.Common.FancyMessages;
using Obnotec.TISIS.MachineBackend.Common.Physical;
using Obnotec.TISIS.MachineBackend.Wrapper;
using Obnotec.TISIS.Models.Machine;
using Obnotec.TISIS.Projects;
using Obnotec.TISIS.RFID.Transponder;
using Obnotec.TISIS.Selection;
using Obnotec.TISIS.Settings;
using Obnotec.TISIS.TemplateTranslation;
using Obnotec.TISIS.ViewModels.Parameter;
using Obnotec.TISIS.ViewModels.ToolSet;
using Obnotec.TISIS.ViewModels.ToolSystems;
using Obnotec.TISIS.ViewModels.Tools;
using Obnotec.TISIS.Views.KeyboardHelp;
using Obnotec.TISIS.Windows;
using Label = MindFusion.Diagramming.Label;
using TISIS.Translations;
using Tool = Obnotec.DNCLib.Part.Data.Tool;

namespace Obnotec.TISIS.Views.Tools
{
    /// <summary>
    ///     Logique d'interaction pour ToolsMainView.xaml
    /// </summary>
    public partial class ToolsMainView : UserControl, IView
    {
        /// <summary>
        ///     Trie les outils par emplacement
        /// </summary>
        public void SortByArticlePosition()
        {
            // Each article is inserted at the place computed against the articles already in this
            // list, so the result is built like an insertion sort.
            List<ToolArticle> toolArticlesSort = new List<ToolArticle>();

            foreach (var toolArticle in SelectedToolCatalog.Articles)
            {
                // Articles with unit 0 or a negative position are appended at the current end of
                // the list in catalog order, without any tool system lookup.
                if (toolArticle.Unit == 0 || toolArticle.Position < 0)
                {
                    toolArticlesSort.Add(toolArticle);
                }
                else
                {
                    ToolSystemDisplay referenceToolSystem = null;
                    PositionDisplay referencePosition = null;
                    ToolArticle referenceArticle = null;

                    // The reference is the first tool system of the article's unit that has a
                    // position display with the article's position. If none matches, both
                    // references stay null.
                    foreach (var toolSystem in MachineManager.ToolSystems.Where(system => system.Unit == toolArticle.Unit))
                    {
                        var position = toolSystem.Positions.FirstOrDefault(display => display.Position == toolArticle.Position);

                        if (position != null)
                        {
                            referenceToolSystem = toolSystem;
                            referencePosition = position;
                            break;
                        }
                    }

                    // Selon articles position
                    foreach (var toolArt in toolArticlesSort.Where(article => article.Position >= 0))
                    {
                        ToolSystemDisplay articleToolSystem = null;
                        PositionDisplay articlePosition = null;

                        foreach (var toolSystem in MachineManager.ToolSystems.Where(system => system.Unit == toolArt.Unit))
                        {
                            var position = toolSystem.Positions.FirstOrDefault(display => display.Position == toolArt.Position);

                            if (position != null)
                            {
                                articleToolSystem = toolSystem;
                                articlePosition = position;
                                break;
                            }
                        }

                        // An article on a tool system with a lower Position always comes first, so
                        // it becomes the candidate and the scan goes on. Checking
                        // referencePosition also ensures referenceToolSystem is set.
                        if (articleToolSystem != null && referencePosition != null &&
                            articleToolSystem.ToolSystem.Position < referenceToolSystem.ToolSystem.Position)
                        {
                            referenceArticle = toolArt;
                            continue;
                        }

                        // Already-sorted articles that match no tool system are passed over.
                        if (articleToolSystem == null)
                        {
                            continue;
                        }

                        // Stops when the current article is unresolved, on a later tool system, or
                        // on an equal or higher position within the same system, so equal positions
                        // keep their encounter order after the current article.
                        if (articleToolSystem == null || referencePosition == null ||
                            articleToolSystem.ToolSystem.Position != referenceToolSystem.ToolSystem.Position ||
                            articlePosition == null ||
                            articlePosition.Position >= referencePosition.Position)
                        {
                            break;
                        }

                        referenceArticle = toolArt;
                    }

                    // With no candidate, the article goes to the front of the list; an article
                    // whose own position could not be resolved also lands there. Example with
                    // systems A (Position 1) and B (Position 2), sorted [x at A pos 5]: an article
                    // at A pos 3 breaks on x and is inserted first, giving [new, x]; an article at
                    // B pos 1 passes x as an earlier system and is inserted after x.
                    if (toolArticlesSort.Count != 0)
                    {
                        if (referenceArticle == null)
                        {
                            toolArticlesSort.Insert(0, toolArticle);
                        }
                        else
                        {
                            // Inserting right after the candidate puts the article before any
                            // article in the same system with an equal or higher position.
                            var suggestedIndex = toolArticlesSort.IndexOf(referenceArticle);

                            toolArticlesSort.Insert(suggestedIndex + 1, toolArticle);
                        }
                    }
                    else
                    {
                        toolArticlesSort.Add(toolArticle);
                    }
                }
            }

            // The new order is applied by assigning a new collection to Articles rather than
            // moving items in the existing one, and no command is pushed for it.
            SelectedToolCatalog.Articles = new ObservableTrackableCollection<ToolArticle>(toolArticlesSort);
        }

        private void ButtonEnableTool_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // If the sender is not a FrameworkElement or its data context is not a Tool, tool is
            // null, SetToolEnabled pushes nothing, and the macro stays empty.
            Tool tool = (_Sender as FrameworkElement)?.DataContext as Tool;
            // Begin and End bracket every command SetToolEnabled pushes, so they form one macro
            // command.
            commandManager.BeginMacroCmd();

            EnableTool(tool);

            commandManager.EndMacroCmd();
        }

        private Tool EnableTool(Tool _Tool)
        {
            return SetToolEnabled(_Tool, true);
        }

        /// <summary>
        /// Follows the same path as EnableTool with the flag false, including the confirmation
        /// prompt.
        /// </summary>
        private Tool DisableTool(Tool _Tool)
        {
            return SetToolEnabled(_Tool, false);
        }

        /// <summary>
        /// Returns the copy written to the machine. Returns null when the tool is null, the user
        /// declines, no catalog matches the tool's unit, or no article's ArticleNumber equals the
        /// tool number.
        /// </summary>
        private Tool SetToolEnabled(Tool _Tool, bool _IsEnabled)
        {
            if (_Tool != null)
            {
                var toolNumber = _Tool.ToolNumber;

                // New tools skip the prompt. Any answer other than Yes cancels before a command is
                // pushed.
                if (!IsNewTool(_Tool))
                {
                    MessageBoxResult result = MessageBox.Show(
                        $"{Tr._EnableTool}{Application.Current.TryFindResource(nameof(Tr._Tool))}"
                                 + "?" + Environment.NewLine +
                                 $"{Tr.__ArticleReference} : {toolNumber}"
                        , "", MessageBoxButton.YesNo);

                    if (result != MessageBoxResult.Yes)
                    {
                        return null;
                    }
                }

                ToolCatalog toolCatalog = MachineManager.CurrentMachine.ToolCatalogs
                    .FirstOrDefault(catalog => catalog.ToolUnit == _Tool.Unit);

                if (toolCatalog != null)
                {
                    ToolArticle toolArticle = toolCatalog.Articles.FirstOrDefault(article => article.ArticleNumber == toolNumber);

                    if (toolArticle != null)
                    {
                        int positionSpindle = GetSuggestedSpindlePositionForProgram(toolArticle.Position);
                            
                        // Looks up the tool at the article's position, using that position as both
                        // bounds of the range.
                        Tool existingTool = MachineManager.CurrentMachine.ToolsOnSpindle(toolArticle.Unit,
                            toolArticle.Position, toolArticle.Position);

                        // The passed tool also receives the article and starts raising
                        // Tool_PropertyChanged, besides the copy that is written.
                        _Tool.SetToolArticle(toolArticle);

                        Tool newTool = null;

                        _Tool.PropertyChanged += Tool_PropertyChanged;

                        if (existingTool == null)
                        {
                            // Clone pour affectation dans géométrie (sinon si pas d'outil dans geometry, il y aura deux définitions
                            // de l'outil.
                            newTool = (Tool)_Tool.Clone();

                            newTool.PropertyChanged += Tool_PropertyChanged;

                            // The null-conditional makes a null Geometries compare false with 0,
                            // so a default Geometry is added only to an existing empty list.
                            if (newTool.Geometries?.Count == 0)
                            {
                                newTool.Geometries.Add(new Geometry(BackendServiceManager.ServiceContract));
                            }

                            newTool.SetToolArticle(toolArticle);
                            newTool.IsEnabled = _IsEnabled;
                            // This branch keys the command by the clone's own Position, while the
                            // else branch uses the article's Position.
                            commandManager.PushCmd(new SetToolCmd(MachineManager.CurrentMachine, newTool.Position,
                                newTool));

                            // Queried again after SetToolCmd was pushed, instead of reusing the
                            // null found above, and passed to BeginEnableToolCmd.
                            Tool existingToolTmp = MachineManager.CurrentMachine.ToolsOnSpindle(toolArticle.Unit,
                            toolArticle.Position, toolArticle.Position);

                            bool toolAlreadyExist = ToolAlreadyExistAtPosition(toolArticle.Position);

                            // Position.Value requires the article to have a position. Both
                            // branches convert it to a pocket using the article's unit.
                            commandManager.PushCmd(new BeginEnableToolCmd(MachineManager.CurrentMachine,
                                existingToolTmp,
                                toolArticle.Position, toolAlreadyExist, positionSpindle, MachineSettings.PositionToPocket(toolArticle.Position.Value, toolArticle.Unit)));
                        }
                        else
                        {
                            // When a tool already occupies the position, its clone keeps that
                            // tool's data and takes only the number, description, flag and article
                            // from the passed tool. BeginEnableToolCmd receives the original
                            // existing tool.
                            newTool = (Tool)existingTool.Clone();

                            newTool.PropertyChanged += Tool_PropertyChanged;

                            newTool.ToolNumber = _Tool.ToolNumber;
                            newTool.Description = _Tool.Description;
                            newTool.IsEnabled = _IsEnabled;
                            newTool.SetToolArticle(toolArticle);

                            bool toolAlreadyExist = ToolAlreadyExistAtPosition(toolArticle.Position);

                            commandManager.PushCmd(new SetToolCmd(MachineManager.CurrentMachine, toolArticle.Position,
                                newTool));
                            commandManager.PushCmd(new BeginEnableToolCmd(MachineManager.CurrentMachine, existingTool,
                                toolArticle.Position, toolAlreadyExist, positionSpindle, MachineSettings.PositionToPocket(toolArticle.Position.Value, toolArticle.Unit)));
                        }

                        // Evaluated after the commands above were pushed, then passed to
                        // EndEnableToolCmd.
                        bool isNewTool = IsNewTool(_Tool);

                        newTool.SetToolArticle(toolArticle);

                        DiffTool.RefreshDiffTool(newTool.StrippedPositionInName, toolArticle, newTool);

                        // EndEnableToolCmd receives a separate clone and is pushed last,
                        // completing the order SetToolCmd, BeginEnableToolCmd, EndEnableToolCmd.
                        commandManager.PushCmd(new EndEnableToolCmd(MachineManager.CurrentMachine, newTool.Clone() as Tool, isNewTool, positionSpindle));

                        // ToList gives a List, so List.ForEach can clear IsModified on each
                        // geometry of the returned tool after the commands are built.
                        var geometries = newTool.Geometries.ToList();
                        geometries.ForEach(geometry => geometry.IsModified = false);

                        return newTool;
                    }
                }
            }

            return null;
        }

        private void MoveArticleEarlier(ToolArticle _Article)
        {
            // IndexOf returns -1 for an article not in the list. That case and the first article
            // both leave the list unchanged.
            int index = SelectedToolCatalog.Articles.IndexOf(_Article);

            if (index > 0)
            {
                // Uses the current machine's CommandManager rather than the commandManager field,
                // grouping the remove and insert in one macro.
                MachineManager.CurrentMachine.CommandManager.BeginMacroCmd();

                SelectedToolCatalog.Articles.Remove(_Article);
                // Removing first shifts the later items, so inserting at index - 1 swaps the
                // article with the previous one: moving c (index 2) in [a, b, c] gives [a, c, b].
                SelectedToolCatalog.Articles.Insert(index - 1, _Article);

                MachineManager.CurrentMachine.CommandManager.EndMacroCmd();
            }
        }
    }
}
