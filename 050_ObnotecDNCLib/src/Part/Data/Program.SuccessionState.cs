using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    // The succession graph's state of a program: blocked in the succession, being machined, holding
    // data independent of the part, having a next-program condition (set by the graph and the
    // production view; not saved in the part file).
    public partial class Program
    {
        [XmlIgnore]
        public bool IsProgramBlocked { get; set; }

        [XmlIgnore]
        public bool IsMachining { get; set; }

        [XmlIgnore]
        public bool IsIndependentData { get; set; }

        [XmlIgnore]
        public bool IsNextProgramConditionDefined { get; set; }
    }
}

namespace Obnotec.DNCLib.Part.Data.Succession
{
    public partial class ProgramSuccessionLink
    {
        /// <summary>Number of the program the link starts at (<see cref="SourceProgram"/>).</summary>
        [XmlIgnore]
        public int OriginProgram => SourceProgram;

        /// <summary>Number of the program the link leads to (<see cref="TargetProgram"/>).</summary>
        [XmlIgnore]
        public int DestinationProgram => TargetProgram;
    }
}
