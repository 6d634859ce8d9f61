namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Names the main program's FOCAS loader (PartProgramLoader) uses: the path number is the
    /// path, the raw content the NC code.
    /// </summary>
    public partial class NCProgram
    {
        [System.Xml.Serialization.XmlIgnore]
        public int PathNumber
        {
            get => Path;
            set => Path = value;
        }

        /// <summary>The channel (path) the program goes to.</summary>
        public int ChannelNumber
        {
            get => Path;
        }

        [System.Xml.Serialization.XmlIgnore]
        public string RawContent
        {
            get => NcCode;
            set => NcCode = value;
        }
    }
}
