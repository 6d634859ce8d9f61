using System.Linq;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Components
{
    /// <summary>
    /// The fields of the element tree that InitializeComponent (OperationElement.SynchroAnchors) builds in code,
    /// and its once-only flag.
    /// </summary>
    public partial class OperationElement
    {
        private bool contentLoaded;

        internal Grid LayoutGrid;

        internal Rectangle dropIndicator;

        /// <summary>
        /// The chart holding this element (the drop code's names for <see cref="Chart"/>).
        /// </summary>
        private GanttChart Context => Chart;

        private GanttChart MachineContainer => Chart;

        private GanttChart Gantt => Chart;

        private GanttChart ParentGantt => Chart;

        /// <summary>The edition view the element is shown in (<see cref="EditionMainView"/>).</summary>
        private IEditionView Diagram => EditionMainView;

        /// <summary>The block of the synchronized step of the editor holding this element's operation (null: none).</summary>
        private ISOStepBlock Step => ISOStepBlock.Of(ProgramEditor?.SynchronizedSteps.FirstOrDefault(_Step => _Step.Operations.Contains(Operation)));

        /// <summary>
        /// The editor of the ISO code this element's operation stands in.
        /// </summary>
        private ISOTextEditor.ProgramEditor ISOCode => ProgramEditor;

        /// <summary>
        /// The popup's delete action: removes the element's operation, with the tools it links to
        /// the machine, from the editor (<see cref="DeleteOperation"/>).
        /// </summary>
        /// <summary>The line break that ends a comment dropped from the library, so the text after it stays on its own line.</summary>
        private static string CommentSuffix => System.Environment.NewLine;

        public void UnlinkMyToolsFromMachine()
        {
            DeleteOperation();
        }
    }
}
