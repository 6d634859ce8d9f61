/*
 * Computes the displayed width of a synchronized step from a multi-binding whose slots are indexed
 * by two enums. In Simple mode the width is the time gap in hundredths to the first later-starting
 * step (or to this step's own last block end), scaled by canvas width × height. In Synchro mode it
 * counts step indices up to that later step, or one past the highest step index over all program
 * editors' channel operations, and multiplies by rpm plus a spacing term. Unset or null inputs,
 * failed casts and empty sequences return 0.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Converters
{
    /// <summary>
    /// Converter owner of the SynchroStep display behavior
    /// </summary>
    public class SynchroStepWidthConverter : IMultiValueConverter
    {
        #region Private static members
        /// <summary>
        /// Shared by every instance and raised once for each call that passes the input guard.
        /// </summary>
        private static Int32 m_Count = 0;
        #endregion

        #region Public methods
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // To avoid first errors
            if (values.Any(value => value == DependencyProperty.UnsetValue || value == null))
            {
                return 0D;
            }

            m_Count++;

            try
            {
                // Get the synchrostep
                // Is the same as parameter but bound to the collection
                ISOTextEditor.ProgramEditor.SynchronizedStep synchroStep = (ISOTextEditor.ProgramEditor.SynchronizedStep)values[(int)KEnumGanttCanvasBindableValues.SynchronizedStep];
                // Unboxed as Int32, not double, so this slot must hold a boxed int.
                double duration = (Int32)values[(int)KEnumGanttDisplayModeBindableValues.MaxTimeHundredth];

                // Get the blocks
                ProgramEditor blocks = (ISOTextEditor.ProgramEditor)values[(int)KEnumGanttCanvasBindableValues.ProgramEditor2];
                IEditionView vie = (IEditionView)values[(int)KEnumGanttCanvasBindableValues.ActiveEditionView];
                double width = (double)values[(int)KEnumGanttDisplayModeBindableValues.CanvasWidth];
                double height = (double)values[(int)KEnumGanttDisplayModeBindableValues.Height];
                EnumGanttDisplayMode mode = (EnumGanttDisplayMode)values[(int)KEnumGanttDisplayModeBindableValues.Mode];
                double rpm = (double)values[(int)KEnumGanttDisplayModeBindableValues.MaxRpm];
                double stepSpacing = (double)values[(int)KEnumGanttDisplayModeBindableValues.StepSpacing];
                long tick = (long)values[(int)KEnumGanttDisplayModeBindableValues.Tick];

                // From here width is canvas width × height, the scale applied per hundredth.
                width *= height;
                double result = 0;
                if (mode == EnumGanttDisplayMode.Simple)
                {
                    // Reduce the length of the block by the time difference between the step block and its end block
                    double differenceHundredth = 0;
                    // FirstOrDefault picks the first step in collection order whose first block
                    // starts after this one's.
                    var lastBlock = blocks.SynchronizedSteps.FirstOrDefault(f => f.FirstBlock.StartHundredth > synchroStep.FirstBlock.StartHundredth);
                    if (lastBlock != null)
                    {
                        // Gap between the start times of the two steps' first operations; First
                        // throws when a step has none, giving 0.
                        differenceHundredth = (lastBlock.Operations.First().StartHundredth - (synchroStep.Operations.First().StartHundredth));
                    }
                    else
                    {
                        differenceHundredth = synchroStep.LastBlock.EndHundredth - synchroStep.FirstBlock.StartHundredth;
                    }


                    // A zero or negative gap leaves the result at 0.
                    if (differenceHundredth > 0)
                    {
                        // Example: a 250-hundredth gap with width 2 and height 0.4 (factor 0.8)
                        // gives 200.
                        result = differenceHundredth * width;
                    }
                }
                else if (mode == EnumGanttDisplayMode.Synchro)
                {
                    int differenceHundredth = 0;
                    var lastBlock = blocks.SynchronizedSteps.FirstOrDefault(f => f.FirstBlock.StartHundredth > synchroStep.FirstBlock.StartHundredth);
                    if (lastBlock != null)
                    {
                        // Here the gap is counted in step indices, not time.
                        differenceHundredth = (lastBlock.Operations.First().StepIndex - (synchroStep.Operations.First().StepIndex));
                    }
                    else
                    {
                        // Example: highest step index 9 and this step at 6 give 9 + 1 − 6 = 4; Max
                        // throws on no operations, giving 0.
                        differenceHundredth = vie.Kernel.Program.ProgramEditors.SelectMany(f => f.Channel.Operations).Max(f => f.StepIndex) + 1 - (synchroStep.Operations.First().StepIndex);
                    }

                    // Example: 4 steps with rpm 30 and spacing 10 give 4 × (30 + ratio × 10).
                    result = differenceHundredth * (rpm + KGanttDefines.SynchroStepSpacingRatio * stepSpacing);
                }

                return result;
            }
            catch (Exception)
            {
                return 0D;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
