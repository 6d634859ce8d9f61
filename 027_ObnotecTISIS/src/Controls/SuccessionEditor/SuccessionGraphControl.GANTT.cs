using MindFusion.Diagramming.Wpf;
using Obnotec.TISIS.Controls.SuccessionEditor.ViewModel;

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    public partial class SuccessionGraphControl
    {
        /// <summary>The main view's name for <see cref="RequireFullAnalysisEvent"/>.</summary>
        public event RequireFullAnalysisHandler RequireFullAnalysis
        {
            add { RequireFullAnalysisEvent += value; }
            remove { RequireFullAnalysisEvent -= value; }
        }

        /// <summary>The main view's name for <see cref="SuccessionErrors"/>.</summary>
        public System.Collections.ObjectModel.ObservableCollection<SuccessionLinkError> Errors
        {
            get { return SuccessionErrors; }
            set { SuccessionErrors = value; }
        }

        /// <summary>
        /// Delete mode, as the selection handlers test it: the flag the delete action sets
        /// (<see cref="isDeleting"/>).
        /// </summary>
        private bool m_DeleteButtonActivated
        {
            get { return isDeleting; }
        }

        /// <summary>The graph's mode (the node builders' name for <see cref="SuccessionGraphMode"/>).</summary>
        private EnumSuccessionGraphMode GraphMode
        {
            get { return SuccessionGraphMode; }
        }

        internal sealed partial class DelegateCache
        {
            /// <summary>The one shared instance whose methods the LINQ queries of the graph use.</summary>
            internal static readonly DelegateCache CachedDelegates = new DelegateCache();

            /// <summary>The node a diagram link leads to.</summary>
            internal DiagramNode GetLinkTarget(DiagramLink link)
            {
                return link.Destination;
            }

            /// <summary>Event links are followed in the order of their succession priority.</summary>
            internal int GetOrderKey(SuccessionEventLink eventLink)
            {
                return eventLink.ProgramSuccessionLink.Priority;
            }

            internal int GetNextOrderKey(SuccessionEventLink eventLink)
            {
                return eventLink.ProgramSuccessionLink.Priority;
            }
        }
    }

    /// <summary>
    /// Keys of the succession graph's brushes in the application resources (looked up with
    /// FindResource; each key is its own name).
    /// </summary>
    internal static class StyleResource
    {
        internal const string ProgramSuccessionGraphBackGround = "ProgramSuccessionGraphBackGround";

        internal const string ProgramSuccessionGraphBackGroundAvailable = "ProgramSuccessionGraphBackGroundAvailable";

        internal const string ProgramSuccessionGraphBackGroundOpenOnGraph = "ProgramSuccessionGraphBackGroundOpenOnGraph";

        internal const string ProgramSuccessionGraphBackGroundOpenOnGraph_Selected = "ProgramSuccessionGraphBackGroundOpenOnGraph_Selected";

        internal const string ProgramSuccessionGraphCollect = "ProgramSuccessionGraphCollect";
    }
}

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    using Obnotec.DNCLib.Part.Data;
    using Obnotec.DNCLib.Part.Data.Succession;

    // The graph's names for its part, its selection and the program the document edits.
    public partial class SuccessionGraphControl
    {
        /// <summary>The part the graph shows (<see cref="PartFile"/>).</summary>
        public PartFile Part
        {
            get { return PartFile; }
            set { PartFile = value; }
        }

        /// <summary>The program selected on the graph (null: none).</summary>
        public Program SelectedProgram { get; set; }

        /// <summary>The succession link selected on the graph (null: none).</summary>
        public Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink SelectedLink { get; set; }

        /// <summary>The program the document edits: its selected program view model's program.</summary>
        private Program CurrentProgram => Document?.SelectedProgramViewModel?.File;
    }
}

namespace Obnotec.TISIS.Controls.SuccessionEditor.ViewModel
{
    public partial class ProgramNodeView
    {
        /// <summary>The part file the node's program belongs to (cleared when the graph is disposed).</summary>
        public Obnotec.DNCLib.Part.Data.PartFile Part { get; set; }
    }
}

namespace Obnotec.TISIS.Controls.SuccessionEditor.ViewModel
{
    public partial class ProgramNodeView
    {
        /// <summary>
        /// Sets the node's border color (<see cref="BorderColorForStructure"/>); null gives the border
        /// back to the node's style (the edit window restores a non-existing program's node so).
        /// </summary>
        public void ConvertNodeBorderColor(System.Windows.Media.Brush _Brush)
        {
            BorderColorForStructure = _Brush;
        }
    }
}

namespace Obnotec.TISIS.Controls.SuccessionEditor.EditionDialog
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using MindFusion.Diagramming.Wpf;
    using Obnotec.DNCLib.Part.Data;
    using Obnotec.TISIS.Controls.SuccessionEditor.ViewModel;

    public partial class EditLinkWindow
    {
        /// <summary>The edit window of a diagram link among the graph's event links, offering the machine's events.</summary>
        public static EditLinkWindow GetEditLinkWindow(DiagramLink _Link, ObservableCollection<SuccessionEventLink> _SuccessionEventLinks, List<EnumSuccessionEvent> _AvailableMachineEvents)
        {
            return new EditLinkWindow(_Link, _SuccessionEventLinks, _AvailableMachineEvents);
        }
    }
}
