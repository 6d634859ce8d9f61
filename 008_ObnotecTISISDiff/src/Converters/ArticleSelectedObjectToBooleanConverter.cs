/*
 * Maps a compare item to its own difference flag: an article reports IsDiffArticle, a tool reports
 * IsDiffTool and a geometry reports IsDiffGeometry. Null input and values that are not a
 * CompareItem give false. Only one-way binding is possible, because ConvertBack throws.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;
using Obnotec.DNCLib.Article.Container;
using Obnotec.TISISDiff.Diff.ToolsDiff.CompareItem;
using Obnotec.TISISDiff.Views.ArticleView;


namespace Obnotec.TISISDiff.Converters
{
    public class ArticleSelectedObjectToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                CompareItem compareItem = value as CompareItem;
                if (compareItem != null)
                {
                    if (compareItem is CompareArticle)
                        return (compareItem as CompareArticle).IsDiffArticle;
                    else if (compareItem is CompareTools)
                        return (compareItem as CompareTools).IsDiffTool;
                    else if (compareItem is CompareGeometry)
                        return (compareItem as CompareGeometry).IsDiffGeometry;
                }
            }
            // This is also reached when a CompareItem is none of the three handled kinds.
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
