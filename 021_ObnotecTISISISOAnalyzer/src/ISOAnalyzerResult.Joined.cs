using System;
using System.Collections.Generic;

using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer
{
    /// <summary>
    /// Names under which the analyzer and the interpreter read the lists declared in
    /// ISOAnalyzerResult.cs.
    /// </summary>
    public partial class ISOAnalyzerChannelResult
    {
        /// <summary>Interpreted results of the channel (<see cref="Results"/>).</summary>
        public List<InterpreterResult> InterpretationResults
        {
            get { return this.Results; }
            set { this.Results = value; }
        }

        /// <summary>Steps of the channel that were analysed (<see cref="IsoSynchroSteps"/>).</summary>
        public List<ISOSynchroStep> AnalyzedSteps
        {
            get { return this.IsoSynchroSteps; }
            set { this.IsoSynchroSteps = value; }
        }

        /// <summary>Errors of the channel (<see cref="Errors"/>).</summary>
        public List<ISOAnalyzerException> Exceptions
        {
            get { return this.Errors; }
            set { this.Errors = value; }
        }
    }

    public partial class ISOAnalyzerOutput
    {
        /// <summary>Identifier of the analysis (<see cref="AnalyseId"/>).</summary>
        public Guid Id
        {
            get { return this.AnalyseId; }
            set { this.AnalyseId = value; }
        }

        /// <summary>
        /// Corrector numbers per tool and corrector type (<see cref="GeometrieCorrectorNumbers"/>).
        /// </summary>
        public Dictionary<int, Dictionary<int, int>> ForcedWidthToolCorrectionData
        {
            get { return this.GeometrieCorrectorNumbers; }
            set { this.GeometrieCorrectorNumbers = value; }
        }
    }
}
