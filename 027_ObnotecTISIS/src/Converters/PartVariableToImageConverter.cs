using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

using Obnotec.TISIS.Database.PartVariableRules;

namespace Obnotec.TISIS.Converters
{
    /// <summary>
    /// Convertisseur d'un code en image
    /// </summary>
    public class PartVariableToImageConverter : IMultiValueConverter
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PartVariableToImageConverter"/> class.
        /// </summary>
        public PartVariableToImageConverter()
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="_Values">The binding target value.</param>
        /// <param name="_TargetType">The type to convert to.</param>
        /// <param name="_Parameter">The converter parameter to use.</param>
        /// <param name="_Culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value.If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object[] _Values, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            // The group code must arrive boxed as an int. Other numeric types, such as long or
            // short, are rejected here and give no image.
            if (_Values.Length != 2 || !(_Values[0] is PartVariableRulesBase) || !(_Values[1] is int))
            {
                return null;
            }

            PartVariableRulesBase rules = (PartVariableRulesBase)_Values[0];
            int groupCode = (int)_Values[1];

            // Null means the group has no picture. The returned name must be an absolute URI,
            // because the single-argument Uri constructor throws on a relative path.
            string groupPictureName = rules.GetImageSourceName(groupCode);

            if (groupPictureName != null)
            {
                // A new bitmap is built on every conversion. Nothing is cached here.
                return new BitmapImage(new Uri(groupPictureName));
            }

            return null;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="_Value">The binding target value.</param>
        /// <param name="_TargetType">The array of types to convert to. The array length indicates the number and types of values that are suggested for the method to return.</param>
        /// <param name="_Parameter">The converter parameter to use.</param>
        /// <param name="_Culture">The culture to use in the converter.</param>
        /// <returns>
        /// An array of values that have been converted from the target value back to the source values.
        /// </returns>
        public object[] ConvertBack(object _Value, Type[] _TargetType, object _Parameter, CultureInfo _Culture)
        {
            throw new NotImplementedException();
        }

        #endregion Methods
    }
}
