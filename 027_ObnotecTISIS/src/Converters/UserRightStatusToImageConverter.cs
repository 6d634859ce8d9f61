using System;
using System.Windows.Data;
using System.Globalization;
using Obnotec.TISIS.Service;

namespace Obnotec.TISIS.Converters
{
	/// <summary>
	/// Convertit le droit utilisateur en une image
	/// </summary>

	public class UserRightStatusToImageConverter : System.Windows.Data.IValueConverter
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="UserRightStatusToImageConverter"/> class.
		/// </summary>

		public UserRightStatusToImageConverter()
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
			if (value != null)
			{
				// Only RightStatusEnum values map to an icon. Any other type falls through to the
				// empty path.
				if (value is global::TISIS.UserRights.Data.Right.RightStatusEnum)
				{
					switch ((global::TISIS.UserRights.Data.Right.RightStatusEnum)value)
					{
						case global::TISIS.UserRights.Data.Right.RightStatusEnum.VISIBLE:

							// The return value is a pack-style path string, not an image. The
							// binding target has to accept a path string.
							return "/TISIS;component/Resources/Icones/bullet_blue.png";

						case global::TISIS.UserRights.Data.Right.RightStatusEnum.HIDDEN:
						// HIDDEN and DISABLE share the same icon, so the grid does not tell them
						// apart.
						case global::TISIS.UserRights.Data.Right.RightStatusEnum.DISABLE:
							return "/TISIS;component/Resources/Icones/delete.png";
					}
				}
			}

			// An empty path for null, other types, or any status not listed above.
			return "";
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
