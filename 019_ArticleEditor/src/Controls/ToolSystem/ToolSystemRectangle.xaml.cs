/*
 * Code-behind that turns each rectangle's check box into the container's single selection:
 * checking stores this rectangle's view model as the container's selected one, and unchecking
 * clears it.
 */
namespace ArticleEditor.Controls.ToolSystem
{
    #region Using

    using System.Windows;
    using System.Windows.Controls;
    using ArticleEditor.ViewModels.ToolSystem;

    #endregion Using

    public partial class ToolSystemRectangle : UserControl
    {
        public ToolSystemRectangle()
        {
            InitializeComponent();
        }

        #region Event Handling

        /// <summary>
        /// Assumes the sender is a CheckBox whose DataContext is a ToolSystemRectangleViewModel;
        /// otherwise an as-cast yields null and the next line throws.
        /// </summary>
        private void SelectedCheckBox_OnChecked(object _Sender, RoutedEventArgs _E)
        {
            CheckBox selectedCheckBox = _Sender as CheckBox;
            ToolSystemRectangleViewModel viewModel = selectedCheckBox.DataContext as ToolSystemRectangleViewModel;
            viewModel.ToolSystemGroupsContainerViewModel.SelectedToolSystemRectangleViewModel = viewModel;
        }

        /// <summary>
        /// Clears the selection to null without checking that this rectangle is the one currently
        /// selected.
        /// </summary>
        private void SelectedCheckBox_OnUnchecked(object _Sender, RoutedEventArgs _E)
        {
            CheckBox selectedCheckBox = _Sender as CheckBox;
            ToolSystemRectangleViewModel rectangle = selectedCheckBox.DataContext as ToolSystemRectangleViewModel;
            rectangle.ToolSystemGroupsContainerViewModel.SelectedToolSystemRectangleViewModel = null;
        }

        #endregion Event Handling
    }
}
