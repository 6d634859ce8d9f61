using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Obnotec.TISIS.Database;

namespace Obnotec.TISIS.Converters
{
    /// <summary>
    /// Convertit un type de post-processeur en visibilité
    /// </summary>
    public class PostProcessorToVisibilityConverter : IValueConverter
    {
        #region Variables

        /// <summary>
        /// Both fields start as Visibility.Visible, the enum's zero value, until they are set from
        /// XAML.
        /// </summary>
        private Visibility iceoVisibility;
        private Visibility iceVisibility;

        #endregion Variables

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PostProcessorToVisibilityConverter"/> class.
        /// </summary>
        public PostProcessorToVisibilityConverter()
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets ISOVisibility.
        /// </summary>
        public Visibility ISOVisibility
        {
            get
            {
                return iceoVisibility;
            }
            set
            {
                iceoVisibility = value;
            }
        }

        /// <summary>
        /// Gets or sets PTOVisibility.
        /// </summary>
        public Visibility PTOVisibility
        {
            get
            {
                return iceVisibility;
            }
            set
            {
                iceVisibility = value;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="_Value">The value produced by the binding source.</param>
        /// <param name="_TargetType">The type of the binding target property.</param>
        /// <param name="_Parameter">The converter parameter to use.</param>
        /// <param name="_Culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns <see langword="null" />, the valid null value is used.
        /// </returns>
        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if (_Value is EnumPostProcessor)
            {
                // Only these two post-processor values map to a configurable visibility.
                if ((EnumPostProcessor)_Value == EnumPostProcessor.ISO) //ISO
                {
                    return ISOVisibility;
                }
                else if ((EnumPostProcessor)_Value == EnumPostProcessor.ICE) //PTO
                {
                    // ICE is mapped to the PTO visibility setting.
                    return PTOVisibility;
                }
            }

            // Any other post-processor value, null or a non-enum value is collapsed.
            return Visibility.Collapsed;
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="_Value"> The value. </param>
        /// <param name="_TargetType"> Type of the target. </param>
        /// <param name="_Parameter"> The parameter. </param>
        /// <param name="_Culture"> The culture. </param>
        /// <returns> </returns>
        /// <exception cref="NotImplementedException"></exception>
        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            throw new NotImplementedException();
        }

        #endregion Methods
    }
}
