/*
 * Code-behind for a tool system view. It marks its rectangle list's SelectionChanged events as
 * handled, so they stop routing up to enclosing controls.
 */
using System.Windows;
using System.Windows.Controls;
using ArticleEditor.ViewModels.ToolSystem;

namespace ArticleEditor.Controls.ToolSystem
{
    public partial class ToolSystem : UserControl
    {
        public ToolSystem()
        {
            InitializeComponent();
        }

        #region Events

        #region Event handler

        /// <summary>
        /// Setting Handled ends the bubbling of this routed event at this control.
        /// </summary>
        private void ToolSystemRectangleListBox_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
        {
            _E.Handled = true;
        }
        #endregion

        #endregion
    }
}
