/*
 * Handles the tools view's loading and unloading, the reordering of tool articles within the shown
 * catalog, and the view's response to undo and redo. On load it hooks the current file's command
 * manager and subscribes to tool window property changes and language changes. The command manager
 * hook is moved whenever the selected file changes, and unloading removes the other two
 * subscriptions. After an undo or redo, the entity of the top command decides which catalog
 * becomes ToolsCatalog, so the view follows the change. LoadToolDetails sets every expander by
 * view mode, opens the article holding SelectedTool, scrolls it into view and then clears
 * SelectedTool.
 */
#nullable enable
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Help;
using Obnotec.TISIS.Service;
using Obnotec.TISIS.TisisDataContext;

namespace Obnotec.TISIS.Views.Tools
{
    /// <summary>
    /// Interaction logic for ToolsMainView.xaml
    /// </summary>
    public partial class ToolsMainView : UserControl, IView, IDisposable, INotifyPropertyChanged
    {
        private void InvertArticleUp_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // The clicked button inherits its article row as DataContext, so the article to move
            // is read from there rather than from any selection.
            ToolArticle toolArticle = (_Sender as FrameworkElement).DataContext as ToolArticle;
            MoveArticleEarlier(toolArticle);
        }

        private void InvertArticleDown_OnClick(object _Sender, RoutedEventArgs _E)
        {
            ToolArticle toolArticle = (_Sender as FrameworkElement).DataContext as ToolArticle;
            MoveArticleDown(toolArticle);
        }

        /// <summary>
        /// Moves an article one place later by removing it and reinserting it at its old index plus
        /// one. For example, with [A,B,C,D,E], moving C (index 2) removes it to give [A,B,D,E],
        /// then inserts it at 3 to give [A,B,D,C,E].
        /// </summary>
        private void MoveArticleDown(ToolArticle toolArticle)
        {
            int index = ToolsCatalog.ToolArticles.IndexOf(toolArticle);
            // The last article has no successor, and one outside this catalog (index -1) has no
            // place, so either stays put and no empty transaction is opened.
            if (index >= 0 && index < ToolsCatalog.ToolArticles.Count - 1)
            {
                // Remove and Insert sit inside one transaction on the current file's command
                // manager, so both edits are grouped together.
                ToolWindow.CurrentSelectedFile.CommandManager.BeginTransaction();

                ToolsCatalog.ToolArticles.Remove(toolArticle);

                ToolsCatalog.ToolArticles.Insert(index + 1, toolArticle);

                ToolWindow.CurrentSelectedFile.CommandManager.EndTransaction();
            }
        }

        private void InvertToolUp_OnClick(object _Sender, RoutedEventArgs _E)
        {

            // Tool buttons move the tool's owning article, not the tool itself; a sender whose
            // DataContext is not a Tool is ignored.
            Tool tool = (_Sender as FrameworkElement).DataContext as Tool;
            if (tool != null) MoveArticleEarlier(tool.ToolArticle);
        }

        private void InvertToolDown_OnClick(object _Sender, RoutedEventArgs _E)
        {
            Tool tool = (_Sender as FrameworkElement).DataContext as Tool;
            if (tool != null) MoveArticleDown(tool.ToolArticle);
        }

        private void ToolsMainView_OnLoaded(object _Sender, RoutedEventArgs _E)
        {
            // Hooking the command manager here covers the file already selected at load time,
            // since PropertyChangedFileEvent only fires on later changes.
            RegisterCommandManager();
            ToolWindow.PropertyChanged += PropertyChangedFileEvent;
            LanguageService.LanguageChanged += LocalizationManager_LanguageChanged;

            // A tool selected before the view loaded is brought into view now, because
            // LoadToolDetails works by searching the view's visual descendants.
            if (SelectedTool != null)
            {
                LoadToolDetails(SelectedTool);
            }


        }

        void LocalizationManager_LanguageChanged(object sender, EventArgs e)
        {
            // Raising ToolsCatalogs makes bindings on it re-evaluate after a language switch;
            // nothing is raised while the list is null.
            if (ToolsCatalogs != null)
                OnPropertyChanged(nameof(ToolsCatalogs));
        }

