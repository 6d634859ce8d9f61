// The main program's document analyzer (027 DocumentAnalyzer.AnalysisContext) hands these
// parts of the analysis output on to the document and to the editors' results.
using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer
{
    public partial class ISOAnalyzerChannelResult
    {
        /// <summary>True when the channel controls a spindle in the analysed program.</summary>
        public bool SpindleControl { get; set; }
    }

    public partial class ISOAnalyzerOutput
    {
        /// <summary>Support table used by each channel (channel number to support table number).</summary>
        public Dictionary<int, int> SupportTables { get; set; } = new Dictionary<int, int>();

        /// <summary>Channel each axis belongs to after the analysis (axis name to channel number).</summary>
        public Dictionary<string, int> AxisChannels { get; set; } = new Dictionary<string, int>();
    }
}
