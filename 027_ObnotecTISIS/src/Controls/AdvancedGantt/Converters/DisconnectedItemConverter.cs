using System;
using System.Globalization;
using System.Windows.Data;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Converters
{
    /// <summary>
    /// Convertisseur retournant null lors de l'appel à ConvertTo pour un disconnected item,
    /// sinon la valeur convertie dans le type cible.
    /// En effet, le binding d'un disconnected item avec le converter source renvoie le flag de disconnectedItem
    /// </summary>
    public class DisconnectedItemConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Implémentation de IValueConverter.Convert
        /// </summary>
        /// <param name="_Value">
        /// [0] : Valeur source
        /// </param>
        /// <param name="_TargetType">
        /// [0] : Type de la valeur
        /// </param>
        /// <param name="_Parameter">
        /// [0] : paramètre non renseigné
        /// </param>
        /// <param name="_Culture">
        /// [0] : paramètre non renseigné
        /// </param>
        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            // A container detached from its item binds to the disconnected marker, which cannot be
            // converted to the target type, so null is returned instead.
            if (_Value == BindingOperations.DisconnectedSource)
            {
                return null;
            }
            // ChangeType throws if the value does not implement IConvertible or cannot reach the
            // target type.
            return System.Convert.ChangeType(_Value, _TargetType);
        }

        /// <summary>
        /// Implémentation de IValueConverter.ConvertBack (non supportée)
        /// </summary>
        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
