/*
 * Tooltip content for a diagram node, whose XAML bindings read from the ProgramNodeView given at
 * construction.
 */
using System.Windows.Controls;
using Obnotec.TISIS.Controls.SuccessionEditor.ViewModel;

namespace Obnotec.TISIS.Controls.SuccessionEditor.Controls
{
    /// <summary>
    /// Interaction logic for NodeTooltipControl.xaml
    /// </summary>
    public partial class NodeTooltipControl : UserControl
    {
        private ProgramNodeView mProgramNodeView;

        public NodeTooltipControl(ProgramNodeView _ProgramNodeView)
        {
            this.mProgramNodeView = _ProgramNodeView;
            this.InitializeComponent();
            // Set after InitializeComponent, so the loaded bindings resolve against this view.
            this.DataContext = this.mProgramNodeView;
        }

        /// <summary>
        /// Assigning this later does not change DataContext, so the bindings keep showing the
        /// constructor's view.
        /// </summary>
        public ProgramNodeView ProgramNodeView
        {
            get { return mProgramNodeView; }
            set { mProgramNodeView = value; }
        }
    }
}
