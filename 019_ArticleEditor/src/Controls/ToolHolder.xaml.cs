/*
 * Code-behind for a user control that edits one tool holder bound through its DataContext, which
 * every handler casts to ToolHolderViewModel. Picking a fixation point in the groups container
 * shows the main window's fixation point view, but only when the point is flagged selected and
 * belongs to the currently selected holder. Any other selection, and any tab switch, hides that
 * view. Buttons open a modal translation window for the holder's name, description or usage text,
 * or replace the package image from a file. Routed commands raise or lower the tools count, and
 * mouse wheel events are passed on to the parent.
 */
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ArticleEditor.ViewModels;
using ArticleEditor.ViewModels.ToolSystem;
using ArticleEditor.Views;
using ArticleEditor.Windows;
using Microsoft.Win32;
using Obnotec.TISIS.Localization;

namespace ArticleEditor.Controls
{
    /// <summary>
    /// Interaction logic for ToolHolder.xaml
    /// </summary>
    public partial class ToolHolder : UserControl
    {
        #region Constructors

        public ToolHolder()
        {
            this.InitializeComponent();

            // The inner TabControl's SelectionChanged is a routed event, so this subscription also
            // receives changes bubbling up from nested selectors; the handler filters them.
            this.ToolSystemGroupsContainer.TabControl.SelectionChanged += this.TabControlOnSelectionChanged;
        }

        #endregion
        #region Methods

        private void TabControlOnSelectionChanged(object _Sender, SelectionChangedEventArgs _SelectionChangedEventArgs)
        {
            if (_SelectionChangedEventArgs.Source is TabControl)
            {
                // Only a change whose OriginalSource is the container's own TabControl counts as a
                // tab switch, for example not a list box inside a tab, so only that case hides the
                // fixation point view and stops further routing.
                if (_SelectionChangedEventArgs.OriginalSource == this.ToolSystemGroupsContainer.TabControl)
                {
                    (Application.Current.MainWindow as MainWindow)?.MainView.HideToolHolderFixationPointView();
                    _SelectionChangedEventArgs.Handled = true;
                }
            }
        }

        #endregion
        #region EventManager

        private void ToolSystemGroupsContainer_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
        {
            // Marked handled at entry so the selection change does not bubble on to enclosing
            // selectors.
            _E.Handled = true;

            // Only the first added item is used; an empty AddedItems, as on deselection, or an
            // item that is not a rectangle yields null, which clears the view model's selected
            // point and hides the view.
            var toolSystemRectangleViewModelSelected = (_E.AddedItems.Count > 0 ? _E.AddedItems[0] : null) as ToolSystemRectangleViewModel;
            var addedToolHolderFixationPointViewModel = toolSystemRectangleViewModelSelected?.ToolSystemSelectable as ToolHolderFixationPointViewModel;
            (this.DataContext as ToolHolderViewModel).SelectedToolHolderFixationPointViewModel = addedToolHolderFixationPointViewModel;
            var mainWindow = Application.Current.MainWindow as MainWindow;
            var mainViewModel = (Application.Current as App).MainViewModel;

            if (addedToolHolderFixationPointViewModel != null)
            {
                // Both conditions must hold; for example, a selected point on a holder other than
                // the one selected in the main view model hides the view instead of showing it.
                if (addedToolHolderFixationPointViewModel.Selected && (mainViewModel.ToolHoldersViewModel.SelectedToolHolderViewModel == addedToolHolderFixationPointViewModel.ToolHolderViewModel))
                {
                    // DataContext is assigned before showing, so the view displays this point
                    // rather than a previously selected one.
                    mainWindow.MainView.ToolHolderFixationPointView.DataContext = addedToolHolderFixationPointViewModel;
                    mainWindow.MainView.ShowToolHolderFixationPointView();
                }
                else
                {
                    mainWindow.MainView.HideToolHolderFixationPointView();
                }
            }
            else
            {
                mainWindow.MainView.HideToolHolderFixationPointView();
            }

            _E.Handled = true;
        }

        private void ToolHolderDescriptionButton_OnClick(object _Sender, RoutedEventArgs _E)
        {
            var toolHolderViewModel = this.DataContext as ToolHolderViewModel;
            // The localized title is a format string whose placeholder receives the support
            // number.
            string title = string.Format(LocalizationManager.GetLocalizedString(ArticleEditor.Resources.Position_Description_TranslationTitle_Message, true), toolHolderViewModel.ToolSupport.SupportNumber);
            this.TranslateText(title, toolHolderViewModel.ToolSupport.Description);
        }

        private void ToolHolderNameButton_OnClick(object _Sender, RoutedEventArgs _E)
        {
            var toolHolderViewModel = this.DataContext as ToolHolderViewModel;
            string title = string.Format(LocalizationManager.GetLocalizedString(ArticleEditor.Resources.Position_Name_TranslationTitle_Message, true), toolHolderViewModel.ToolSupport.SupportNumber);
            this.TranslateText(title, toolHolderViewModel.SupportPackage.InfoPackage.Name);
        }

