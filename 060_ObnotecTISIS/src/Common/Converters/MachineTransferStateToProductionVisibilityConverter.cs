using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using static SolroTro.ServiceInterface.DataModel.TransferInfos;

namespace Obnotec.TISIS.Common.Converters
{
	public class MachineTransferStateToProductionVisibilityConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Anything that is not a transfer state, null included, returns null and leaves the
			// binding to handle it.
			if (value is EnumTransferState)
			{
				// The production view hides only while a transfer is in progress; every other state
				// shows it.
				if ((EnumTransferState)value == EnumTransferState.TransfertInProgress)
					return Visibility.Collapsed;

				return Visibility.Visible;
			}

			return null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
