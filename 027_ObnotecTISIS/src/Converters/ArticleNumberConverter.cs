/*
 * Turns an article number string into display text for a one-way binding, substituting a localized
 * placeholder when the text starts with a line break; null gives empty text.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Obnotec.TISIS.Converters
{
    public class ArticleNumberConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string output = "";
            if (value != null)
            {
                int pos = ((string)value).IndexOf(Environment.NewLine);
                
                output = (string)value;

                // IndexOf returns 0 only when the first line is empty, e.g. "\r\nX" shows the
                // placeholder while "A1\r\nX" is returned whole.
                if (pos == 0)
                {
                    output = Local.Instance.GetLocalizedTextEx("Loc_NoArticleNumber");
                }
            }

            return output;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
