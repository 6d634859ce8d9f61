/*
 * Turns a bound article number into a WPF image. The value is parsed as an integer in the
 * application's current culture. A positive number triggers a database lookup of the article
 * picture, and the stored bytes are decoded into a BitmapImage. Zero, negative numbers and
 * articles without a stored picture get the no-picture resource image, while null input gives
 * null.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Obnotec.TISIS.Converters
{
    public partial class ArticleNumberToImageConverter : IValueConverter
    {
        public ArticleNumberToImageConverter() { }

        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if (_Value == null)
            {
                return null;
            }

            // int.Parse throws when the text is not an integer in the current culture, for example
            // "12a".
            int _ArticleNumber = int.Parse(_Value.ToString(), Context.ApplicationContext.Language.CurrentCulture);
            string _Path = Resources.ImageNoPicture;
            byte[] _Content;

            if (_ArticleNumber > 0)
            {
                if (Db.UniqueArticle.LoadPicture(Program.ApplicationDb, _ArticleNumber, out _Content))
                {
                    // If decoding fails, loadInByteArray returns null, so the binding gets no
                    // image rather than the no-picture fallback.
                    return loadInByteArray(_Content);
                }
                  return new BitmapImage(new Uri(_Path));
            }

            return new BitmapImage(new Uri(_Path));
        }

        /// <summary>
        /// Copies the bytes into a memory stream and rewinds it to the start so decoding begins at
        /// the first byte. Any exception while copying or decoding is swallowed and gives null.
        /// </summary>
        private BitmapImage loadInByteArray(byte[] _ImageArray)
        {
            try
            {
                MemoryStream _ImageDataStream = new MemoryStream();
                _ImageDataStream.Write(_ImageArray, 0, _ImageArray.Length);
                _ImageDataStream.Seek(0, SeekOrigin.Begin);

                BitmapImage image = new BitmapImage();

                image.BeginInit();
                image.StreamSource = _ImageDataStream;
                image.EndInit();

                return image;
            }
            catch (Exception)
            {
            }

            return null;
        }
        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            throw new NotSupportedException();
        }
    }
}
