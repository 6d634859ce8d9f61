using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Obnotec.TISIS.Controls.AdvancedGantt.Data;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Converters
{
    /// <summary>
    /// Fournit un booléen déterminant si le contrôle passé en paramètre correspond à un point d'ancrage lors
    /// d'un drag and drop de synchronization.
    /// </summary>
    public class IsAnchorInDragDropSynchronizationConverter : IMultiValueConverter
    {
        #region Converter Members

        #region IMultiValueConverter Members

        /// <summary>
        /// Détermine si le contrôle est l'élément graphique de début ou de fin de la synchronisation en cours
        /// </summary>
        /// <param name="values">
        /// [0]  : Un contrôle
        /// [1]  : Le SynchronisationInsertData contenant les informations de synchronisation en cours
        /// </param>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The as casts turn a missing or unset value into null, so unbound inputs give false
            // instead of throwing.
            FrameworkElement control = values[0] as FrameworkElement;
            SynchronizationInsertData syncData = values[1] as SynchronizationInsertData;
            // The comparison is by reference, so only the exact start or end element instance
            // counts as an anchor.
            return syncData != null && (control == syncData.StartGraphicalElement || control == syncData.EndGraphicalElement);
        }

        #endregion IMultiValueConverter Members

        /// <summary>
        /// Conversion inverse non supportée
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion Converter Members
    }
}
