// Names the main program's output comparator uses for the analyzer results' declared members.
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer
{
    public partial class ISOAnalyzerChannelResult
    {
        /// <summary>The interpreter results of the channel (Results).</summary>
        public List<InterpreterResult> InterpreterResults
        {
            get { return this.Results; }
            set { this.Results = value; }
        }
    }

    public partial class ISOAnalyzerOutput
    {
        /// <summary>The results per channel (ChannelResults).</summary>
        public List<ISOAnalyzerChannelResult> AnalyzerChannelResults
        {
            get { return this.ChannelResults; }
            set { this.ChannelResults = value; }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results
{
    public partial class InterpreterResult
    {
        /// <summary>The interpretation state after this result (EndState).</summary>
        public InterpretationDataGeneral InterpretationDataGeneral
        {
            get { return this.EndState; }
            set { this.EndState = value; }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class InterpretationDataGeneral
    {
        /// <summary>The channel time reached in this state (ChannelTimestamp).</summary>
        public int TimeStamp
        {
            get { return this.ChannelTimestamp; }
            set { this.ChannelTimestamp = value; }
        }
    }
}
