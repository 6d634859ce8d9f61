/*
 * Value converters for WPF bindings that turn tool types, language identifiers, raw image bytes
 * and integers into display values. Each class is independent. All but the offset converter work
 * only in the forward direction; their ConvertBack methods return null or throw.
 */
using System;
using System.Windows.Data;
using Obnotec.DNCLib;

namespace ArticleEditor.Converters
{
    [ValueConversion(typeof(EnumToolType), typeof(String))]
    public class ToolTypeToToolImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any value that is not an EnumToolType falls back to the Unknown image path.
            if (value.GetType() != typeof(EnumToolType))
            {
                return String.Format(@"Images/{0}.png", EnumToolType.Unknown);
            }
            EnumToolType lToolType = (EnumToolType)value;
            // The enum member name becomes the file name, so EnumToolType.Unknown gives
            // Images/Unknown.png.
            return String.Format(@"Images/{0}.png", lToolType);
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
    [ValueConversion(typeof(bool), typeof(bool))]
    public class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type t, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a bool; the cast throws for anything else.
            return !(bool)value;
        }
        public object ConvertBack(object value, Type t, object parameter, System.Globalization.CultureInfo culture)
        {
            // Because this throws, the converter can only be used in one-way bindings.
            throw new NotSupportedException();
        }
    }
    [ValueConversion(typeof(int), typeof(String))]
    public class LcidToLanguageName : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // GetCultureInfo throws CultureNotFoundException for an identifier the system does not
            // know. NativeName is the language's name written in that language.
            return System.Globalization.CultureInfo.GetCultureInfo((int)value).NativeName;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

    [ValueConversion(typeof(int), typeof(String))]
    public class LcidToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int lLcid = (int)value;
            // For example, 1033 yields Files/Images/1033.png.
            return String.Format(@"Files/Images/{0}.png", lLcid);
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

    public class ByteArrayToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is byte[])
            {
                byte[] lImageBytes = value as byte[];

                // Data that cannot be decoded falls through to the null return instead of raising
                // an error in the binding.
                try
                {
                    // The bytes are copied into a stream, which is then rewound to position 0 so
                    // the decoder reads the image from its start.
                    System.IO.MemoryStream lMemoryStream = new System.IO.MemoryStream();
                    lMemoryStream.Write(lImageBytes, 0, lImageBytes.Length);
                    lMemoryStream.Position = 0;

                    System.Windows.Media.Imaging.BitmapImage lBitmapImage = new System.Windows.Media.Imaging.BitmapImage();
                    lBitmapImage.BeginInit();
                    lBitmapImage.StreamSource = lMemoryStream;
                    lBitmapImage.EndInit();

                    return lBitmapImage;
                }
                catch (Exception)
                {
                }
            }
            return null;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
    [ValueConversion(typeof(int), typeof(int))]
    public class IntToIntPlusOffsetConverter : IValueConverter
    {
        public object Convert(object value, Type t, object parameter, System.Globalization.CultureInfo culture)
        {
            int lValue = (int)value;
            // The ConverterParameter must be a boxed int. A parameter written as an attribute in
            // XAML arrives as a string, and this cast then throws.
            int lOffset = (int)parameter;
            return lValue + (lOffset);
        }
        public object ConvertBack(object value, Type t, object parameter, System.Globalization.CultureInfo culture)
        {
            int lValue = (int)value;
            int lOffset = (int)parameter;
            // ConvertBack subtracts the same offset. With offset 1, a value of 0 displays as 1,
            // and 1 converts back to 0.
            return lValue + (-1)*(lOffset);
        }
    }
}
