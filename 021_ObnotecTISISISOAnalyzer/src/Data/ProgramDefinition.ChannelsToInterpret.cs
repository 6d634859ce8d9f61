using System.Collections.Generic;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    // The main program's document analyzer (027 PTODocumentAnalyzer.CreateISOAnalyser)
    // gives the definition a copy of the channels the user chose to interpret.
    public partial class ProgramDefinition
    {
        /// <summary>Channels of the program to interpret (a copy the definition keeps).</summary>
        public List<ProgramChannel> ChannelsToInterpret { get; private set; } = new List<ProgramChannel>();

        public void SetChannelsToInterpret(List<ProgramChannel> _Channels)
        {
            this.ChannelsToInterpret = _Channels;
        }
    }
}
