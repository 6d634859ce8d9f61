/*
 * Turns a transfer-state enum value into localized display text for WPF bindings. Convert switches
 * over EnumTransferState and picks one resource entry per named state. It passes that entry to
 * Localizer.Translate with true as the second argument. A value of any other type yields null, and
 * ConvertBack throws, so bindings must be one-way.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Singletons;
using static SolroTro.ServiceInterface.DataModel.TransferInfos;

namespace Obnotec.TISIS.Converters
{
    public class MachineTransferStateToTextConverter : IValueConverter
    {
        #region CONSTRUCTORS

        public MachineTransferStateToTextConverter()
        {
        }

        #endregion

        #region METHODS

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Starts as null, so input that is not an EnumTransferState, including null, skips the
            // switch and returns null.
            object result = null;

            // The type test is false for null and for other types, so the unboxing cast below
            // cannot throw.
            if (value is EnumTransferState)
            {
                EnumTransferState enumTransferState = (EnumTransferState)value;

                switch (enumTransferState)
                {
                    case EnumTransferState.BeginProcessingReceivedFile:

                        result = Localizer.Translate(TISISLocalization.Properties.Resources01770, true);
                        break;
                    case EnumTransferState.ContentUpdating:

                        result = Localizer.Translate(TISISLocalization.Properties.Resources01772, true);
                        break;
                    case EnumTransferState.ContentUpdated:

                        result = Localizer.Translate(TISISLocalization.Properties.Resources01774, true);

                        break;
                    case EnumTransferState.FileSent:

                        result = Localizer.Translate(TISISLocalization.Properties.Resources01775, true);

                        break;
                    case EnumTransferState.FileSendingFailed:

                        result = Localizer.Translate(TISISLocalization.Properties.Resources01777, true);

                        break;
                    case EnumTransferState.FileReceived:

                        result = Localizer.Translate(TISISLocalization.Properties.Resources01778, true);

                        break;
                    case EnumTransferState.FileReceivingFailed:

                        result = Localizer.Translate(TISISLocalization.Properties.Resources01780, true);

                        break;
                    case EnumTransferState.ProcessFailure:

                        result = Localizer.Translate(TISISLocalization.Properties.Resources01781, true);

                        break;
                    // Undefined has its own resource entry, separate from the text used by the
                    // default branch.
                    case EnumTransferState.Undefined:

                        result = Localizer.Translate(TISISLocalization.Properties.Resources01782, true);

                        break;
                    case EnumTransferState.TransferOk:

                        result = Localizer.Translate(TISISLocalization.Properties.Resources01783, true);
                        break;
                    // Reached by any value outside the cases listed above, for example an integer
                    // cast to EnumTransferState that matches no named member. All such values
                    // share one fallback text.
                    default:

                        result = Localizer.Translate(TISISLocalization.Properties.Resources01784, true);
                        break;
                }
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Text cannot be mapped back to a state, so any binding that writes back to the source
            // triggers this exception.
            throw new NotSupportedException();
        }

        #endregion
    }
}
