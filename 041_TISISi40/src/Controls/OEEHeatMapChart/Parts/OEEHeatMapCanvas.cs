/*
 * Paints a horizontal heat-map strip in which each OEE indicator of the bound MachineViewModel
 * becomes a full-height rectangle. Each rectangle is colored from its OEE value and placed by its
 * start and end times relative to DateRange. OnRender rebuilds a map from each drawn rectangle to
 * its indicator, and OnMouseMove reads that map to show a tooltip with the OEE value and time span
 * of the bar under the pointer. Redraws are requested when DateRange or MachineViewModel is
 * replaced, when the indicator collection changes, and when the view model reports
 * OEEValuesDataReady as true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using TISIS.i40.Controls.Common;
using TISIS.i40.Controls.Grid;
using TISIS.i40.Converters;
using TISIS.i40.Utilities;
using TISIS.i40.ViewModel;
using ToolTip = System.Windows.Controls.ToolTip;

namespace TISIS.i40.Controls.OEEHeatMapChart.Parts
{
    using DateRange = TISIS.i40.Utilities.DateRange;

    public class OEEHeatMapCanvas : ScrollAwareCanvasBase
    {
        #region Dependency Properties

        public static readonly DependencyProperty MachineViewModelProperty =
            DependencyProperty.Register("MachineViewModel", typeof (MachineViewModel), typeof (OEEHeatMapCanvas),
                new FrameworkPropertyMetadata(OnMachineViewModelPropertyChanged));

        public static readonly DependencyProperty DateRangeProperty =
            DependencyProperty.Register("DateRange", typeof (DateRange), typeof (OEEHeatMapCanvas),
                new FrameworkPropertyMetadata(OnDateRangePropertyChanged));


        #endregion

        /// <summary>
        /// Hit-test map from each rectangle drawn in the last render to its indicator. OnRender
        /// clears and refills it and OnMouseMove only reads it, so it stays empty until the first
        /// render with both properties set.
        /// </summary>
        private readonly IDictionary<Rect, OEEIndicatorViewModel> m_RectsAndOEEIndicatorViewModels;
        private StateTypeColorConverter m_StateTypeColorConverter;

        #region Constructor

        public OEEHeatMapCanvas()
        {
            m_RectsAndOEEIndicatorViewModels = new Dictionary<Rect, OEEIndicatorViewModel>();
            m_StateTypeColorConverter = new StateTypeColorConverter();
            MouseMove += OnMouseMove;
        }

        #endregion

        /// <summary>
        ///     Renders the bars
        /// </summary>
        /// <param name="_DrawingContext">The Drawing context, where the bars are rendered</param>
        protected override void OnRender(DrawingContext _DrawingContext)
        {
            // Without a view model or a date range nothing is drawn, and the hit-test map keeps
            // its previous contents because the clearing below is skipped.
            if (MachineViewModel == null || DateRange == null)
            {
                return;
            }

            //Clear dictionaries
            m_RectsAndOEEIndicatorViewModels.Clear();

            PresentationSource source = PresentationSource.FromVisual(this);
            Matrix matrix = source.CompositionTarget.TransformToDevice;
            // This factor converts one device pixel into device-independent units and sets the
            // border width below.
            double relativePixelWidth = 1.0/matrix.M11;

            double actualWidth = ActualWidth;
            double actualHeight = ActualHeight;

            double leftMargin = 0.0;
            double rectangleWidth = 0.0;

            // The whole DateRange span maps onto ActualWidth.
            var refTimespan = DateRange.EndDate - DateRange.StartDate;
            var oeeValueToColorConverter = new OEEValueToColorConverter();

            for (int i = 0; i < MachineViewModel.OEEIndicators.Count; i++)
            {
                OEEIndicatorViewModel oeeIndicatorViewModel = MachineViewModel.OEEIndicators[i];
                var timespan = oeeIndicatorViewModel.EndTime.ToUniversalTime() - oeeIndicatorViewModel.StartTime.ToUniversalTime();
                // Multiplying the divisor by 1.0 makes the tick ratio a floating-point division.
                // Example: with a DateRange of 8 hours, ActualWidth 800, and an indicator starting
                // 2 hours after StartDate and lasting 1 hour, leftMargin = 800 × 2/8 = 200 and
                // rectangleWidth = 800 × 1/8 = 100. Indicators outside the range get negative or
                // beyond-width positions and are drawn there unclipped.
                leftMargin = actualWidth*((oeeIndicatorViewModel.StartTime.ToUniversalTime().Ticks - DateRange.StartDate.ToUniversalTime().Ticks)/(refTimespan.Ticks*1.0));
                rectangleWidth = actualWidth*((timespan.Ticks)/(refTimespan.Ticks*1.0));

                Rect drawRectangle = new Rect(leftMargin, 0.0, rectangleWidth, actualHeight);
                // The converter's result is cast straight to Color, so it must return a Color for
                // every OEE value it receives.
                var colorBrush =
                    new SolidColorBrush((Color) ((IValueConverter) oeeValueToColorConverter).Convert(
                        oeeIndicatorViewModel.OEEValue, null, null, CultureInfo.CurrentCulture));


                // The border uses the same brush as the fill and is one device pixel wide.
                // Freezing both lets WPF keep them without change tracking.
                Pen borderPen = new Pen(colorBrush, 1.0*relativePixelWidth);
                borderPen.Freeze();
                colorBrush.Freeze();

                // Guidelines on the rectangle's edges, shifted by half the pen thickness, snap the
                // border to device pixels. They apply only between the Push and Pop around this
                // one rectangle.
                GuidelineSet guidelines = new GuidelineSet();
                guidelines.GuidelinesX.Add(drawRectangle.Left + borderPen.Thickness/2);
                guidelines.GuidelinesX.Add(drawRectangle.Right + borderPen.Thickness/2);
                guidelines.GuidelinesY.Add(drawRectangle.Top + borderPen.Thickness/2);
                guidelines.GuidelinesY.Add(drawRectangle.Bottom + borderPen.Thickness/2);

                _DrawingContext.PushGuidelineSet(guidelines);
                _DrawingContext.DrawRectangle(colorBrush, borderPen, drawRectangle);
                _DrawingContext.Pop();

                //Add rectangle to the Dictionaries
                if (!m_RectsAndOEEIndicatorViewModels.ContainsKey(drawRectangle))
                {
                    m_RectsAndOEEIndicatorViewModels.Add(drawRectangle, oeeIndicatorViewModel);
                }
            }
        }

        #region Mouse Methods

        /// <summary>
        ///     Shows a tooltip for the bar under the mouse
        /// </summary>
        private void OnMouseMove(object _Sender, MouseEventArgs _MouseEventArgs)
        {
            Point mousePosition = _MouseEventArgs.GetPosition(this);
            // Rect.Contains includes the edges, so on a border shared by two bars the first key
            // enumerated wins. If no bar contains the point, FirstOrDefault yields default(Rect).
            Rect selectedRectangle =
                m_RectsAndOEEIndicatorViewModels.Keys.FirstOrDefault(r => r.Contains(mousePosition));
            //show the tooltip if the mouse is over a bar
            if (m_RectsAndOEEIndicatorViewModels.ContainsKey(selectedRectangle))
            {
                OEEIndicatorViewModel machineStateRangeViewModel = m_RectsAndOEEIndicatorViewModels[selectedRectangle];
                if (machineStateRangeViewModel != null)
                {
                    // The {0:t} format writes both times with the current culture's short time
                    // pattern.
                    var tip = new OEEToolTip
                                  {
                                      OEE = machineStateRangeViewModel.OEEValue,
                                      HeaderInformation = string.Format("{0:t} - {1:t}", machineStateRangeViewModel.StartTime, machineStateRangeViewModel.EndTime)
                                  };

                    // The ToolTip is created once with Relative placement and then reused; later
                    // moves only replace its content and offsets.
                    if (ToolTip == null)
                    {
                        ToolTip = new ToolTip {Placement = System.Windows.Controls.Primitives.PlacementMode.Relative};
                    }

                    var toolTip = ToolTip as ToolTip;
                    if (toolTip != null)
                    {
                        toolTip.Content = tip;
                        // The offsets place the tip 10 units to the right of and below the
                        // pointer, relative to this canvas.
                        toolTip.HorizontalOffset = mousePosition.X + 10d;
                        toolTip.VerticalOffset = mousePosition.Y + 10d;
                    }
                }
            }
        }

        #endregion

        #region Dependency Property Changed - Event Handling

        /// <summary>
        /// Any DateRange change, including a change to null, requests a redraw; OnRender draws
        /// nothing while the range is null.
        /// </summary>
        private static void OnDateRangePropertyChanged(DependencyObject _Source,
                                                       DependencyPropertyChangedEventArgs _E)
        {
            //DateRange has changed then re-render
            ((_Source as OEEHeatMapCanvas)).InvalidateVisual();
        }

        private static void OnMachineViewModelPropertyChanged(DependencyObject _Source,
                                                              DependencyPropertyChangedEventArgs _E)
        {
            OEEHeatMapCanvas oeeHeatMapCanvas = _Source as OEEHeatMapCanvas;
            MachineViewModel oldMachineViewModel = _E.OldValue as MachineViewModel;
            MachineViewModel newMachineViewModel = _E.NewValue as MachineViewModel;

            oeeHeatMapCanvas.OnMachineViewModelChanged(oldMachineViewModel, newMachineViewModel);
        }

        /// <summary>
        ///     When the Machine view model has changed re-render and listen for changes
        /// </summary>
        /// <param name="_OldMachineViewModel">The old Machine View Model</param>
        /// <param name="_NewMachineViewModel">The new Machine View Model</param>
        private void OnMachineViewModelChanged(MachineViewModel _OldMachineViewModel,
                                               MachineViewModel _NewMachineViewModel)
        {
            // Unsubscribing from the old view model first stops its later changes from redrawing
            // this canvas. OEEIndicators is used directly, so both view models must have a
            // non-null collection.
            if (_OldMachineViewModel != null)
            {
                _OldMachineViewModel.PropertyChanged -= MachineViewModelOnPropertyChanged;
                _OldMachineViewModel.OEEIndicators.CollectionChanged -= OeeIndicatorsOnCollectionChanged;
            }

            if (_NewMachineViewModel != null)
            {
                _NewMachineViewModel.PropertyChanged += MachineViewModelOnPropertyChanged;
                _NewMachineViewModel.OEEIndicators.CollectionChanged += OeeIndicatorsOnCollectionChanged;
            }

            // The redraw is requested unconditionally, including when the new view model is null.
            InvalidateVisual();
        }

        /// <summary>
        ///     When new OEEIndicators are available then re render
        /// </summary>
        private void OeeIndicatorsOnCollectionChanged(object _Sender, NotifyCollectionChangedEventArgs _NotifyCollectionChangedEventArgs)
        {
            InvalidateVisual();
        }

        /// <summary>
        ///     Render when new data is available
        /// </summary>
        private void MachineViewModelOnPropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
        {
            // Only an OEEValuesDataReady notification whose value is true triggers a redraw. The
            // value is read from the current MachineViewModel, not from the sender.
            if (_PropertyChangedEventArgs.PropertyName == "OEEValuesDataReady" && MachineViewModel.OEEValuesDataReady == true)
            {
                this.InvalidateVisual();
            }
        }
        #endregion


        #region Accessors

        /// <summary>
        /// Wrappers over the dependency properties; setting them runs the change callbacks above.
        /// </summary>
        public MachineViewModel MachineViewModel
        {
            get { return (MachineViewModel) GetValue(MachineViewModelProperty); }
            set { SetValue(MachineViewModelProperty, value); }
        }

        public DateRange DateRange
        {
            get { return (DateRange) GetValue(DateRangeProperty); }
            set { SetValue(DateRangeProperty, value); }
        }

        #endregion
    }
}
