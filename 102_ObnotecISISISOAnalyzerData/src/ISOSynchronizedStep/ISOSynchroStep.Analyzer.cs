using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;

namespace Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep
{
    /// <summary>
    /// Errors and warnings of the machine action calculation of one step.
    /// </summary>
    public class ActionCalculateResult
    {
        public ActionCalculateResult()
        {
            this.Errors = new List<ISOAnalyzerException>();
            this.Warnings = new List<ISOAnalyzerException>();
        }

        public List<ISOAnalyzerException> Errors { get; set; }

        public List<ISOAnalyzerException> Warnings { get; set; }
    }

    /// <summary>
    /// Step data the ISO analyzer (021) writes and reads.
    /// </summary>
    public partial class ISOSynchroStep
    {
        /// <summary>
        /// Start of the step on the synchronised time line of the program.
        /// </summary>
        public int Start { get; set; }

        /// <summary>
        /// End of the step on the synchronised time line of the program.
        /// </summary>
        public int End { get; set; }

        /// <summary>
        /// Position of the step in its channel.
        /// </summary>
        public int StepIndex { get; set; }

        /// <summary>
        /// Time the interpreter computed for the step.
        /// </summary>
        public TimeSpan ExecutionTime { get; set; }

        /// <summary>
        /// The step lies on no path found through the step graph, so its calculation may be
        /// skipped.
        /// </summary>
        public bool OmitCalculation { get; set; }

        /// <summary>
        /// Errors and warnings of the machine action calculation of the step.
        /// </summary>
        public ActionCalculateResult ActionCalculateResult { get; set; }
    }
}
