/*
 * Chooses an icon for a program file's extension. Any trailing dotted suffix is stripped from the
 * bound text, the rest is upper-cased in the application's current culture, and it is compared
 * with PRO and MPF to pick a matching resource image. Other text gets the not-supported image, and
 * null or empty input gives null.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Obnotec.TISIS.Converters
{
    public class ExtensionProgramToImageConverter : IValueConverter
    {
        public ExtensionProgramToImageConverter() { }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                string _FileExtension = value.ToString();

                if (!string.IsNullOrEmpty(_FileExtension))
                {
                    string _ImageRessource = Resources.ImageFileExtensionNotSupported;
                    // GetFileNameWithoutExtension keeps only the text before the last dot. So
                    // "mpf" becomes "MPF" and matches, while "x.pro" becomes "X" and gets the
                    // not-supported image.
                    string _FileExtensionProgram = Path.GetFileNameWithoutExtension(_FileExtension).ToUpper(Context.ApplicationContext.Language.CurrentCulture);

                    if (_FileExtensionProgram.Equals("PRO"))
                    {
                        _ImageRessource = Resources.ImageFileExtensionToosunProg;
                    }
                    else if (_FileExtensionProgram.Equals("MPF"))
                    {
                        _ImageRessource = Resources.ImageFileExtensionFanuc;
                    }

                    return new BitmapImage(new Uri(_ImageRessource));
                }
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