        private void PropertyChangedFileEvent(object _Sender, PropertyChangedEventArgs _E)
        {
            // Only a change of the selected file rebinds the command manager; other tool window
            // properties are ignored.
            if ("CurrentSelectedFile".Equals(_E.PropertyName))
            {
                RegisterCommandManager();
            }

        }

        /// <summary>
        /// Association du dataContext
        /// </summary>
        private void RegisterCommandManager()
        {
            if (commandManager != null)
            {
                commandManager.AfterRedo -= AfterRedoUndoEvent;
                commandManager.AfterUndo -= AfterRedoUndoEvent;

            }
            if (ToolWindow.CurrentSelectedFile != null)
            {
                commandManager = ToolWindow.CurrentSelectedFile.CommandManager;

                commandManager.AfterRedo += AfterRedoUndoEvent;
                commandManager.AfterUndo += AfterRedoUndoEvent;
            }

        }

        /// <summary>
        /// An article selects the catalog containing it, and a tool selects the catalog of its
        /// article. A geometry is searched through every catalog, article and tool. If an article
        /// is in no catalog, FirstOrDefault sets ToolsCatalog to null; a tool without an article
        /// leaves ToolsCatalog unchanged.
        /// </summary>
        private void AfterRedoUndoEvent(object _Sender, CommandManagerEventArgs _E)
        {
            // Comme c'est un stack, les commandes à exécuter sont toujours la première de la pile.
            CommandBase command = _E.Commands.FirstOrDefault();
            if (command != null)
            {
                object commandEntity = command.Entity;
                if (commandEntity is ToolArticle)
                {
                    ToolArticle toolArticle = commandEntity as ToolArticle;
                    ToolsCatalog = ToolWindow.CurrentSelectedFile.ToolCatalogs.FirstOrDefault(c => c.ToolArticles.Contains(toolArticle));
                }
                else if (commandEntity is Tool)
                {
                    Tool tool = commandEntity as Tool;
                    if (tool.ToolArticle != null)
                        ToolsCatalog = ToolWindow.CurrentSelectedFile.ToolCatalogs.FirstOrDefault(c => c.ToolArticles.Contains(tool.ToolArticle));
                }
                else if (commandEntity is Geometry)
                {
                    Geometry geometry = commandEntity as Geometry;
                    foreach (ToolCatalog clare in ToolWindow.CurrentSelectedFile.ToolCatalogs)
                    {
                        foreach (ToolArticle article in clare.ToolArticles)
                        {
                            foreach (Tool tool in article.Tools)
                            {
                                // Geometries are compared with ==, and each match reassigns
                                // ToolsCatalog, so when several tools hold the geometry the last
                                // one walked wins.
                                if (tool.Geometries.FirstOrDefault(g => g == geometry) != null)
                                {
                                    ToolsCatalog = ToolWindow.CurrentSelectedFile.ToolCatalogs.FirstOrDefault(c => c.ToolArticles.Contains(article));
                                }
                            }
                        }
                    }
                }
            }




        }

        public FlyoutsControl Flyouts
        {
            get { return flyouts; }
        }

        private void ToolsMainView_OnUnloaded(object _Sender, RoutedEventArgs _E)
        {
            ToolWindow.PropertyChanged -= PropertyChangedFileEvent;
            LanguageService.LanguageChanged -= LocalizationManager_LanguageChanged;
        }

        /// <summary>
        /// This view supplies no title-bar commands on either side.
        /// </summary>
        public MahApps.Metro.Controls.WindowCommands LeftWindowCommands
        {
            get { return null; }
        }

        public MahApps.Metro.Controls.WindowCommands RightWindowCommands
        {
            get { return null; }
        }

        public void ProcessKeyboardShortcut(KeyEventArgs _EventArgs)
        {
            // Only F1 is handled; it opens the advanced-mode tools help in the window hosting this
            // view.
            if (Key.F1 == _EventArgs.Key)
            {
                HelpManager.OpenHelp(Window.GetWindow(this), EnumHelpType.ToolsBase_AdvancedMode, "STRING_TOOLS");
            }
        }

        public bool IsLiteView => ViewModeStyle == ViewModeStyle.Lite;

