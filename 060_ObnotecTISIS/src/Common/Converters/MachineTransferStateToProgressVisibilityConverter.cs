/*
 * Shows a progress element only while the bound transfer state is RunningCatalog. Any other state,
 * a null value or a value of another type gives Collapsed, and converting back throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using SolroTro.ServiceInterface.DataModel.TransferInfos;

namespace Obnotec.TISIS.Common.Converters
{
	public class MachineTransferStateToProgressVisibilityConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is EnumTransferState)
			{
				if ((EnumTransferState)value == EnumTransferState.RunningCatalog)
					return Visibility.Visible;

				return Visibility.Collapsed;
			}

			return Visibility.Collapsed;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
