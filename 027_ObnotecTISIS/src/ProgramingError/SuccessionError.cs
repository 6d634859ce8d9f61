/*
 * A generic code-succession error whose message combines the raw text of EndBlockElement, the line
 * of the block after it and a caller-supplied Message, and which gives no details.
 */
namespace Obnotec.TISIS.ProgramingError
{
    using System.Collections.ObjectModel;

    public partial class SuccessionError : SuccessionErrorBase
    {
        #region Constructors

        public SuccessionError()
        {
        }

        #endregion

        #region Properties

        public string Message { get; set; }

        public override string ErrorMessage => string.Format("Codes dont match. Instruction '{0}' founded at line '{1}'. {2}.", this.EndBlockElement.RawValue, this.EndBlockElement.NextBlockElement.LineNumber, this.Message);

        /// <summary>
        /// Returns null rather than an empty collection.
        /// </summary>
        public override ObservableCollection<ErrorDetail> ErrorDetails => null;

        #endregion
    }
}
