// The name under which the main program's succession checker reads the analysis output.
using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer
{
    public partial class ISOAnalyzerOutput
    {
        /// <summary>The results of every channel (<see cref="ChannelResults"/>).</summary>
        public List<ISOAnalyzerChannelResult> Results => this.ChannelResults;
    }
}
