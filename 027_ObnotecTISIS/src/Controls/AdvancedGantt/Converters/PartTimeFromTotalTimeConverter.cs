using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Converters
{
    /// <summary>
    /// Converter pour calculer le temps d'usinage d'une pièce en fonction du temps usinage et de la correction d'usinage de temps de cycle
    /// </summary>
    public class PartTimeFromTotalTimeConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        /// <summary>
        /// Méthode permettant de calculer le temps d'usinage d'une pièce
        /// </summary>
        /// <param name="values">
        /// [0]  : Temps total
        /// [1]  : Temps de correction de cycle
        /// [2]  : Bool déterminant si la correction de cycle doit être retranchée
        /// </param>
        /// <returns>Le temps d'usinage d'une pièce ou 0 en cas d'erreur</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // An unset input gives 0.0 instead of failing the cast below.
            foreach (object item in values)
            {
                if (item == DependencyProperty.UnsetValue)
                {
                    return 0.0;
                }
            }

            try
            {
                // Each value must be boxed exactly as double or bool; an int would make the
                // unboxing throw and return 0.0.
                double lTotalTime = (double)values[0];
                double lCycleTimeCorrection = (double)values[1];
                bool lIsAnchoredToEndOperation = (bool)values[2];

                // An end-anchored time has the cycle correction taken off, e.g. total 120 and
                // correction 20 give 100.
                if (lIsAnchoredToEndOperation)
                {
                    return lTotalTime - lCycleTimeCorrection;
                }
                return lTotalTime;
            }
            catch (Exception)
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Conversion inverse non supportée
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion IMultiValueConverter Members
    }
}
