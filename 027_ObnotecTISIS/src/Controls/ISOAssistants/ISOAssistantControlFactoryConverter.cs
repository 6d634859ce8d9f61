/*
 * Lets XAML turn a bound ISO assistant into its editing control by passing it to
 * `ISOAssistantControlFactory`. Every conversion creates a fresh control.
 */
using System;
using Obnotec.TISIS.ISOAssistant;
using System.Globalization;
using System.Windows.Data;

namespace Obnotec.TISIS.Controls.ISOAssistants
{
    public class ISOAssistantControlFactoryConverter : IValueConverter
    {
        #region Construction and destruction

        public ISOAssistantControlFactoryConverter()
        {
        }

        #endregion

        #region Public methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is ISOAssistantBase Assistant)
            {
                return ISOAssistantControlFactory.CreateAssistantControl(Assistant);
            }

            // A null value, or any value that is not an `ISOAssistantBase`, produces null instead
            // of a control.
            return null;
        }

        /// <summary>
        /// Always throws, so this converter only suits one-way bindings.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NullReferenceException();
        }

        #endregion
    }
}
