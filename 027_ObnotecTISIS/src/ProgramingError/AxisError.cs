/*
 * Describes a synchronisation error between two axis registers on one channel. It produces a
 * localized headline and, when both registers are present, detail lines for each value that
 * differs. Callers fill Channel and one or both registers through the setters before reading
 * ErrorMessage or ErrorDetails. Both properties are recomputed on every read from the current
 * register values, so nothing is cached.
 */
namespace Obnotec.TISIS.ProgramingError
{
    #region Using Directives

    using System;
    using System.Collections.ObjectModel;
    using Obnotec.DNCLib.Part.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.Localization;

    #endregion

    public partial class AxisError : SuccessionErrorBase
    {
        #region Attributes

        /// <summary>
        /// Tolerance for the source-minus-destination gap. ErrorDetails uses it for both speed and
        /// position, so differences of 1e-8 or less count as equal.
        /// </summary>
        private const double CHANGE_SPEED_DIFFERENCE = 0.00000001;

        private int mChannel;

        private AxisRegister mSourceAxisRegister;

        private AxisRegister mDestinationAxisRegister;

        #endregion Attributes

        #region Constructor

        public AxisError()
        {
        }

        #endregion Constructor

        #region Properties

        public int Channel
        {
            get
            {
                return mChannel;
            }
            set
            {
                mChannel = value;
            }
        }

        public AxisRegister SourceAxisRegister
        {
            get
            {
                return mSourceAxisRegister;
            }
            set
            {
                mSourceAxisRegister = value;
            }
        }

        public AxisRegister DestinationAxisRegister
        {
            get
            {
                return mDestinationAxisRegister;
            }
            set
            {
                mDestinationAxisRegister = value;
            }
        }

        public override string ErrorMessage
        {
            get
            {
                // The null checks pick one of three texts depending on which register exists. The
                // first check wins, so when both registers are null the change-speed text is used
                // with a null destination.
                if (SourceAxisRegister == null)
                {
                    return string.Format(Texts.GetString("SYNCH_CHANGESPEEDAXIS"), Channel, DestinationAxisRegister);
                }

                if (DestinationAxisRegister == null)
                {
                    return string.Format(Texts.GetString("SYNCH_PERFORMINGAXIS"), Channel, SourceAxisRegister);
                }

                return string.Format(Texts.GetString("SYNCH_PERFORMINGAXISRECIVING"), Channel, SourceAxisRegister, DestinationAxisRegister);
            }
        }

        public override ObservableCollection<ErrorDetail> ErrorDetails
        {
            get
            {
                // Details need both registers to compare, so a one-sided error returns null rather
                // than an empty collection, and callers must handle null.
                if (SourceAxisRegister == null || DestinationAxisRegister == null)
                {
                    return null;
                }

                ObservableCollection<ErrorDetail> error = new ObservableCollection<ErrorDetail>();

                // The difference is signed. Source 100.5 and destination 100.0 give 0.5, which
                // exceeds the tolerance and adds a detail. Source 100.0 and destination 100.5 give
                // -0.5 and add none.
                if (Convert.ToDouble(SourceAxisRegister.Speed.Value) - Convert.ToDouble(DestinationAxisRegister.Speed.Value) > CHANGE_SPEED_DIFFERENCE)
                {
                    error.Add(new ErrorDetail()
                    {
                        Message = string.Format(Texts.GetString("SYNCH_CHANGESPEEDDETAIL"), Convert.ToDouble(SourceAxisRegister.Speed.Value), Convert.ToDouble(DestinationAxisRegister.Speed.Value))
                    });
                }

                // Position follows the same one-way rule and tolerance, so zero, one or two
                // details can come back.
                if (Convert.ToDouble(SourceAxisRegister.Position.Value) - Convert.ToDouble(DestinationAxisRegister.Position.Value) > CHANGE_SPEED_DIFFERENCE)
                {
                    error.Add(new ErrorDetail()
                    {
                        Message = string.Format(Texts.GetString("SYNCH_CHANGEPOSITIONDETAIL"), Convert.ToDouble(SourceAxisRegister.Position.Value), Convert.ToDouble(DestinationAxisRegister.Position.Value))
                    });
                }

                return error;
            }
        }
        #endregion Properties
    }
}
