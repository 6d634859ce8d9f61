namespace Obnotec.DNCLib.Part.Data.Succession
{
    /// <summary>
    /// Names under which the main program's PTO template manager reads the numbers of the linked programs.
    /// </summary>
    public partial class ProgramSuccessionLink
    {
        /// <summary>Number of the program the link starts from (<see cref="SourceProgram"/>).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public int ProgramNumberSource
        {
            get { return SourceProgram; }
            set { SourceProgram = value; }
        }

        /// <summary>Number of the program the link leads to (<see cref="TargetProgram"/>).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public int ProgramNumberTarget
        {
            get { return TargetProgram; }
            set { TargetProgram = value; }
        }
    }
}