        /// <summary>
        /// Shared by the name, description and usage buttons: it builds a translation view model
        /// from the package's language files, the text and the title, copies the holder's read-only
        /// flag, and blocks until the dialog closes.
        /// </summary>
        private void TranslateText(string _Title, string _Text)
        {
            var toolHolderViewModel = this.DataContext as ToolHolderViewModel;
            var translationWindow = new TranslationWindow();
            // Owner keeps the dialog tied to and above the main window while it is shown modally.
            translationWindow.Owner = Application.Current.MainWindow;
            var translationWindowMainViewModel = new TranslationWindowMainViewModel(toolHolderViewModel.SupportPackage.LanguageFiles, _Text, _Title);
            translationWindowMainViewModel.IsReadOnly = toolHolderViewModel.IsReadOnly;
            translationWindow.DataContext = translationWindowMainViewModel;
            var dialogResult = translationWindow.ShowDialog();
        }

        private void ToolHolderUseInformationsButton_OnClick(object _Sender, RoutedEventArgs _E)
        {
            var toolHolderViewModel = this.DataContext as ToolHolderViewModel;
            string title = string.Format(LocalizationManager.GetLocalizedString(ArticleEditor.Resources.Position_UsageInformations_TranslationTitle_Message, true), toolHolderViewModel.ToolSupport.SupportNumber);
            this.TranslateText(title, toolHolderViewModel.SupportPackage.InfoPackage.UseInformations);
        }
        private void ToolHolderImageButton_OnClick(object _Sender, RoutedEventArgs _E)
        {
            var toolHolderViewModel = this.DataContext as ToolHolderViewModel;
            try
            {
                var openFileDialog = new Microsoft.Win32.OpenFileDialog();
                openFileDialog.Filter = ArticleEditor.Resources.Position_ImageButton_FileDialog_Filter;
                var result = openFileDialog.ShowDialog();
                if (result == true)
                {
                    // The package is changed only when the dialog returns true; the loaded image
                    // is re-encoded into memory in its own RawFormat, so ImageBytes receives the
                    // image as bytes.
                    var newImage = System.Drawing.Image.FromFile(openFileDialog.FileName);
                    var newImageStream = new MemoryStream();
                    newImage.Save(newImageStream, newImage.RawFormat);

                    toolHolderViewModel.SupportPackage.ImageBytes = newImageStream.ToArray();
                }
            }
            catch (System.Exception)
            { }
        }

        private void CanExecuteIncrementToolsCountCommand(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            var toolHolderViewModel = this.DataContext as ToolHolderViewModel;
            // Increment is enabled only below 20, so a count of 19 can reach 20 and then the
            // command disables; without a view model it is disabled.
            _E.CanExecute = (toolHolderViewModel != null) && toolHolderViewModel.ToolsCount < 20;
        }

        private void ExecuteIncrementToolsCount(object _Sender, ExecutedRoutedEventArgs _E)
        {
            var toolHolderViewModel = this.DataContext as ToolHolderViewModel;
            // Execute checks the DataContext again because it may be null or may have changed
            // since CanExecute ran.
            if (toolHolderViewModel == null)
                return;
            toolHolderViewModel.UpdateToolsCount(+1);

        }

        private void CanExecuteDecrementToolsCountCommand(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            var toolHolderViewModel = this.DataContext as ToolHolderViewModel;
            // Decrement is enabled only above 1; for example, from 2 one step reaches 1 and the
            // command then disables, so this command cannot take the count below 1.
            _E.CanExecute = (toolHolderViewModel != null) && toolHolderViewModel.ToolsCount > 1;
        }

        private void ExecuteDecrementToolsCount(object _Sender, ExecutedRoutedEventArgs _E)
        {
            var toolHolderViewModel = this.DataContext as ToolHolderViewModel;
            if (toolHolderViewModel == null)
                return;
            toolHolderViewModel.UpdateToolsCount(-1);
        }

        /// <summary>
        /// This is a "Trick" to bubble (Forward) the MouseWheell event to the parent.
        /// In this case the event will also work if the mouse is over the <see cref="ToolSystemGroupsContainer"/> itself
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void ToolSystemGroupsContainer_OnPreviewMouseWheel(object _Sender, MouseWheelEventArgs _E)
        {
            if (!_E.Handled)
            {
                _E.Handled = true;
                // A new args object is built because the original is now handled and carries its
                // own RoutedEvent and Source; the copy keeps the device, timestamp and delta.
                var eventArg = new MouseWheelEventArgs(_E.MouseDevice, _E.Timestamp, _E.Delta);
                eventArg.RoutedEvent = MouseWheelEvent;
                // The copy is raised on the logical parent; when that parent is not a UIElement,
                // nothing is raised.
                eventArg.Source = _Sender;
                (((Control)_Sender).Parent as UIElement)?.RaiseEvent(eventArg);
            }
        }

        #endregion
    }
}
