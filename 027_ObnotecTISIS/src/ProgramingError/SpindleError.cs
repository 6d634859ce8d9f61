/*
 * Builds the message and per-field details for a spindle mismatch between two programs from the
 * two spindle registers that callers set. ErrorMessage picks one of three wordings depending on
 * which register is null. ErrorDetails compares speed within a tolerance and direction exactly,
 * but only when both registers are present. Both getters read the inherited EndBlockElement and
 * ranges, so these must be set before either property is read.
 */
namespace Obnotec.TISIS.ProgramingError
{
    using System.Collections.ObjectModel;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

    /// <summary>
    /// Error raised when the spindle state differs between two consecutive programs; a null source
    /// or destination register marks a spindle that started or stopped.
    /// </summary>
    public partial class SpindleError : SuccessionErrorBase
    {
        #region Constructors

        public SpindleError()
        {
        }

        #endregion

        #region Fields

        private SpindleRegister sourceSpindleRegisters;
        private SpindleRegister destinationSpindleRegisters;
        /// <summary>
        /// Speeds within 0.01 of each other count as equal: 1000.004 against 1000.0 differs by
        /// 0.004 and adds no detail, while 1000.02 differs by 0.02 and adds one.
        /// </summary>
        private static readonly double differenceEpsilon = 0.01;

        #endregion

        #region Properties

        public SpindleRegister SourceSpindleRegister
        {
            get => this.sourceSpindleRegisters;
            set => this.sourceSpindleRegisters = value;
        }

        public SpindleRegister DestinationSpindleRegister
        {
            get => this.destinationSpindleRegisters;
            set => this.destinationSpindleRegisters = value;
        }

        public override string ErrorMessage
        {
            get
            {
                // A null source means the spindle started, and the reported line is that of the
                // block after EndBlockElement, whereas the stopped case reports EndBlockElement's
                // own line.
                if (this.SourceSpindleRegister == null)
                {
                    return string.Format("Spindle '{0}' started. Directive code '{1}' founded at line '{2}'.", this.DestinationSpindleRegister.SpindleName, this.EndBlockElement.RawValue, this.EndBlockElement.NextBlockElement.LineNumber);
                }

                if (this.DestinationSpindleRegister == null)
                {
                    return string.Format("Spindle '{0}' stopped. Stopping code '{1}' found at line '{2}'.", this.SourceSpindleRegister.SpindleName, this.EndBlockElement.RawValue, this.EndBlockElement.LineNumber);
                }

                // When both registers are present, the second placeholder shows the raw text of
                // EndBlockElement rather than the destination spindle's name.
                return string.Format("Spindles don't match. Spindle '{0}' running. Spindle '{1}' founded at line '{2}'.", this.SourceSpindleRegister.SpindleName, this.EndBlockElement.RawValue, this.EndBlockElement.NextBlockElement.LineNumber);
            }
        }

        public override ObservableCollection<ErrorDetail> ErrorDetails
        {
            get
            {
                // The start and stop cases have no pair of values to compare, so they return null
                // rather than an empty collection, and callers must handle null.
                if (this.SourceSpindleRegister == null || this.DestinationSpindleRegister == null)
                {
                    return null;
                }

                var errorDetails = new ObservableCollection<ErrorDetail>();
                // The tolerance absorbs small floating-point differences in speed, while direction
                // below must match exactly.
                if (System.Math.Abs(this.SourceSpindleRegister.Speed - this.DestinationSpindleRegister.Speed) > differenceEpsilon)
                {
                    // Both speed and direction details are attached to the source range.
                    errorDetails.Add(new ErrorDetail(string.Format("Spindle speed must match {0} != {1}", this.SourceSpindleRegister.Speed, this.DestinationSpindleRegister.Speed), this.ranges.Source));
                }

                if (this.SourceSpindleRegister.Direction != this.DestinationSpindleRegister.Direction)
                {
                    errorDetails.Add(new ErrorDetail(string.Format("Spindle direction must match {0} != {1}", this.SourceSpindleRegister.Direction, this.DestinationSpindleRegister.Direction), this.ranges.Source));
                }

                // The collection is empty when speed and direction both match.
                return errorDetails;
            }
        }

        #endregion
    }
}
