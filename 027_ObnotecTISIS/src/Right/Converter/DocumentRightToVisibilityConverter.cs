using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Obnotec.TISIS.Right;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Right.Converter
{
    /// <summary>
    /// Converts a DocumentBase into Visible or Collapsed according to the option passed as the
    /// converter parameter.
    /// </summary>
    public class DocumentRightToVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Bindable proprety convertisseur pour afficher ou pas une element de document selon sa valeur d'option 
        /// </summary>
        /// <param name="value">La valeur</param>
        /// <param name="targetType">Le type de la valeur</param>
        /// <param name="parameter">L'option</param>
        /// <param name="culture">non utilisé</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            //With the value and the parameter, I process the conversion in the wanted type

            if ((value as DocumentBase) != null)
            {
                // The parameter must be an EnumApplicationOption value; any other type makes this
                // cast throw.
                EnumApplicationOption option = (EnumApplicationOption)parameter;
                return RightManager.GetDocumentOption(value as DocumentBase,option) ? Visibility.Visible : Visibility.Collapsed;
            }
            else
            {
                // Anything that is not a DocumentBase, including null, is hidden.
                return Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            // One-way only: visibility cannot be turned back into a document.
            throw new NotSupportedException();
        }


        #endregion
    }
}
