/*
 * Part of a partial multi-value converter class; its ConvertBack throws NotSupportedException, so
 * bindings using it cannot write values back.
 */
using System;
using System.Windows.Data;
using Obnotec.TISIS.Controls.ImportCatalog.Data;
using Obnotec.TISIS.Monitoring;

namespace Obnotec.TISIS.Converters
{
    public partial class TRIMachineToTransferEnabledConverter : IMultiValueConverter
    {
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) => throw new NotSupportedException();
    }
}
