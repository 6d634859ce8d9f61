using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer
{
    // The main program's document analyzers read the analysis output under
    // these names.
    public partial class ISOAnalyzerChannelResult
    {
        /// <summary>The declared Channel.</summary>
        public int ChannelNumber => this.Channel;

        /// <summary>The interpreter results of the channel (the declared Results).</summary>
        public List<InterpreterResult> Interpretations
        {
            get { return this.Results; }
            set { this.Results = value; }
        }
    }

    public partial class ISOAnalyzerOutput
    {
        /// <summary>The results per channel (the declared ChannelResults).</summary>
        public List<ISOAnalyzerChannelResult> ListResultsInterpreter => this.ChannelResults;

        /// <summary>The errors of every channel, in channel order.</summary>
        public List<ISOAnalyzerException> ListErrorInterpreter => this.Errors;

        /// <summary>The errors of every channel, in channel order.</summary>
        public List<ISOAnalyzerException> Errors
        {
            get
            {
                return this.ChannelResults == null
                    ? new List<ISOAnalyzerException>()
                    : this.ChannelResults.Where(_Result => _Result.Errors != null).SelectMany(_Result => _Result.Errors).ToList();
            }
        }
    }
}
