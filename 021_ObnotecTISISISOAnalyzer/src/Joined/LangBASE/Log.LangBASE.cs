using System.Diagnostics;

namespace Obnotec.TISIS.ISOAnalyzer
{
    /// <summary>Part of the analyzer a log message comes from.</summary>
    public enum LogTag
    {
        /// <summary>The syntax interpreter (the languages' decoders).</summary>
        SyntaxInterpreter
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Log
{
    /// <summary>Log of the analyzer: writes each message with its tag to the trace listeners.</summary>
    public static class Log
    {
        public static void Add(LogTag _Tag, string _Message)
        {
            Trace.WriteLine(string.Format("[{0}] {1}", _Tag, _Message));
        }
    }
}
