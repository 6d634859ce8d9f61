using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls.PartVariable.Converters
{
    /// <summary>
    /// Converts a <see cref="PartVariableValue"/> to a visibility.
    /// </summary>
    public class IsUserPartVariableVisibilityConverter : IValueConverter
    {
        #region Private fields

        /// <summary>
        /// Defaults show user variables and collapse the rest, so a converter declared without
        /// setters behaves that way.
        /// </summary>
        private Visibility mOnTrueVisibility = Visibility.Visible;
        private Visibility mOnFalseVisibility = Visibility.Collapsed;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the visibility that should be returned if the condition is <c>true</c>.
        /// </summary>
        public Visibility OnTrueVisibility
        {
            get
            {
                return mOnTrueVisibility;
            }
            set
            {
                mOnTrueVisibility = value;
            }
        }

        /// <summary>
        /// Gets or sets the visibility that should be returned if the condition is <c>false</c>.
        /// </summary>
        public Visibility OnFalseVisibility
        {
            get
            {
                return mOnFalseVisibility;
            }
            set
            {
                mOnFalseVisibility = value;
            }
        }

        #endregion

        #region IValueConverter implementation

        /// <summary>
        /// Converts a <see cref="PartVariableValue"/> to a visibility.
        /// </summary>
        /// <param name="_Value">The <see cref="PartVariableValue"/> to convert.</param>
        /// <param name="_TargetType">The type of the target property, as a <see cref="Type"/> object.</param>
        /// <param name="_Parameter">The converter parameter to use.</param>
        /// <param name="_Culture">The culture to use in the converter.</param>
        /// <returns>The visibility of the given <see cref="PartVariableValue"/>.</returns>
        public object Convert(object _Value, Type _TargetType,
            object _Parameter, CultureInfo _Culture)
        {
            // Anything that is not a PartVariableValue, including null, gets the false visibility.
            if (!(_Value is PartVariableValue))
            {
                return OnFalseVisibility;
            }

            PartVariableValue value = (PartVariableValue)_Value;

            int number = value.Number;

            // A number at or above either threshold counts as user-defined; only a number below
            // both gives the false visibility. The check does not assume which threshold is lower.
            if (number < PartVariableValue.MIN_USER_CONSTANT_NUMBER)
            {
                if (number < PartVariableValue.MIN_USER_VARIABLE_NUMBER)
                {
                    return OnFalseVisibility;
                }
            }

            return OnTrueVisibility;
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            // One-way only: the visibility cannot be turned back into a part variable.
            throw new NotSupportedException();
        }

        #endregion
    }
}
