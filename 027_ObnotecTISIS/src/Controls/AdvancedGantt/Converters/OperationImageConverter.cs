using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MeldeRix.Extensions;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Converters
{
    /// <summary>
    /// Converter retournant l'image associée à une opération dans le contexte cinématique de la vue graphique
    /// Il renvoie l'image premier outil associé à l'opération si elle existe, sinon il retourne l'image de l'opération
    /// </summary>
    public class OperationImageConverter : IMultiValueConverter
    {
        #region Converter Members

        #region IMultiValueConverter Members

        /// <summary>
        /// Méthode retournant l'image d'une opération dans la vue graphique
        /// </summary>
        /// <param name="_Values">
        /// [0] : Operation Icon de l'opération
        /// [1] : Liste de tous les outils finis
        /// </param>
        /// <param name="_TargetType">L'objet qui contient l'image de l'opérations</param>
        /// <param name="_Parameter">Non utilisé</param>
        /// <param name="_Culture">Non utilisé</param>
        /// <returns>
        /// L'image de l'opération mise à l'échelle
        /// </returns>
        public object Convert(object[] _Values, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            ImageSource result = null;

            // Index 0 is cast directly, so a missing or unset value throws here.
            EnumOperationIcon opertionIcon = (EnumOperationIcon)_Values[0];

            var toolsCollection = System.Linq.Enumerable.Empty<Tool>();

            // The tool list is optional, and without it the operation's own icon is used.
            if (_Values.Length > 1)
            {
                toolsCollection = (System.Collections.Generic.IEnumerable<Tool>)_Values[1];
            }

            if (opertionIcon == EnumOperationIcon.Roughing)
            {
                // A tool image is used only for roughing and only when at least one tool has a
                // non-empty image.
                if (!toolsCollection.IsEmpty() && toolsCollection.Any(t => t.Image != null && t.Image.Count() > 0))
                {
                    BitmapImage toolBitmapImage = null;

                    // Takes the first tool with a non-empty image, the same one that passed
                    // the check above.
                    var source = toolsCollection.First(t => t.Image != null && t.Image.Count() > 0).Image;

                    using (MemoryStream memoryStream = new MemoryStream(source))
                    {
                        toolBitmapImage = new BitmapImage();
                        toolBitmapImage.BeginInit();
                        toolBitmapImage.StreamSource = memoryStream;
                        // OnLoad reads the whole stream during EndInit, so the bitmap stays valid
                        // after the using block disposes the stream.
                        toolBitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                        toolBitmapImage.EndInit();
                        // Freezing makes the bitmap immutable and usable from other threads.
                        toolBitmapImage.Freeze();
                    }

                    if (toolBitmapImage != null)
                    {
                        // Scales the width to 16 pixels while keeping the ratio, e.g. a 64-pixel
                        // image gets scale 0.25.
                        double scale = 16.0 / toolBitmapImage.Width;

                        result = new TransformedBitmap(toolBitmapImage, new ScaleTransform(scale, scale));
                    }
                    return result;
                }
            }

            // The resource name is the enum member name, so each icon value needs a matching image
            // file.
            var operationBitmap = new BitmapImage(new Uri(@"pack://application:,,,/Resources/AdvancedGantt;component/images/" + opertionIcon.ToString()));

            double operationScale = 16.0 / operationBitmap.Width;

            result = new TransformedBitmap(operationBitmap, new ScaleTransform(operationScale, operationScale));
            return result;
        }

        /// <summary>
        /// Conversion inverse non supportée
        /// </summary>
        public object[] ConvertBack(object _Value, Type[] _TargetTypes, object _Parameter, CultureInfo _Culture)
        {
            throw new NotSupportedException();
        }

        #endregion

        #endregion
    }
}