        private void ApplyLiteViewVisibility()
        {
            // Lite becomes Advanced, and any other mode becomes Lite.
            ViewModeStyle = IsLiteView ? ViewModeStyle.Advanced : ViewModeStyle.Lite;
        }

        private void Tool_OnLoaded(object _Sender, RoutedEventArgs _E)
        {
            // Handles tool rows created after the view loaded: only the row of the pending
            // SelectedTool triggers LoadToolDetails.
            if (_Sender is FrameworkElement element && element.DataContext is Tool tool)
            {
                if (SelectedTool == tool)
                    LoadToolDetails(tool);
            }
        }

        private void LoadToolDetails(Tool? newToolArticle)
        {
            void ExpanderOpen(Expander expander)
            {
                // In Lite view every expander is collapsed and in other modes every one is
                // expanded, before the target article is opened below.
                expander.SetValue(Expander.IsExpandedProperty, !IsLiteView);
            };

            foreach (Expander expander in FindDescendant<Expander>(this).ToList())
            {
                ExpanderOpen(expander);
            }
            var toolArticlesList = ToolWindow.CurrentSelectedFile.ToolCatalogs
                .SelectMany(c => c.ToolArticles).ToList();
            // The article is found across all catalogs of the current file; with a null tool, or a
            // tool in no article, it is null and no expander is opened.
            var toolArticle = toolArticlesList.FirstOrDefault(a => a.Tools.Contains(newToolArticle));
            // The expander matches when its content's DataContext is the very same article object.
            var expanderToOpen = FindDescendant<Expander>(this)
                .FirstOrDefault(e => ReferenceEquals(((FrameworkElement)e.Content).DataContext, toolArticle));
            if (toolArticle != null && expanderToOpen != null)
            {
                expanderToOpen.SetValue(Expander.IsExpandedProperty, true);
                SelectedTool = null;
            }


            var grid = FindDescendant<Grid>(this).FirstOrDefault(g => g.Name == "GridArticles");
            // Scrolling needs both the grid named GridArticles and the ToolsScrollViewer field;
            // the scroll viewer used is then looked up again by name.
            if (grid != null && ToolsScrollViewer != null)
            {
                // recherche de ScrollView si l'élément trouvé est une colonne
                var scrollViewer = FindDescendant<ScrollViewer>(this)
                    .FirstOrDefault(sv => sv.Name == "ToolsScrollViewer");
                // Recherche du border de l'élement à afficher
                if (expanderToOpen != null)
                {
                    // Only the border named GridOuterHeaderBorder inside the opened expander's
                    // content is the scroll target.
                    var border = FindDescendant<Border>((DependencyObject)expanderToOpen.Content).FirstOrDefault(b => b.Name == "GridOuterHeaderBorder");

                    if (scrollViewer != null && border != null)
                    {
                        // position du border par rapport aux scrollview
                        var position = border.TranslatePoint(
                         new Point(0, 0), scrollViewer);
                        // The border's top in scroll viewer coordinates becomes the new vertical
                        // offset; a border 300 units below the viewer's top gives offset 300.
                        scrollViewer.ScrollToVerticalOffset(position.Y);
                        SelectedTool = null;
                    }

                }
                else
                {
                    // si l'élément trouvé est une ligne de table
                    // recherche du border de l'ligne de table
                    var border = FindDescendant<Border>(grid).FirstOrDefault(b => b.Name == "GridDetails");

                    if (scrollViewer != null && border != null)
                    {
                        // position du border par rapport aux scrollView de la page
                        var position = border.TranslatePoint(
                         new Point(0, 0), scrollViewer);
                        scrollViewer.ScrollToVerticalOffset(position.Y);
                        SelectedTool = null;
                    }
                }

            }
        }

        public bool IsLibraryOpen
        {
            get { return isLoading; }
            // Change notification is raised on every set, even when the value is unchanged.
            set
            {
                isLoading = value;
                OnPropertyChanged(nameof(IsLibraryOpen));
            }
        }

        public UserControl ViewControlContext
        {
            // This view supplies no separate context control.
            get { return null; }
        }

        private void Article_OnMouseLeftButtonDown(object _sender, MouseButtonEventArgs _e)
        {
        }
    }
}
