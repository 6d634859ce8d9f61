using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data.Succession
{
    /// <summary>
    /// The names the main program's succession editor and checker use for the link's ends and event
    /// (not serialized: the file keeps SourceProgram, TargetProgram and SuccessionEvent).
    /// </summary>
    public partial class ProgramSuccessionLink
    {
        [XmlIgnore]
        public EnumSuccessionEvent Event
        {
            get { return SuccessionEvent; }
            set { SuccessionEvent = value; }
        }

        [XmlIgnore]
        public int ProgramNodeStart
        {
            get { return SourceProgram; }
            set { SourceProgram = value; }
        }

        [XmlIgnore]
        public int ProgramNodeEnd
        {
            get { return TargetProgram; }
            set { TargetProgram = value; }
        }

        [XmlIgnore]
        public int OriginProgramId
        {
            get { return SourceProgram; }
        }

        [XmlIgnore]
        public int DestinationProgramId
        {
            get { return TargetProgram; }
        }

        /// <summary>
        /// Key of the link made of its two end program numbers (source in the high half, target in
        /// the low half); the succession errors carry the same key for the link they concern.
        /// </summary>
        [XmlIgnore]
        public long ID
        {
            get { return ((long)SourceProgram << 32) | (uint)TargetProgram; }
        }

        /// <summary>The number (machine name) of the program the link leads to (<see cref="TargetProgram"/>).</summary>
        [XmlIgnore]
        public int DestinationProgramName
        {
            get { return TargetProgram; }
        }

        /// <summary>The graph control's name for <see cref="SourceProgram"/> (compared with a program's Id).</summary>
        [XmlIgnore]
        public int Origin
        {
            get { return SourceProgram; }
            set { SourceProgram = value; }
        }

        /// <summary>The graph control's name for <see cref="TargetProgram"/> (compared with a program's Id).</summary>
        [XmlIgnore]
        public int Destination
        {
            get { return TargetProgram; }
            set { TargetProgram = value; }
        }

        /// <summary>The node editor's name for <see cref="SourceProgram"/> (the number of the source program).</summary>
        [XmlIgnore]
        public int SourceID
        {
            get { return SourceProgram; }
            set { SourceProgram = value; }
        }

        [XmlIgnore]
        public int TargetID
        {
            get { return TargetProgram; }
            set { TargetProgram = value; }
        }

        /// <summary>How many times the event must occur before the link is followed (the link edit window's count).</summary>
        [XmlIgnore]
        public int Count { get; set; }

        /// <summary>Free data the link edit window keeps with the event.</summary>
        [XmlIgnore]
        public string CustomData { get; set; }

        /// <summary>The id of the program the link starts from (<see cref="SourceProgram"/>).</summary>
        [XmlIgnore]
        public int Source
        {
            get { return SourceProgram; }
            set { SourceProgram = value; }
        }

        /// <summary>The id of the program the link leads to (<see cref="TargetProgram"/>).</summary>
        [XmlIgnore]
        public int Target
        {
            get { return TargetProgram; }
            set { TargetProgram = value; }
        }
    }
}
