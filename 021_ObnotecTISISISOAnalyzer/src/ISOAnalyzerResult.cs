/*
 * Holds the output of an ISO analysis: one result object per channel gathers interpreter results,
 * errors, warnings and synchronisation steps, and an output object collects these channel results
 * with a nested integer dictionary and a Guid identifier.
 */
using System;
using System.Collections.Generic;

using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer
{
    public partial class ISOAnalyzerChannelResult
    {
        public List<InterpreterResult> Results { get; set; }
        public List<ISOAnalyzerException> Errors { get; set; }
        public List<ISOAnalyzerException> Warnings { get; set; }
        public List<ISOSynchroStep> IsoSynchroSteps { get; set; }
        public int Channel { get; set; }

        public ISOAnalyzerChannelResult()
        {
            // Every list starts empty rather than null, so callers can add results, errors or
            // steps straight after construction.
            this.Results = new List<InterpreterResult>();
            this.Errors = new List<ISOAnalyzerException>();
            this.Warnings = new List<ISOAnalyzerException>();
            this.IsoSynchroSteps = new List<ISOSynchroStep>();
        }
    }

    public partial class ISOAnalyzerOutput
    {
        public List<ISOAnalyzerChannelResult> ChannelResults { get; set; }
        public Dictionary<int,Dictionary<int,int>> GeometrieCorrectorNumbers { get; set; }
        public Guid AnalyseId { get; set; }

        public ISOAnalyzerOutput()
        {
            // Both collections start empty; filling them is left to the code that builds the
            // output.
            this.ChannelResults = new List<ISOAnalyzerChannelResult>();
            this.GeometrieCorrectorNumbers = new Dictionary<int, Dictionary<int, int>>();
        }
    }
}
