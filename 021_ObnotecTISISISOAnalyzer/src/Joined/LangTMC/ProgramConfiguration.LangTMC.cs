// Throwing (target not determined): ProgramConfiguration.GetValue.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    /// <summary>Configured values of a function, read by section and key.</summary>
    public sealed class ProgramConfiguration
    {
        /// <summary>The value configured under the key in the section.</summary>
        public object GetValue(string _Section, string _Key) { throw new NotSupportedException("ProgramConfiguration.GetValue: target not determined"); }
    }
}
