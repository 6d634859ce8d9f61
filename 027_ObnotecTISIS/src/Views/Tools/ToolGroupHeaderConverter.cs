using System;
using System.Windows.Data;

namespace Obnotec.TISIS.Views.Tools
{
  /// <summary>
  /// Converter providing representation for the group header tool library.
  /// </summary>
  /// <seealso cref="System.Windows.Data.IMultiValueConverter" />
  public class ToolGroupHeaderConverter : IMultiValueConverter
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ToolGroupHeaderConverter"/> class.
    /// </summary>
    public ToolGroupHeaderConverter()
    {

    }

    /// <summary>
    /// Converts a value. 
    /// </summary>
    /// <param name="values">The values produced by the binding source.</param>
    /// <param name="targetType">The type of the binding target property.</param>
    /// <param name="parameter">The converter parameter to use.</param>
    /// <param name="culture">The culture to use in the converter.</param>
    /// <returns>
    /// A converted value.If the method returns null, the valid null value is used.
    /// </returns>
    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // Both values are unboxed directly, so the binding must supply exactly two booleans in this
      // order; an unset value throws.
      bool toolArticleExists = (bool)values[0];
      bool isWithoutToolArticle = (bool)values[1];

      // No article together with the without-article flag gives "Tools (WithoutToolArticle)"; an
      // existing article with the flag gives "Tools (InMagazine)"; without the flag the text is
      // just "Tools".
      if (!toolArticleExists && isWithoutToolArticle)
      {
        return Localization.LocalizationManager.GetString("Tools") + " (" + Localization.LocalizationManager.GetString("WithoutToolArticle") + ")";
      }
      else
      {
        return Localization.LocalizationManager.GetString("Tools") + (isWithoutToolArticle ? " (" + Localization.LocalizationManager.GetString("InMagazine") + ")" : "");
      }
    }

    /// <summary>
    /// Converts a value.
    /// </summary>
    /// <param name="value">The value that is produced by the binding target.</param>
    /// <param name="targetTypes">The types to convert to.</param>
    /// <param name="parameter">The converter parameter to use.</param>
    /// <param name="culture">The culture to use in the converter.</param>
    /// <returns>
    /// An array of values that have been converted from the target value back to the source values.
    /// </returns>
    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
      // The header is display only, so converting back is not supported.
      throw new NotSupportedException();
    }
  }
}
