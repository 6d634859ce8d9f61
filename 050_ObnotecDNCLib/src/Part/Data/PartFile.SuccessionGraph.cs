using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    // The succession graph editor's names for the part's graph and links and for a channel's program.
    public partial class PartFile
    {
        /// <summary>The part's succession graph layout (<see cref="SuccessionGraph"/>).</summary>
        [XmlIgnore]
        public Obnotec.DNCLib.Part.Data.SuccessionGraph.ProgramSuccessionGraph ProgramSuccessionGraph
        {
            get { return SuccessionGraph; }
            set { SuccessionGraph = value; }
        }

        /// <summary>The part's succession links (<see cref="ProgramSuccessionLinks"/>).</summary>
        [XmlIgnore]
        public Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLinks SuccessionLink
        {
            get { return ProgramSuccessionLinks; }
        }
    }

    public partial class ProgramChannel
    {
        /// <summary>The program the channel belongs to (<see cref="Program"/>).</summary>
        [XmlIgnore]
        public Program MacroStep
        {
            get { return Program; }
            set { Program = value; }
        }
    }
}

namespace Obnotec.DNCLib.Part.Data.Succession
{
    public partial class ProgramSuccessionLinks
    {
        /// <summary>The links of the table (<see cref="SuccessionLinks"/>).</summary>
        [XmlIgnore]
        public ObservableCollection<ProgramSuccessionLink> ProgramSuccessionLink
        {
            get { return SuccessionLinks; }
        }

        /// <summary>The links of the table, as the graph removes a deleted link's event (<see cref="SuccessionLinks"/>).</summary>
        [XmlIgnore]
        public ObservableCollection<ProgramSuccessionLink> Events
        {
            get { return SuccessionLinks; }
        }
    }

    public partial class ProgramSuccessionLink
    {
        /// <summary>The link's event (<see cref="SuccessionEvent"/>).</summary>
        [XmlIgnore]
        public EnumSuccessionEvent EventType
        {
            get { return SuccessionEvent; }
            set { SuccessionEvent = value; }
        }
    }
}
