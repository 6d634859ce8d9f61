using System.Collections.Generic;

namespace Obnotec.TISIS.Services.Focas.Data
{
    /// <summary>The names ProgramGetFeature reads a program entry with.</summary>
    public partial class NCProgramInfo
    {
        /// <summary>Program name ("O" and the number, see Name).</summary>
        public string ProgramNumber
        {
            get { return Name; }
        }

        /// <summary>One entry per path holding the program (ChannelInfos).</summary>
        public List<NCProgramChannelInfo> Channels
        {
            get { return ChannelInfos; }
        }
    }

    /// <summary>The name ProgramGetFeature reads the path of an entry with.</summary>
    public partial class NCProgramChannelInfo
    {
        /// <summary>Path (channel) of the CNC holding this entry (Path).</summary>
        public int Channel
        {
            get { return Path; }
        }
    }
}
