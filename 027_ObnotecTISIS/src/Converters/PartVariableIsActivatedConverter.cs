using System;
using System.Globalization;
using System.Windows.Data;

namespace Obnotec.TISIS.Converters
{
    /// <summary>
    /// Convertisseur de l'état d'activation d'une variable pièce.
    /// </summary>
    public partial class PartVariableIsActivatedConverter : IMultiValueConverter
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PartVariableIsActivatedConverter"/> class.
        /// </summary>
        public PartVariableIsActivatedConverter()
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="_Value">The binding target value.</param>
        /// <param name="_Parameter">The converter parameter to use.</param>
        /// <param name="_Culture">The culture to use in the converter.</param>
        /// <returns>
        /// An array of values that have been converted from the target value back to the source values.
        /// </returns>
        public object[] ConvertBack(object _Value, Type[] _TargetTypes, object _Parameter, CultureInfo _Culture)
        {
            // This binding is one-way only.
            throw new NotImplementedException();
        }

        #endregion Methods
    }
}
