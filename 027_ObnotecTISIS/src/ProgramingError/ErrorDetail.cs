/*
 * Holds one line of detail text that the error classes build from localized formats and collect
 * into the ErrorDetails lists they return.
 */
namespace Obnotec.TISIS.ProgramingError
{
    #region Using Directives

    using Obnotec.DNCLib.Part.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.Localization;

    #endregion

    public partial class ErrorDetail
    {
        #region Attributes

        private string mMessage;

        #endregion Attributes

        #region Constructor

        public ErrorDetail()
        {
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Plain settable text with no validation. It may be null, for example when
        /// SynchronisationError's ErrorDetailMessage is left unset.
        /// </summary>
        public string Message
        {
            get
            {
                return mMessage;
            }
            set
            {
                mMessage = value;
            }
        }

        #endregion Properties
    }
}
