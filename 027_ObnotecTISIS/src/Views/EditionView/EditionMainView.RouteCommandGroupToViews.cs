/*
 * Opens the 2D plot window for an ISO program editor, with a line range taken from the text
 * selection or from the selected geometry block. It also exposes the library and ISO light help
 * panels, which need user rights and close each other when opened. The channel toggles keep at
 * least one editor's main channel visible, and the error control's width follows the bottom pane.
 * A command group is routed to the matching sub-view of the parent document view so that view's
 * highlighted operation is synced. Bound properties raise PropertyChanged through the shared
 * propertyChangedHandler field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Obnotec.TISIS.Controls.AdvancedGantt;
using Obnotec.TISIS.Controls.ChannelView;
using Obnotec.TISIS.Controls.EditorContext;
using Obnotec.TISIS.Controls.EditorContextIncome;
using Obnotec.TISIS.Controls.OperationDependentLimits;
using Obnotec.TISIS.Controls.PostProcessingSimulation;
using Obnotec.TISIS.Controls.ProgramingError;
using Obnotec.TISIS.Controls.ProgramPhasing;
using Obnotec.TISIS.Controls.TspkSingleView;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.Document.ViewModel.ManualMode;
using Obnotec.TISIS.Graphic.Context;
using Obnotec.TISIS.Graphic.Program;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Views.DocumentView;
using Obnotec.TISIS.Views.EditionView.CompleteOperations;
using Obnotec.TISIS.Views.EditionView.CompleteOperations.Inserts;
using Obnotec.TISIS.Views.EditionView.ProgramPhasing;
using Obnotec.TISIS.Views.EditionView.ToolsInformations;
using Obnotec.DNCLib.Part.Data;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using MessageBox = Obnotec.TISIS.Control.MessageBox;
using MessageBoxButton = Obnotec.TISIS.Control.MessageBoxButton;
using MessageBoxImage = Obnotec.TISIS.Control.MessageBoxImage;
using MessageBoxResult = Obnotec.TISIS.Control.MessageBoxResult;
using ProgramViewModel = Obnotec.TISIS.Document.ViewModel.ProgramViewModel;
using ToolBar = Obnotec.TISIS.Controls.ToolBar;
using Geometry = Obnotec.DNCLib.Part.Data.Geometry;
using Obnotec.TISIS.Document.ViewModel.EditTabItems;
using Obnotec.TISIS.Document.ViewModel.EditTabItems.GraphicPatternItem;
using Obnotec.TISIS.Document.ViewModel.EditTabItems.VariableItem;

namespace Obnotec.TISIS.Views.EditionView
{
    public partial class EditionMainView : UserControl, IView, IDisposable, INotifyPropertyChanged, IEditionView
    {
        #region Public Methods Show
        /// <summary>
        /// Without the Plot2D right, only a warning is shown and no editor is touched.
        /// </summary>
        public void Show2DPlotWindow()
        {
            if (!UserRightsManager.Instance.HasRight(EnumApplicationOption.Plot2D))
            {
                MessageBox.Show(ApplicationService.Instance.MainControlContext, ErrorMessages.RightMissingMessage, ErrorMessages.RightMissingTitle,
                    messageBoxImage: MessageBoxImage.Warning);

                return;
            }
            // Prefers the editor that IsCurrentEditor accepts and falls back to the first editor
            // in ItemsSource.
            var editor = ((IEnumerable<ISOTextEditor.ProgramEditor>)M_ISOProgramEditor.ItemsSource).FirstOrDefault(IsCurrentEditor);

            if (editor == null)
                editor = ((IEnumerable<ISOTextEditor.ProgramEditor>)M_ISOProgramEditor.ItemsSource).FirstOrDefault();

            // With no text selected, the range comes from the selected block rather than from the
            // caret.
            if (editor.SelectedSegment.Length == 0)
            {
                // The block path is used only when hasPlotAccess is set and the selected block is
                // a geometry block.
                if (hasPlotAccess && editor.SelectedBlock.BlockType == ProgramBlockTypeEnum.Geometry)
                {
                    var startLine = editor.SelectedBlock.GetLineRange(0).StartLine.LineNumber + 1;
                    var endLine = editor.SelectedBlock.GetLineRange(0).EndLine.LineNumber - 1;
                    PostProcessingOperatorConfigurationControl2DPlot2.Show(Document, editor, startLine, endLine);
                }
                else
                {
                    PostProcessingOperatorConfigurationControl2DPlot2.Show(Document, editor, 1, 0);
                }
            }
            else
            {
                // The selection's character offsets are turned into document line numbers.
                var startLine = editor.Document.GetLineByOffset(editor.SelectedSegment.Offset).LineNumber;
                // The end uses Offset + Length, the position just past the last selected
                // character. A selection at offset 120 with length 30 ends on the line holding
                // offset 150.
                var endLine = editor.Document.GetLineByOffset(editor.SelectedSegment.Offset + editor.SelectedSegment.Length).LineNumber;
                PostProcessingOperatorConfigurationControl2DPlot2.Show(Document, editor, startLine, endLine);
            }
        }
        #endregion
        
        #region Public Properties

        /// <summary>
        /// Each read builds a new, empty WindowCommands instance, so no state is shared between
        /// reads.
        /// </summary>
        public MahApps.Metro.Controls.WindowCommands LeftWindowCommands => new MahApps.Metro.Controls.WindowCommands();

        public MahApps.Metro.Controls.WindowCommands RightWindowCommands => new MahApps.Metro.Controls.WindowCommands();
        #endregion Public Properties

        #region Notify Property changed

        /// <summary>
        /// Handlers are stored in propertyChangedHandler, which OnPropertyChanged reads.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { propertyChangedHandler += value; }
            remove { propertyChangedHandler -= value; }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The delegate is copied to a local first, so a handler removed between the null check
            // and the call cannot cause a null invocation.
            var handler = propertyChangedHandler;
            handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion Binding
        #region Visibility Channel
        /// <summary>
        /// Sets both channel flags on the editor held in the button's Tag. The button type and the
        /// Tag type are checked first.
        /// </summary>
        private void ChannelVisibilityToggleButton_OnChecked(object _Sender, RoutedEventArgs _E)
        {
            if (_Sender is ToggleButton && (_Sender as ToggleButton)?.Tag is ISOTextEditor.ProgramEditor)
            {
                ((_Sender as ToggleButton).Tag as ISOTextEditor.ProgramEditor).IsMainChannelVisible = true;
                ((_Sender as ToggleButton).Tag as ISOTextEditor.ProgramEditor).IsRenishawChannelVisible = true;
            }
        }

        private void ChannelVisibilityToggleButton_OnUnchecked(object _Sender, RoutedEventArgs _E)
        {
            if (_Sender is ToggleButton && (_Sender as ToggleButton).Tag is ISOTextEditor.ProgramEditor)
            {
                // Counts the editors in M_ISOProgramEditor whose main channel is still visible.
                var count = M_ISOProgramEditor.Count(m => m.IsMainChannelVisible);
                // If none is visible, the button is checked again. That raises the Checked
                // handler, which makes both channels visible on the Tag's editor, so at least one
                // main channel stays shown.
                if (count == 0)
                {
                    (_Sender as ToggleButton).IsChecked = true;
                }
            }
        }

        #endregion
        private void M_ISOProgramEditor_OnOperationMouseOver(object _Sender, ISOTextEditor.Data.OperationEventArgs _E)
        {
        }
        #region Public Properties

        public MahApps.Metro.Controls.FlyoutsControl Flyouts => flyouts;

        public bool IsLibraryOpen
        {
            get { return isLibraryOpen; }
            // Without the library right, a warning is shown and the method returns without
            // changing the state or notifying.
            set
            {
                if (!Document.HasRight(ApplicationService.Instance.CurrentUser, EnumApplicationOption._8102_Library))
                {
                    MessageBox.Show(ApplicationService.Instance.MainControlContext, ErrorMessages.RightMissingMessage, ErrorMessages.RightMissingTitle,
                        messageBoxImage: MessageBoxImage.Warning);

                    return;
                }

                isLibraryOpen = Document.HasRight(ApplicationService.Instance.CurrentUser, EnumApplicationOption._8102_Library) && value;
                if (value)
                {
                    // Opening the library closes the help panel. The help setter closes the
                    // library only when its own value is true, so setting it to false does not
                    // reopen or close the library again.
                    if (IsISOLightHelpOpen)
                    {
                        IsISOLightHelpOpen = false;
                    }
                }
                OnPropertyChanged();
            }
        }

        public bool UnlockComplexOperationsEnabled
        {
            // Backed by the isLoading field, so anything else that writes isLoading changes this
            // value as well.
            get { return isLoading; }
            set
            {
                isLoading = value;
                OnPropertyChanged();
            }      
        }

        public bool CreateComplexOperationsEnabled
        {
            get { return createComplexOperationsEnabled; }
            set
            {
                createComplexOperationsEnabled = value;
                OnPropertyChanged();
            }
        }

        public bool EditComplexOperationsEnabled
        {
            get { return editComplexOperationsEnabled; }
            set
            {
                editComplexOperationsEnabled = value;
                OnPropertyChanged();
            }
        }

        public bool ShowComplexOperationsContextMenu
        {
            // Backed by the isEditorReady field, so this getter reflects that field directly.
            get { return isEditorReady; }
            set
            {
                isEditorReady = value;
                OnPropertyChanged();
            }
        }

        public bool IsISOLightHelpOpen
        {
            get { return isHelpOpen; }
            set
            {
                // Uses the same rights pattern as IsLibraryOpen, but checks the ISO light help
                // right.
                if (!Document.HasRight(ApplicationService.Instance.CurrentUser, EnumApplicationOption._8196_ISOLightHelp))
                {
                    MessageBox.Show(ApplicationService.Instance.MainControlContext, ErrorMessages.RightMissingMessage, ErrorMessages.RightMissingTitle,
                        messageBoxImage: MessageBoxImage.Warning);

                    return;
                }

                isHelpOpen = Document.HasRight(ApplicationService.Instance.CurrentUser, EnumApplicationOption._8196_ISOLightHelp) && value;
                if (value)
                {
                    // Opening help closes the library. Together with IsLibraryOpen, this keeps at
                    // most one of the two panels open.
                    if (IsLibraryOpen)
                    {
                        IsLibraryOpen = false;
                    }
                }
                OnPropertyChanged();
            }
        }
        #endregion Public Properties

        #region Private Void Function
        #region ContextMenu
        public UserControl ViewControlContext
        {
            get
            {
                // A context is built only once the control is loaded and the document is a
                // PTODocument. Each read creates a new ProgramChoiceControl bound to Document. In
                // every other case the result is null.
                if (IsLoaded)
                {
                    switch (Document)
                    {
                        case PTODocument _:
                            {
                                var choice = new ProgramChoiceControl { Document = Document };
                                return choice;
                            }
                    }
                }
                return null;
            }
        }
        #endregion
        #region BottomPane
        private void BottomPaneControlOnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
        {
            // When the bottom pane's tab changes, the error control takes the width of the whole
            // bottom pane grid.
            programingErrorControl.Width = bottomPaneGrid.ActualWidth;
        }

        private void ErrorGridOnSizeChanged(object _Sender, SizeChangedEventArgs _E)
        {
            // The width follows the error grid's size only while the error tab is the selected
            // tab.
            if ((TabItem)bottomPaneTabControl.SelectedItem == errorTabItem)
            {
                programingErrorControl.Width = errorGrid.ActualWidth;
            }
        }
        #endregion

        /// <summary>
        /// Only the first command of the group decides which sub-view is synced. Routing stops if
        /// the gantt manager's parent is not a DocumentView or if the group is empty.
        /// </summary>
        private void RouteCommandGroupToViews(CommandManager.CommandGroup _CommandGroup)
        {
            DocumentView.DocumentView doumentView = GanttContextManager.ParentView as DocumentView.DocumentView;
            if (doumentView == null)
                return;

            var commandBase = _CommandGroup.Commands.FirstOrDefault();
            if (commandBase == null)
                return;

            var command = commandBase.Command;
            // For ISO editor commands, the editor-type sub-view is synced. The process time is
            // then refreshed for the program view model whose Name matches the command's
            // ProgramName. If no program matches, only the sync happens.
            if (commandBase is ISOTextEditor.Commands.ISOTextEditorCommand)
            {
                GanttContextManager.SynchroHighlightedOperationToEditorByCommand(doumentView.GetAllSubViewsOfType().FirstOrDefault(_View => _View is CommandManager.IUserControl<ISOTextEditor.Commands.ISOTextEditorCommand, CommandManager.CommandGroup>));
                ProgramViewModel programViewModel = Document?.ProgramViewModels.FirstOrDefault(_ProgramViewModel => _ProgramViewModel.Name == ((ISOTextEditor.Commands.ISOTextEditorCommand)commandBase).ProgramName);
                if (programViewModel != null)
                {
                    Document?.UpdateProcessTimeFromProgramViewModel(programViewModel);
                }
            }
            else if (command is ToolArticle || command is Tool || command is Geometry)
            {
                // Tool, tool article and geometry instances are routed to the tools information
                // view.
                GanttContextManager.SynchroHighlightedOperationToEditorByCommand(doumentView.GetAllSubViewsOfType().FirstOrDefault(_View => _View is IToolsInformationsView));
            }
            else if (command is PartInfos)
            {
                // Part info prefers the part information view and falls back to the part
                // properties view. When neither exists, nothing is synced.
                var isInformationSyncro = doumentView.GetAllSubViewsOfType().FirstOrDefault(_View => _View is IPartInfosView);

                if (isInformationSyncro != null)
                {
                    GanttContextManager.SynchroHighlightedOperationToEditorByCommand(isInformationSyncro);
                }
                else
                {
                    var properties = doumentView.GetAllSubViewsOfType().FirstOrDefault(_View => _View is IPartPropertiesView);
                    if (properties != null)
                    {
                        GanttContextManager.SynchroHighlightedOperationToEditorByCommand(properties);
                    }
                }
            }
            else if (command is PartVariableValue)
            {
                // After the variables view is synced, the variables editor is saved through the
                // document's modal context.
                GanttContextManager.SynchroHighlightedOperationToEditorByCommand(doumentView.GetAllSubViewsOfType().FirstOrDefault(_View => _View is IPartVariablesView));

                Document.GetModalContext().GetVariablesManager().SaveVariablesEditor();
            }
            else if (command is Type)
            {
                // When the command is a Type object rather than an instance, only the Tool,
                // ToolArticle and Geometry types are routed, to the tools information view. Any
                // other type is ignored.
                if (((Type)command) == typeof(Tool) || ((Type)command) == typeof(ToolArticle) ||
                    ((Type)command) == typeof(Geometry))
                {
                    GanttContextManager.SynchroHighlightedOperationToEditorByCommand(doumentView.GetAllSubViewsOfType().FirstOrDefault(_View => _View is IToolsInformationsView));
                }
            }
        }


        #endregion
    }
}
