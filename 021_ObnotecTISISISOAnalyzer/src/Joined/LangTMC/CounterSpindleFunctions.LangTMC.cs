// Text and descriptions of the counter-spindle functions the TMC decoders of G900 C2 and G904 (TMCISOLanguageBase.G900C2AndG904Functions.cs) set
// and read. The descriptions are the functions' resource texts in each language (hidden texts), so reading them throws.
using System;
using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    public partial class ProgramInitialisationCounterSpindleChannel
    {
        /// <summary>Text shown for the function.</summary>
        public string Text { get; set; }

        /// <summary>Description of the function in each language (by language number).</summary>
        public IDictionary<int, string> Description
        {
            get { throw new NotSupportedException("ProgramInitialisationCounterSpindleChannel.Description: hidden texts, not available."); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang
{
    public abstract partial class CounterSpindleWorkingGangBase
    {
        /// <summary>Text shown for the function.</summary>
        public string Text { get; set; }

        /// <summary>Description of the function in each language (by language number).</summary>
        public IDictionary<int, string> Description
        {
            get { throw new NotSupportedException("CounterSpindleWorkingGangBase.Description: hidden texts, not available."); }
        }
    }
}
