/*
 * Reports a variable mismatch between consecutive programs, where a null variable number marks a
 * variable missing on one side. ErrorMessage picks a wording: a missing source number means the
 * destination assignment has no counterpart, a missing destination number means the source
 * variable has no counterpart, and otherwise the values differ. Values are plain doubles compared
 * by whatever created the error, and no tolerance is applied here.
 */
namespace Obnotec.TISIS.ProgramingError
{
    using System.Collections.ObjectModel;

    public partial class VariableError : SuccessionErrorBase
    {
        #region Constructors

        public VariableError()
        {
        }

        #endregion

        #region Fields

        private int? sourceVariableNumber;
        private int? destinationVariableNumber;
        private double sourceVariableValue;
        private double destinationVariableValue;

        #endregion

        #region Properties

        public int? SourceVariableNumber
        {
            get => this.sourceVariableNumber;
            set => this.sourceVariableNumber = value;
        }

        public int? DestinationVariableNumber
        {
            get => this.destinationVariableNumber;
            set => this.destinationVariableNumber = value;
        }

        public double SourceVariableValue
        {
            get => this.sourceVariableValue;
            set => this.sourceVariableValue = value;
        }

        public double DestinationVariableValue
        {
            get => this.destinationVariableValue;
            set => this.destinationVariableValue = value;
        }

        public override string ErrorMessage
        {
            get
            {
                // The source is checked first, so when both numbers are missing the first wording
                // is used. The same local is then reused to hold the destination number.
                var sourceVariableNumber = this.SourceVariableNumber;
                if (!sourceVariableNumber.HasValue)
                {
                    // The destination is identified by the raw text of EndBlockElement rather than
                    // by a number, and the reported line is that of the following block.
                    return string.Format("Variable '{0} = {1}' not founded at line '{2}'.", this.EndBlockElement.RawValue, this.DestinationVariableValue, this.EndBlockElement.NextBlockElement.LineNumber);
                }

                sourceVariableNumber = this.DestinationVariableNumber;
                if (!sourceVariableNumber.HasValue)
                {
                    // The source case reports EndBlockElement's own line rather than the next
                    // block's.
                    return string.Format("Variable '#{0} = {1}' not founded at line '{2}'.", this.SourceVariableNumber, this.SourceVariableValue, this.EndBlockElement.LineNumber);
                }

                return string.Format("Variables dont match. Current value is {0}={1}. ISO Instruction '{2}' founded at line '{3}' pretends to asign value {4}.", this.SourceVariableNumber, this.SourceVariableValue, this.EndBlockElement.RawValue, this.EndBlockElement.NextBlockElement.LineNumber, this.DestinationVariableValue);
            }
        }

        /// <summary>
        /// Variable errors carry no details and return null.
        /// </summary>
        public override ObservableCollection<ErrorDetail> ErrorDetails => null;

        #endregion
    }
}
