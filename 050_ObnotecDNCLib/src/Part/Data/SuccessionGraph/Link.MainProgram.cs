using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data.SuccessionGraph
{
    // The succession graph editor's names for a saved link's ends (program numbers) and event.
    public partial class Link
    {
        /// <summary>Number of the program the link starts at (<see cref="OriginProgram"/>; -1: the start node).</summary>
        [XmlIgnore]
        public int Origin
        {
            get { return OriginProgram; }
            set { OriginProgram = value; }
        }

        /// <summary>Number of the program the link leads to (<see cref="DestinationProgram"/>).</summary>
        [XmlIgnore]
        public int Target
        {
            get { return DestinationProgram; }
            set { DestinationProgram = value; }
        }

        /// <summary>The link's succession event (<see cref="SuccessionEvent"/>).</summary>
        [XmlIgnore]
        public EnumSuccessionEvent EventSuccession
        {
            get { return SuccessionEvent; }
            set { SuccessionEvent = value; }
        }

        /// <summary>The start program (<see cref="OriginProgram"/>), as the layout restorer matches it.</summary>
        [XmlIgnore]
        public int SourceId => OriginProgram;

        /// <summary>The target program (<see cref="DestinationProgram"/>), as the layout restorer matches it.</summary>
        [XmlIgnore]
        public int DestinationId => DestinationProgram;
    }

    public partial class Node
    {
        /// <summary>Number of the program the node stands for (<see cref="ProgramNumber"/>).</summary>
        [XmlIgnore]
        public int ProgramSource
        {
            get { return ProgramNumber; }
            set { ProgramNumber = value; }
        }
    }
}
