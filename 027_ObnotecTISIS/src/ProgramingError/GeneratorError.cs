/*
 * Wraps a list of generator exceptions as one programming error. It gives a singular or plural
 * localized headline and one detail line per exception. Errors must be assigned before either
 * ErrorMessage or ErrorDetails is read, since both use the list directly.
 */
namespace Obnotec.TISIS.ProgramingError
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Obnotec.DNCLib.Part.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.Localization;
    using global::TISIS.Generator.Exception;

    #endregion

    public partial class GeneratorError : ProgramingErrorBase
    {
        #region Attributes

        private List<GeneratorException> mErrors;

        private string mErrorDetailMessage;

        #endregion Attributes

        #region Constructor

        public GeneratorError()
        {
        }

        #endregion Constructor

        #region Properties

        public List<GeneratorException> Errors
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
                // Only counts above one pick the plural text, so an empty list and a single
                // exception both get the singular headline.
                if (mErrors.Count > 1)
                {
                    return Texts.GetString("CYCLEGENERATOR_GENERATORERRORS");
                }
                else
                {
                    return Texts.GetString("CYCLEGENERATOR_GENERATORERROR");
                }
            }
        }

        public override ObservableCollection<ErrorDetail> ErrorDetails
        {
            get
            {
                // A new collection is built on each read, so edits to it do not persist, and
                // changes to Errors show up on the next read.
                ObservableCollection<ErrorDetail> message = new ObservableCollection<ErrorDetail>();

                foreach (GeneratorException error in Errors)
                {
                    // Every exception yields exactly one detail, in list order. When no block
                    // position is known, the same format is filled with an empty string so the
                    // reason still appears without a location.
                    if (error.StartBlokPosition != null)
                    {
                        message.Add(new ErrorDetail()
                        {
                            Message = string.Format(Texts.GetString("CYCLEGENERATOR_GENERATORERRORREASON"), error.ErrorMessage, error.StartBlokPosition)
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
