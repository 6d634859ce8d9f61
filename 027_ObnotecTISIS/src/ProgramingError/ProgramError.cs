/*
 * Presents a list of analyzer exceptions as one programming error with a fixed generic headline
 * and one detail line per exception. It builds details the same way as the generator error and
 * reuses the same generator reason format. Errors must be assigned before ErrorDetails is read.
 */
namespace Obnotec.TISIS.ProgramingError
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Obnotec.DNCLib.Part.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.Localization;

    #endregion

    public partial class ProgramError : ProgramingErrorBase
    {
        #region Attributes

        private List<ISOAnalyzerException> mErrors;

        #endregion Attributes

        #region Constructor

        public ProgramError()
        {
        }

        #endregion Constructor

        #region Properties

        public List<ISOAnalyzerException> Errors
        {
            get
            {
                return mErrors;
            }
            set
            {
                mErrors = value;
            }
        }

        public override string ErrorMessage
        {
            get
            {
                // The headline ignores the list, so it reads the same for one error or many and
                // does not need Errors to be set.
                return Texts.GetString("COMMON_GENERIC_ERROR");
            }
        }

        public override ObservableCollection<ErrorDetail> ErrorDetails
        {
            get
            {
                ObservableCollection<ErrorDetail> message = new ObservableCollection<ErrorDetail>();

                foreach (ISOAnalyzerException error in Errors)
                {
                    // A missing block position is replaced by an empty string rather than skipping
                    // the exception. This keeps one detail per entry, in list order.
                    if (error.BlokPosition != null)
                    {
                        message.Add(new ErrorDetail()
                        {
                            Message = string.Format(Texts.GetString("CYCLEGENERATOR_GENERATORERRORREASON"), error.ErrorMessage, error.BlokPosition)
                        });
                    }
                    else
                    {
                        message.Add(new ErrorDetail()
                        {
                            Message = string.Format(Texts.GetString("CYCLEGENERATOR_GENERATORERRORREASON"), error.ErrorMessage, string.Empty)
                        });
                    }
                }

                return message;
            }
        }

        #endregion Properties
    }
}
