// Stand-in for the reader of the analyzer's packed standard parameters (the default values the feature switches of
// every machine start from). The packed values are not part of the source, so every read throws
// NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Extension
{
    /// <summary>
    /// Standard parameter values, by key (<see cref="StandardsKeys"/>).
    /// </summary>
    public class StandardParameters
    {
        private static readonly StandardParameters standard = new StandardParameters();

        /// <summary>The standard parameter set shipped with the analyzer.</summary>
        public static StandardParameters Standard
        {
            get { return standard; }
        }

        /// <summary>Integer default of the parameter under <paramref name="_Key"/>.</summary>
        public int GetDefaultInt(string _Key)
        {
            throw new NotSupportedException("Standard parameter " + _Key + " is not available.");
        }
    }
}
