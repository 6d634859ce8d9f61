// The main program's edition view reads the output's channels and a
// channel's number under these names; a project under its name.
using System.Collections.Generic;

namespace Obnotec.TISIS.CAM.Bridge.Result
{
    public partial class MastercamSwissOutput
    {
        /// <summary>The channels of the output (<see cref="Channels"/>).</summary>
        public List<MastercamSwissOutputChannel> OutputChannels => Channels;
    }

    public partial class MastercamSwissOutputChannel
    {
        /// <summary>Number of the channel (<see cref="Number"/>).</summary>
        public int ChannelNo => Number;

        /// <summary>Id of the channel: its number (<see cref="Number"/>).</summary>
        public int ChannelId => Number;
    }
}

namespace Obnotec.TISIS.CAM.Project
{
    public partial class CAMProject
    {
        /// <summary>Name of the project: its file name without extension.</summary>
        public string Name => string.IsNullOrEmpty(FileName) ? string.Empty : System.IO.Path.GetFileNameWithoutExtension(FileName);
    }
}

namespace Obnotec.TISIS.CAM.Project
{
    public partial class CAMProject
    {
        /// <summary>Name of the project's program (the project's name).</summary>
        public string ProgramName => Name;
    }

    public partial class CAMProjectManager
    {
        /// <summary>The manager of the application (<see cref="GetInstance"/>).</summary>
        public static CAMProjectManager Instance => GetInstance();
    }
}

namespace Obnotec.TISIS.CAM.Project
{
    public partial class CAMProjectManager
    {
        /// <summary>
        /// Name of the project's source: the project's name, the suffix after it, and the
        /// project file extension when asked.
        /// </summary>
        public string GetSourceName(CAMProject _Project, string _Suffix, bool _WithExtension)
        {
            string lName = (_Project?.Name ?? string.Empty) + (_Suffix ?? string.Empty);
            return _WithExtension ? lName + PROJECT_FILE_EXTENSION : lName;
        }
    }
}
