/*
 * Code-behind for a tool system group control; it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using ArticleEditor.ViewModels.ToolSystem;

namespace ArticleEditor.Controls.ToolSystem
{
    public partial class ToolSystemGroup : UserControl
    {
        public ToolSystemGroup()
        {
            InitializeComponent();
        }
    }
}
