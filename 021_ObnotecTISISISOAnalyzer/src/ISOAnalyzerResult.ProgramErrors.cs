using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer
{
    /// <summary>
    /// Names under which the main program's analyzers and program errors read a channel's analysis result.
    /// </summary>
    public partial class ISOAnalyzerChannelResult
    {
        /// <summary>The channel the result belongs to (<see cref="Channel"/>).</summary>
        public int ChannelID => this.Channel;

        /// <summary>The channel the result belongs to (<see cref="Channel"/>).</summary>
        public int ProgramChannel => this.Channel;


        /// <summary>The warnings of the channel (<see cref="Warnings"/>).</summary>
        public List<ISOAnalyzerException> WarningList => this.Warnings;

        /// <summary>The errors of the channel (<see cref="Errors"/>).</summary>
        public List<ISOAnalyzerException> ErrorList => this.Errors;
    }

    /// <summary>
    /// Name under which the main program's program errors read the analysis output.
    /// </summary>
    public partial class ISOAnalyzerOutput
    {
        /// <summary>The results of every channel (<see cref="ChannelResults"/>).</summary>
        public List<ISOAnalyzerChannelResult> Result => this.ChannelResults;
    }
}
