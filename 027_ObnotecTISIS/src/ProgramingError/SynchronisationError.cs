/*
 * Reports a synchronisation failure for a whole program, naming the program in the headline and
 * passing a caller-supplied message through as the single detail line. Program must be set before
 * ErrorMessage is read, since its Name is used directly.
 */
namespace Obnotec.TISIS.ProgramingError
{
    #region Using Directives

    using System.Collections.ObjectModel;
    using Obnotec.DNCLib.Part.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.Localization;

    #endregion

    public partial class SynchronisationError : ProgramingErrorBase
    {
        #region Attributes

        private Program mProgram;

        private string mErrorDetailMessage;

        #endregion Attributes

        #region Constructor

        public SynchronisationError()
        {
        }

        #endregion Constructor

        #region Properties

        public Program Program
        {
            get
            {
                return mProgram;
            }
            set
            {
                mProgram = value;
            }
        }

        public string ErrorDetailMessage
        {
            get
            {
                return mErrorDetailMessage;
            }
            set
            {
                mErrorDetailMessage = value;
            }
        }

        public override string ErrorMessage
        {
            get
            {
                return string.Format(Texts.GetString("SYNCH_PROGRAMERROR"), Program.Name);
            }
        }

        public override ObservableCollection<ErrorDetail> ErrorDetails
        {
            get
            {
                // Unlike the axis error, this always returns a one-item collection, even when
                // ErrorDetailMessage is null or empty, and it is rebuilt on each read.
                ObservableCollection<ErrorDetail> message = new ObservableCollection<ErrorDetail>();

                message.Add(new ErrorDetail()
                {
                    Message = ErrorDetailMessage
                });

                return message;
            }
        }
        #endregion Properties
    }
}
