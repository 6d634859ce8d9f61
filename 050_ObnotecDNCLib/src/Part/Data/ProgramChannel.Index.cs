using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Index is the position of the channel in its program's channel list (-1 when the channel
    /// belongs to no program), as the programming error list reads it to find the channel's editor;
    /// an (int) cast gives the channel number.
    /// </summary>
    public partial class ProgramChannel
    {
        [XmlIgnore]
        public int Index
        {
            get { return Program == null ? -1 : Program.ProgramChannels.IndexOf(this); }
        }

        /// <summary>
        /// The channel number (Path), as the PTO analyzer compares channels with the channel
        /// numbers of the analysis results by an (int) cast.
        /// </summary>
        public static explicit operator int(ProgramChannel _Channel)
        {
            return _Channel.Path;
        }
    }
}
