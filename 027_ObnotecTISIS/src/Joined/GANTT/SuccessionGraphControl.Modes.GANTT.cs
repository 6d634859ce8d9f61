using System;
using System.Linq;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    /// <summary>The application modes the event selector's visible events depend on.</summary>
    public enum ApplicationMode
    {
        None,
        NightWatch,
        BackupAnalysis,
        RemoteConnection,
        Simulation,
    }

    /// <summary>
    /// The graph's mode in the two shapes its code compares it with: the graph's own mode
    /// (<see cref="EnumSuccessionGraphMode"/>) and the mode of the application the graph is shown in.
    /// </summary>
    public struct SuccessionGraphModeState
    {
        public SuccessionGraphModeState(EnumSuccessionGraphMode _GraphMode, ApplicationMode _ApplicationMode)
        {
            GraphMode = _GraphMode;
            ApplicationMode = _ApplicationMode;
        }

        public EnumSuccessionGraphMode GraphMode { get; }

        public ApplicationMode ApplicationMode { get; }

        public static implicit operator EnumSuccessionGraphMode(SuccessionGraphModeState _State) => _State.GraphMode;

        public static implicit operator ApplicationMode(SuccessionGraphModeState _State) => _State.ApplicationMode;

        public static bool operator ==(SuccessionGraphModeState _State, EnumSuccessionGraphMode _Mode) => _State.GraphMode == _Mode;

        public static bool operator !=(SuccessionGraphModeState _State, EnumSuccessionGraphMode _Mode) => _State.GraphMode != _Mode;

        public static bool operator ==(SuccessionGraphModeState _State, ApplicationMode _Mode) => _State.ApplicationMode == _Mode;

        public static bool operator !=(SuccessionGraphModeState _State, ApplicationMode _Mode) => _State.ApplicationMode != _Mode;

        public override bool Equals(object _Other)
        {
            return _Other is SuccessionGraphModeState other && other.GraphMode == GraphMode && other.ApplicationMode == ApplicationMode;
        }

        public override int GetHashCode()
        {
            return ((int)GraphMode * 397) ^ (int)ApplicationMode;
        }
    }

    public partial class SuccessionGraphControl
    {
        /// <summary>The mode of the application the graph is shown in (None until the view sets it).</summary>
        public ApplicationMode CurrentApplicationMode { get; set; }

        /// <summary>The graph's mode together with the application's mode.</summary>
        private SuccessionGraphModeState Mode
        {
            get { return new SuccessionGraphModeState(SuccessionGraphMode, CurrentApplicationMode); }
        }

        /// <summary>The program the document edits (<see cref="CurrentProgram"/>; null: none).</summary>
        private Program EditableProgram => CurrentProgram;

        /// <summary>Whether the program the document edits has its node on the graph.</summary>
        private bool IsOpenedOnTheGraph => CurrentProgram != null && programNodes.Any(IsDocumentNode);

        // The RGB of the outline of a modified program opened on the graph: packed constants
        // whose values are not shipped.
        private static byte ProgramSuccessionGraphBackGroundOpenOnGraph_Item_Red
        {
            get { throw new NotSupportedException("Packed constant ProgramSuccessionGraphBackGroundOpenOnGraph_Item_Red is not available."); }
        }

        private static byte ProgramSuccessionGraphBackGroundOpenOnGraph_Item_Green
        {
            get { throw new NotSupportedException("Packed constant ProgramSuccessionGraphBackGroundOpenOnGraph_Item_Green is not available."); }
        }

        private static byte ProgramSuccessionGraphBackGroundOpenOnGraph_Item_Blue
        {
            get { throw new NotSupportedException("Packed constant ProgramSuccessionGraphBackGroundOpenOnGraph_Item_Blue is not available."); }
        }
    }

    public partial class SelectEventControl
    {
        /// <summary>Offers again every event the machine allows (all checked), when the graph's mode changed.</summary>
        public void SetAvailableEvents(EnumSuccessionGraphMode _Mode)
        {
            MachineChangedCallback(this, default(System.Windows.DependencyPropertyChangedEventArgs));
        }
    }
}

namespace Obnotec.TISIS.Controls.SuccessionEditor.ViewModel
{
    public partial class SuccessionEventLink
    {
        /// <summary>The succession link whose event the link draws (<see cref="ProgramSuccessionLink"/>).</summary>
        public Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink OwnerEvent => m_ProgramSuccessionLink;
    }
}

namespace Obnotec.TISIS.Document
{
    public partial class ProgramDocumentBase
    {
        /// <summary>The layout of the part's succession graph (the part file's <c>SuccessionGraph</c>).</summary>
        public Obnotec.DNCLib.Part.Data.SuccessionGraph.ProgramSuccessionGraph SuccessionGraph
        {
            get { return File?.SuccessionGraph; }
            set { File.SuccessionGraph = value; }
        }
    }
}
