/*
 * Maps an integer dial position to an image, caching one BitmapImage per value so that repeat
 * bindings reuse it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Obnotec.TISIS.Converters
{
    public class ToolCadranToImageConverter : IValueConverter
    {
        #region Private Fields

        /// <summary>
        /// This field is static and public, so every converter instance and any other code share
        /// this cache; nothing removes entries, and access is not locked.
        /// </summary>
        public static Dictionary<int, BitmapImage> s_CadranImage = new Dictionary<int, BitmapImage>();

        #endregion Private Fields

        #region Public Methods

        public object Convert(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            if(_Value is int cadran)
            {
                if (s_CadranImage.TryGetValue(cadran, out BitmapImage stoneImgMem))
                    return stoneImgMem;

                string path;

                // Values 1 to 12 select their own image, so 5 gives cadran_5.png; 0, 13 or a
                // negative value use tool_cadran.png, and each is still cached under its own key.
                if ((cadran >= 1) && (cadran <= 12))
                    path = $"pack://application:,,,/Images/cadran_{cadran}.png";
                else
                    path = $"pack://application:,,,/Images/tool_cadran.png";

                BitmapImage stoneImg = new BitmapImage(new Uri(path));
                
                s_CadranImage.Add(cadran, stoneImg);

                return (stoneImg);
            }

            return null;
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture) => throw new NotSupportedException();

        #endregion Public Methods
    }
}
