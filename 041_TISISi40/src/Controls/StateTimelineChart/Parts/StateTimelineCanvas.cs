/*
 * Draws a machine's state periods as colored bars on a horizontal time axis, mapping each period's
 * start and length proportionally from DateRange onto the control's width. OnRender rebuilds a map
 * from each drawn rectangle to its period, and OnMouseMove hit-tests that map to fill a tooltip,
 * so hover results follow the most recent render. Redrawing is requested when DateRange,
 * MachineViewModel, its StatePeriods collection, its StatePeriodDataReady flag, VisibleRect or
 * saved settings change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using TISIS.i40.Configuration;
using TISIS.i40.Controls.Common;
using TISIS.i40.Controls.Grid;
using TISIS.i40.Converters;
using TISIS.i40.Utilities;
using TISIS.i40.ViewModel;

namespace TISIS.i40.Controls.StateTimelineChart.Parts
{
    using DateRange = TISIS.i40.Utilities.DateRange;

    public class StateTimelineCanvas: ScrollAwareCanvasBase
    {
        public static readonly DependencyProperty MachineViewModelProperty = DependencyProperty.Register("MachineViewModel", typeof(MachineViewModel), typeof(StateTimelineCanvas), new FrameworkPropertyMetadata(OnMachineViewModelPropertyChanged));
        public static readonly DependencyProperty DateRangeProperty = DependencyProperty.Register("DateRange", typeof(DateRange), typeof(StateTimelineCanvas), new FrameworkPropertyMetadata(OnDateRangePropertyChanged));

        /// <summary>
        /// Maps each drawn rectangle, in canvas coordinates, to the period it shows; filled by
        /// OnRender and read by OnMouseMove.
        /// </summary>
        private readonly IDictionary<Rect, MachineStatePeriodViewModel> m_RectsAndMachineStatePeriodViewModels;
        private readonly StateTypeColorConverter m_StateTypeColorConverter;

        public StateTimelineCanvas()
        {
            m_RectsAndMachineStatePeriodViewModels = new Dictionary<Rect, MachineStatePeriodViewModel>();
            m_StateTypeColorConverter = new StateTypeColorConverter();
            MouseMove += OnMouseMove;
            PropertyChanged += OnPropertyChanged;

            // A weak handler lets Settings.Default raise Saved without keeping this canvas alive;
            // each save requests a redraw.
            WeakEventManager<Settings, EventArgs>.AddHandler(Settings.Default, "Saved", SettingsSaved);
        }

        protected override void OnRender(DrawingContext _DrawingContext)
        {
            // Without a view model or a range there is nothing to scale against, so the canvas
            // stays blank and the previous hover map is kept.
            if (MachineViewModel == null || DateRange == null)
                return;

            this.TranslatePoint(new Point(0D, 0D), ScrollOwner);
            var m = PresentationSource.FromVisual(this).CompositionTarget.TransformToDevice;

            // TransformToDevice scales device-independent units to physical pixels, so its inverse
            // is one device pixel: at 150% scaling M11 is 1.5 and pixelSize about 0.667, keeping
            // the outline one physical pixel wide.
            var pixelSize = 1.0 / m.M11;

            // Rebuilt on every render so hover lookups match the current width and range.
            m_RectsAndMachineStatePeriodViewModels.Clear();

            double width = ActualWidth;
            double height = ActualHeight;

            var x = 0.0;
            var width_remainder = 0.0;

            // Zeitbereich (x-Achse)
            TimeSpan timespan = this.DateRange.EndDate - this.DateRange.StartDate;

            foreach (MachineStatePeriodViewModel machineStatePeriodViewModel in MachineViewModel.StatePeriods)
            {
                // Position and width are fractions of the whole range scaled to the width: with an
                // 8 hour range on 800 units, a period starting 2 hours in and lasting 30 minutes
                // gets x = 0.25 × 800 = 200 and width 0.0625 × 800 = 50.
                TimeSpan statePeriod = machineStatePeriodViewModel.PeriodEnd - machineStatePeriodViewModel.PeriodStart;
                // The offset between the Timeline's StartDate and the current StatePeriod' StartDate.
                TimeSpan offset = machineStatePeriodViewModel.PeriodStart - DateRange.StartDate;

                // x-Position des Rechtecks.
                x = (offset.Ticks / (timespan.Ticks * 1D)) * width;

                // Die Breite des Rechtecks
                double rectWidth = (statePeriod.Ticks / (timespan.Ticks * 1D)) * width;
                double rectHeight = height;


                // Falls ein Statusabschnitt kleiner als 1 Pixel ist, wird seine Breite aufsummiert und unter diesen
                // Umständen "unsichtbar" gerendert. Dies wird solange gemacht bis ein Statusabschnitt größer als ein
                // Pixel ist. Dann wird das "unsichtbar" gerenderte nachgeholt und sichtbar gerendert.
                // Dies allerdings nur, falls ein Statusabschnitt dann auch größer als 1 Pixel ist.

                if (rectWidth < 1)
                {
                    // Example: consecutive periods of 0.4 and 0.7 units give a remainder of 0.4,
                    // skipped, then 1.1, drawn as one 1.1 unit bar at the second period's x; the
                    // remainder then restarts at zero, while periods of at least 1 unit leave a
                    // pending remainder untouched.
                    width_remainder += rectWidth;

                    if (width_remainder < 1)
                        continue;

                    rectWidth = width_remainder;
                    width_remainder = 0.0;
                }

                Rect rect = new Rect(x, 0, rectWidth, rectHeight);

                // The brush derived from the machine state serves as both fill and outline, so
                // each bar is one solid color.
                var stroke = (Brush) m_StateTypeColorConverter.Convert(machineStatePeriodViewModel.MachineState, typeof(string), null, null);

                var pen = new Pen(stroke, 1.0 * pixelSize);

                // Freezing makes brush and pen immutable, which lets WPF render them without
                // change tracking.
                stroke.Freeze();
                pen.Freeze();
                
                // Guidelines on each edge, shifted by half the pen width, make WPF snap the
                // rectangle to device pixels so thin edges stay sharp instead of blurring across
                // two pixels.
                GuidelineSet gs = new GuidelineSet();
                gs.GuidelinesX.Add(rect.Left + (pen.Thickness / 2));
                gs.GuidelinesX.Add(rect.Right + (pen.Thickness / 2));
                gs.GuidelinesY.Add(rect.Top + (pen.Thickness / 2));
                gs.GuidelinesY.Add(rect.Bottom + (pen.Thickness / 2));

                _DrawingContext.PushGuidelineSet(gs);

                _DrawingContext.DrawRectangle(stroke, pen, rect, VisibleRect);

                _DrawingContext.Pop();

                // A bar built from an accumulated remainder maps to the period that completed it;
                // the periods only added to the remainder get no entry of their own.
                m_RectsAndMachineStatePeriodViewModels.Add(rect, machineStatePeriodViewModel);
            }
        }

        private void SettingsSaved(object _Sender, EventArgs _EventArgs)
        {
            InvalidateVisual();
        }

        private void OnPropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
        {
            if (_PropertyChangedEventArgs.PropertyName == "VisibleRect")
                InvalidateVisual();
        }

        private void OnMouseMove(object _Sender, MouseEventArgs _MouseEventArgs)
        {
            Point mousePosition = _MouseEventArgs.GetPosition(this);

            // With no hit, FirstOrDefault yields default(Rect) of zero size, which is never a key
            // because every drawn rectangle is at least 1 unit wide, so the check below returns;
            // with overlapping rectangles the first one found wins.
            Rect key = m_RectsAndMachineStatePeriodViewModels.Keys.FirstOrDefault(r => r.Contains(mousePosition));

            if (m_RectsAndMachineStatePeriodViewModels.ContainsKey(key) == false)
                return;

            MachineStatePeriodViewModel periodViewModel = m_RectsAndMachineStatePeriodViewModels[key];

            if (periodViewModel != null)
            {
                StateToolTip toolTipContent = new StateToolTip
                {
                    Info = periodViewModel.Info,
                    HeaderInformation = string.Format("{0:t} - {1:t}", periodViewModel.PeriodStart, periodViewModel.PeriodEnd),
                    State = periodViewModel.MachineState,
                    WorkOrderId = periodViewModel.WorkOrderId
                };

                // One ToolTip is created on first use and reused; Relative placement measures the
                // offsets below from the canvas's top-left corner, so the tip sits 10 units right
                // of and below the cursor.
                if (ToolTip == null)
                {
                    ToolTip = new ToolTip()
                    {
                        Placement = System.Windows.Controls.Primitives.PlacementMode.Relative
                    };
                }

                if (ToolTip is ToolTip tt)
                {
                    tt.Content = toolTipContent;
                    tt.HorizontalOffset = mousePosition.X + 10;
                    tt.VerticalOffset = mousePosition.Y + 10;
                }



            }
        }


        #region Static Methods
        public MachineViewModel MachineViewModel
        {
            get { return (MachineViewModel)GetValue(MachineViewModelProperty); }
            set { SetValue(MachineViewModelProperty, value); }
        }

        public DateRange DateRange
        {
            get { return (DateRange)GetValue(DateRangeProperty); }
            set { SetValue(DateRangeProperty, value); }
        }

        private static void OnDateRangePropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
            (_Source as StateTimelineCanvas)?.InvalidateVisual();
        }

        private static void OnMachineViewModelPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
            StateTimelineCanvas stateTimelineCanvas = _Source as StateTimelineCanvas;
            MachineViewModel oldValue = _E.OldValue as MachineViewModel;
            MachineViewModel newValue = _E.NewValue as MachineViewModel;

            stateTimelineCanvas.OnMachineViewModelChanged(oldValue, newValue);
        }

        private void OnMachineViewModelChanged(MachineViewModel _OldMachineViewModel, MachineViewModel _NewMachineViewModel)
        {
            // Handlers move from the old view model to the new one, so only the bound machine
            // triggers redraws and reassignments do not stack subscriptions.
            if (_OldMachineViewModel != null)
            {
                _OldMachineViewModel.PropertyChanged -= MachineViewModelOnPropertyChanged;
                _OldMachineViewModel.StatePeriods.CollectionChanged -= StatePeriodsOnCollectionChanged;
            }

            if (_NewMachineViewModel != null)
            {
                _NewMachineViewModel.PropertyChanged += MachineViewModelOnPropertyChanged;
                _NewMachineViewModel.StatePeriods.CollectionChanged += StatePeriodsOnCollectionChanged;
            }

            InvalidateVisual();
        }

        private void StatePeriodsOnCollectionChanged(object _Sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs _NotifyCollectionChangedEventArgs)
        {
            InvalidateVisual();
        }

        private void MachineViewModelOnPropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
        {
            // Redraws only when the flag changes to true; a change to false does not redraw.
            if (_PropertyChangedEventArgs.PropertyName == "StatePeriodDataReady" && MachineViewModel.StatePeriodDataReady)
                InvalidateVisual();
        }
        #endregion

        
    }
}
