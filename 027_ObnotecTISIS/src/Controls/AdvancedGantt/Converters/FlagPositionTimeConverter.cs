using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using ISOTextEditor;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Converters
{
    /// <summary>
    /// Converteur utilisé pour placer une drapeau dans la vue graphique en fonction du temps de l'opération
    /// </summary>
    public class FlagPositionTimeConverter : IMultiValueConverter
    {
        #region Properties

        /// <summary>
        /// Détermine si il faut calculer la position pour le début de l'opération ou la fin de l'opération
        /// true => début
        /// false => fin
        /// </summary>
        public bool IsStartFlag { get; set; }

        #endregion Properties


        #region Converter Members

        #region IMultiValueConverter Members

        /// <summary>
        /// Méthode permettant de convertir un temps en position dans la vue graphique
        /// </summary>
        /// <param name="values">
        /// [0] : Part Time
        /// [1] : Zoom Factor
        /// [2] : Time to position factor
        /// [3] : Flag control size
        /// [4] : Anchored to the end of the operation
        /// [5] : Cycle Time Correction
        /// [6] : EnumGanttDisplayMode
        /// [7] : HeightPerChannel (for synchro)
        /// [8] : Channel Number (for synchro)
        /// [9] : The program document concerned
        /// </param>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // An unset binding source would make any cast below throw, so the flag falls back to
            // position 0 until every input is available.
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
                double lFlagSize = (double)values[3];
                bool lIsAnchoredToEndOperation = (bool)values[4];
                double lCycleTimeCorrection = (double)values[5];
                EnumGanttDisplayMode lDisplayMode = (EnumGanttDisplayMode)values[6];
                double lHeightPerChannel = (double)values[7];
                double lChannelNumber = (double)values[8];
                ProgramDocumentBase lProgramDocument = (ProgramDocumentBase)values[9];

                // Combines zoom and time-to-position into one scale, e.g. zoom 2 and factor 10
                // give 20 pixels per time unit.
                lZoomFactor *= lTimeToPositionFactor;

                if (lDisplayMode == EnumGanttDisplayMode.WorkInProgress)
                {
                    if (lIsAnchoredToEndOperation)
                    {
                        lPartTime -= lCycleTimeCorrection;
                    }

                    // Subtracting half the flag size centres the flag on the time, e.g. time 5,
                    // scale 20, size 16 gives 100 - 8 = 92.
                    return lPartTime * lZoomFactor - lFlagSize / 2.0;
                }
                else if (lDisplayMode == EnumGanttDisplayMode.Synchronization)
                {
                    // The synchronization mode reads only the first program editor's synchronized
                    // steps, and the first master step it finds gives the start time.
                    ProgramEditor.SynchronizedStep masterStep = lProgramDocument.ProgramEditor.ProgramEditors
                        .First().SynchronizedSteps
                        .FirstOrDefault(aStep => aStep.IsMasterStep);

                    if (IsStartFlag)
                    {
                        if (!lIsAnchoredToEndOperation)
                        {
                            if (masterStep != null)
                            {
                                // In this mode the scale is the sum of the height per channel and
                                // the channel number, not the zoom factor.
                                return masterStep.Operations.First().WorkingTime * (lHeightPerChannel + lChannelNumber)
                                   - lFlagSize / 2.0;
                            }
                        }
                        else
                        {
                            // A start flag anchored to the end is pinned at the origin, centred by
                            // half its size.
                            return -(lFlagSize / 2.0);
                        }
                    }
                    else
                    {
                        // The end flag uses the last master step, so with a single master step the
                        // start and end flags read the same step.
                        ProgramEditor.SynchronizedStep lastMasterStep = lProgramDocument.ProgramEditor.ProgramEditors
                            .First().SynchronizedSteps
                            .LastOrDefault(aStep => aStep.IsMasterStep);

                        if (lastMasterStep != null)
                        {
                            int lCurrentTime = lastMasterStep.Operations.Last().WorkingTime;

                            if (lIsAnchoredToEndOperation)
                            {
                                // masterStep comes from the same list as lastMasterStep, so it is
                                // non-null whenever this branch is reached.
                                lCurrentTime -= masterStep.Operations.First().WorkingTime;
                            }

                            return lCurrentTime * (lHeightPerChannel + lChannelNumber)
                                - lFlagSize / 2.0;
                        }
                    }
                }

                // Also reached in synchronization mode when no master step exists, and for any
                // other display mode.
                return 0.0;
            }
            catch (Exception)
            {
                // A wrong type or count in values, or an empty operation list, yields position 0
                // instead of a binding error.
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

        #endregion Converter Members
    }
}
