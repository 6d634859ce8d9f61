using System;
using System.Windows.Data;
using System.Globalization;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Converters
{

	/// <summary>
	/// Convertisseur d'un droit utilisateur en chaine de caractère.
	/// </summary>
	public class UserRightEnumToStringConverter : System.Windows.Data.IValueConverter
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="UserRightEnumToStringConverter"/> class.
		/// </summary>
		public UserRightEnumToStringConverter()
		{
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Converts a value.
		/// </summary>
		/// <param name="value">The value produced by the binding source.</param>
		/// <param name="targetType">The type of the binding target property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>
		/// A converted value. If the method returns <see langword="null" />, the valid null value is used.
		/// </returns>
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			string ret = "";

			if (value != null)
			{
				ret = value.ToString();

				// The localization key is "UserRight" plus the enum's name, so renaming an enum
				// member needs a matching resource key.
				ret = LocalizationHelper.GetString("UserRight" + ret).ToLoweredStringTrimmed();
			}

			// An empty string for null, never null itself.
			return ret;
		}

		/// <summary>
		/// Converts a value.
		/// </summary>
		/// <param name="value">The value that is produced by the binding target.</param>
		/// <param name="targetType">The type to convert to.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>
		/// A converted value. If the method returns <see langword="null" />, the valid null value is used.
		/// </returns>
		/// <exception cref="NotImplementedException"></exception>
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		#endregion Methods
	}
}
