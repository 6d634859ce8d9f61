/*
 * One-way converter that shows only the file name part of a path; null or empty input gives an
 * empty string.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Data;

namespace ISOTracer.Converter
{
    class FileNameConverter : IValueConverter
    {
        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if (_Value == null)
                return "";

            string filename = _Value.ToString();

            if (!string.IsNullOrEmpty(filename))
            {
                // Keeps the text after the last directory separator, so "C:\data\part.iso" becomes
                // "part.iso".
                return Path.GetFileName(filename);
            }

            return "";
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            throw new NotImplementedException();
        }
    }

}
