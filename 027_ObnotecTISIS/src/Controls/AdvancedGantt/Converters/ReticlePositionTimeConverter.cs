using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Converters
{
    /// <summary>
    /// place le reticle a partie de la correction du cycle time
    /// </summary>
    public class ReticlePositionTimeConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        /// <summary>
        /// Méthode permettant de convertir le temps d'usinage d'une pièce en position dans la vue graphique
        /// </summary>
        /// <param name="values">
        /// [0]  : Temps d'usinage de la pièce
        /// [1]  : Coefficient de zoom
        /// [2]  : Coefficient (temps en seconde -> position) à multiplier au zoom
        /// [3]  : Taille du contrôle du reticle
        /// [4]  : Booléen déterminant si l'ancre se positionne en fonction du début ou de la fin de l'opération
        /// [5]  : Temps de correction de temps de cycle
        /// </param>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Any unset input places the reticle at 0.0 until all bindings resolve.
            foreach (object item in values)
            {
                if (item == DependencyProperty.UnsetValue)
                {
                    return 0.0;
                }
            }

            try
            {
                double lPartTime = (double)values[0];
                double lZoomFactor = (double)values[1];
                double lTimeToPositionFactor = (double)values[2];
                double lReticleSize = (double)values[3];
                bool lIsAnchoredToEndOperation = (bool)values[4];
                double lCycleTimeCorrection = (double)values[5];

                // The two factors multiply into one scale, e.g. zoom 1.5 and factor 10 give 15.
                lZoomFactor *= lTimeToPositionFactor;

                if (lIsAnchoredToEndOperation)
                {
                    // Matches PartTimeFromTotalTimeConverter, so the reticle lines up with the
                    // end-anchored part time.
                    lPartTime -= lCycleTimeCorrection;
                }

                // Centres the reticle, e.g. part time 4, scale 15, size 10 gives 60 - 5 = 55.
                return lPartTime * lZoomFactor - lReticleSize / 2.0;
            }
            catch (Exception)
            {
                // Wrong input types or a short values array place the reticle at 0.0.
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
