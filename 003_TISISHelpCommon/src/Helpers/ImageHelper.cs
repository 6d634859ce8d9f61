using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;

namespace TISIS.Help.Common.Helpers
{
    /// <summary>
    /// Facilitates handling of b64 serialized bitmap
    /// </summary>
    public static class ImageHelper
    {
        /// <summary>
        /// Converts the bitmap to a base64 string
        /// </summary>
        /// <param name="_Bitmap">Bitmap to encode in base64</param>
        /// <returns>Returns a string containing the base64 bitmap</returns>
        public static string ToBase64(this Bitmap _Bitmap)
        {
            // A null bitmap or a failed conversion gives an empty string, never null.
            string lString = "";
            if (_Bitmap != null)
            {
                try
                {
                    // Turns the bitmap into its encoded image bytes through the Bitmap type
                    // converter.
                    var lByteArray = (byte[])TypeDescriptor.GetConverter(typeof(Bitmap)).ConvertTo(_Bitmap, typeof(byte[]));
                    if (lByteArray != null)
                    {
                        lString = Convert.ToBase64String(lByteArray);
                    }
                }
                catch (Exception)
                {
                    return "";
                }
            }
            return lString;
        }

        /// <summary>
        /// Convert a base64 string to bitmap
        /// </summary>
        /// <param name="_StringBase64">String containing the base64 version of a bitmap</param>
        /// <returns>Returns a new bitmap resulting converting the base64 string</returns>
        public static Bitmap ToBitmap(this string _StringBase64)
        {
            // Null or empty input gives null, and so does bad base64 or unreadable image data,
            // which the catch below absorbs.
            if (string.IsNullOrEmpty(_StringBase64))
            {
                return null;
            }

            try
            {
                byte[] lByteArray = Convert.FromBase64String(_StringBase64);
                // The stream stays open for the lifetime of the bitmap, which reads from it.
                var lStreamBitmap = new MemoryStream(lByteArray);
                return new Bitmap(lStreamBitmap);
            }
            catch (Exception)
            {
            }
            return null;
        }
    }
}
