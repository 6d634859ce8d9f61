/*
 * Maps a part's production counters to one of four tile resources. The ratio Current/Count is
 * scaled by a factor read through ResourceReader and then clamped to 0.001..0.999. With Count 0,
 * progress is 0 when Current is also 0 and -1 otherwise. Progress is then tested against ranges
 * bounded by values from ResourceReader to pick grey, green, orange or red.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Singletons;
using SolroTro.ServiceInterface.DataModel;

namespace Obnotec.TISIS.Converters
{
    public class ProductionInfoToProductionGroupConverter : IValueConverter
    {
        public ProductionInfoToProductionGroupConverter() { }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            PartProductionInfos _ProductionInfoInfo = value as PartProductionInfos;

            if (_ProductionInfoInfo != null)
            {
                double _Progress = -1;
                
                if (_ProductionInfoInfo.Count != 0)
                {
                    // The double cast makes the division floating-point, so Current 3 of Count 4
                    // gives 0.75 before scaling.
                    _Progress = (_ProductionInfoInfo.Current / (double)_ProductionInfoInfo.Count) * ResourceReader.ReadDouble(33904);
                    if (_Progress > 0.999)
                    {
                        _Progress = 0.999;
                    }
                    else if (_Progress < 0.001)
                    {
                        // Clamping makes an untouched order with Current 0 read as 0.001, not 0.
                        _Progress = 0.001;
                    }
                }
                else if (_ProductionInfoInfo.Current == 0)
                {
                    _Progress = 0;
                }
                else
                {
                    // Output without a total yields -1, which the grey range rejects through its
                    // lower bound of 0.
                    _Progress = -1;
                }

                // Ranges are tested in order and the first match wins. Bounds after grey are
                // exclusive below and inclusive above.
                if ((_Progress >= 0) && (_Progress <= ResourceReader.ReadDouble(33968)))
                {
                    return Resources.ProductionListTileGrey;
                }
                if ((_Progress > ResourceReader.ReadDouble(33976)) && (_Progress <= ResourceReader.ReadDouble(33984)))
                {
                    return Resources.ProductionListTileGreen;
                }
                if ((_Progress > ResourceReader.ReadDouble(33992)) && (_Progress <= ResourceReader.ReadDouble(34000)))
                {
                    return Resources.ProductionListTileOrange;
                }
                if ((_Progress > ResourceReader.ReadDouble(34008)) && (_Progress <= ResourceReader.ReadDouble(34016)))
                {
                    return Resources.ProductionListTileRed;
                }
            }
            // Null results when the input is not PartProductionInfos or the progress falls in no
            // range.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
