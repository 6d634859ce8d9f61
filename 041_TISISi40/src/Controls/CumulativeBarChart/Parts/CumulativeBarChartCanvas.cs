/*
 * Draws one machine's state durations as a single horizontal bar of coloured segments, each sized
 * and labelled by its share of the machine's total duration, and shows a tooltip for the segment
 * under the mouse. OnRender rebuilds a map from each drawn rectangle to its duration entry, and
 * OnMouseMove searches that map to build the tooltip, so hit testing always follows the last
 * render. A redraw is requested when the MachineViewModel is replaced, when its StateDurations
 * collection changes, when its state-duration data becomes ready, when the font, size, foreground
 * or DurationSum properties change, or when settings are saved.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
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
using TISIS.i40.ViewModel;
using Settings = TISIS.i40.Configuration.Settings;

namespace TISIS.i40.Controls.CumulativeBarChart.Parts
{
    public class CumulativeBarChartCanvas : ScrollAwareCanvasBase
    {
        /// <summary>
        /// Only OnRender fills this map, and it clears it at the start. Rect keys stay distinct
        /// because every stored rect is at least 1 unit wide and starts where the previous one
        /// ended.
        /// </summary>
        private readonly IDictionary<Rect, MachineStateDurationViewModel> m_RectsAndMachineStateDurationViewModels = new Dictionary<Rect, MachineStateDurationViewModel>();

        /// <summary>
        /// One converter instance is reused to turn each MachineState into its fill brush.
        /// </summary>
        private readonly StateTypeColorConverter m_StateTypeColorConverter = new StateTypeColorConverter();

        public CumulativeBarChartCanvas()
        {
            MouseMove += OnMouseMove;
            // A weak subscription keeps the long-lived Settings.Default from holding this canvas
            // alive. A save only triggers a redraw through SettingsSaved.
            WeakEventManager<Settings, EventArgs>.AddHandler(
                Configuration.Settings.Default,
                "Saved",
                SettingsSaved);
        }

        protected override void OnRender(DrawingContext _DrawingContext)
        {
            // Clearing first means that when nothing is drawn, the mouse handler finds no segment
            // and leaves the tooltip unchanged.
            m_RectsAndMachineStateDurationViewModels.Clear();

            // A total of zero or less would make the shares infinite or meaningless, so nothing is
            // drawn.
            if (MachineViewModel == null || MachineViewModel.DurationSum <= 0)
            {
                return;
            }

            // M11 is the horizontal device scale. At 150 percent scaling it is 1.5, so pixelSize
            // is about 0.667 units and the pen is exactly one physical pixel wide.
            Matrix matrix = PresentationSource.FromVisual(this).CompositionTarget.TransformToDevice;
            double pixelSize = 1 / matrix.M11;

            double actualWidth = ActualWidth;
            double actualHeight = ActualHeight;
            // x is where the next segment starts, and xToAdd pools the widths of segments too
            // narrow to draw on their own.
            double x = 0;
            double xToAdd = 0;

            foreach (MachineStateDurationViewModel machineStateDuration in MachineViewModel.StateDurations)
            {
                // Each share is Time divided by DurationSum. For example, Time 30 out of a sum of
                // 120 gives 25 percent and, at ActualWidth 400, a width of 100.
                double percentage = 100 * (machineStateDuration.Time / MachineViewModel.DurationSum);
                double width = (actualWidth * (machineStateDuration.Time / MachineViewModel.DurationSum));

                // Segments under 1 unit wide are pooled. With widths 0.5 and then 0.7, the first
                // is skipped and the second is drawn 1.2 wide with its own colour and label. Wider
                // segments in between do not clear the pool, so widths 0.5, 50 and 0.7 give rects
                // of 50 and 1.2. A pooled remainder still under 1 after the last segment is not
                // drawn.
                if (width < 1)
                {
                    xToAdd += width;

                    if (xToAdd < 1)
                    {
                        continue;
                    }
                    else
                    {
                        width = xToAdd;
                        xToAdd = 0;
                    }
                }

                // Rects span the full height and are laid out left to right. The running x
                // advances by the drawn width, so pooled segments leave no gap.
                Rect rect = new Rect(x, 0, width, actualHeight);

                x += width;

                // The outline uses the fill brush, so segments show no separate border colour.
                // Freezing the brush and pen lets WPF skip change tracking on them.
                Brush brush = (Brush) m_StateTypeColorConverter.Convert(machineStateDuration.MachineState, typeof(string), null, null);
                Pen pen = new Pen(brush, 1 * pixelSize);
                brush.Freeze();
                pen.Freeze();

                // The label is the share rounded to a whole percent, such as 25%, in the canvas's
                // own FontFamily, FontSize and Foreground. It is drawn even when it is wider than
                // its segment.
                FormattedText ft = new FormattedText(
                    $"{percentage:N0}%",
                    System.Globalization.CultureInfo
                        .CurrentUICulture,
                    FlowDirection.LeftToRight,
                    new Typeface(FontFamily.Source),
                    FontSize,
                    Foreground);

                // Centres the label. With rect X 100, width 100 and text 24 wide, the text starts
                // at 100 + 50 - 12 = 138, and the same is done vertically.
                Point ftActualPosition = new Point(rect.X + (rect.Width / 2) - (ft.Width/2), rect.Y + (rect.Height / 2) - (ft.Height/2));

                // Guidelines at the rect edges, shifted by half the pen width, snap the outline to
                // device pixels so a one-pixel border is not blurred across two pixels.
                GuidelineSet guidelines = new GuidelineSet();
                guidelines.GuidelinesX.Add(rect.Left + pen.Thickness / 2);
                guidelines.GuidelinesX.Add(rect.Right + pen.Thickness / 2);
                guidelines.GuidelinesY.Add(rect.Top + pen.Thickness / 2);
                guidelines.GuidelinesY.Add(rect.Bottom + pen.Thickness / 2);
                _DrawingContext.PushGuidelineSet(guidelines);

                _DrawingContext.DrawRectangle(brush, pen, rect);

                // The guideline set is popped before the text is drawn, so it affects only the
                // rectangle.
                _DrawingContext.Pop();

                _DrawingContext.DrawText(ft, ftActualPosition);

                m_RectsAndMachineStateDurationViewModels.Add(rect, machineStateDuration);
            }
        }

        private void SettingsSaved(object _Sender, EventArgs _EventArgs)
        {
            InvalidateVisual();
        }

        private void OnMouseMove(object _Sender, MouseEventArgs _MouseEventArgs)
        {
            Point mousePosition = _MouseEventArgs.GetPosition(this);

            // When no rect contains the point, FirstOrDefault yields the default Rect at 0,0 with
            // zero size. That is never a key, because every stored rect is at least 1 wide, so the
            // lookup below fails and the tooltip is left as it was.
            Rect rectUnderTheMouse = m_RectsAndMachineStateDurationViewModels.Keys.FirstOrDefault(r => r.Contains(mousePosition));

            if (m_RectsAndMachineStateDurationViewModels.ContainsKey(rectUnderTheMouse))
            {
                MachineStateDurationViewModel machineStateDurationViewModelUnderTheMouse = m_RectsAndMachineStateDurationViewModels[rectUnderTheMouse];

                if (machineStateDurationViewModelUnderTheMouse != null)
                {
                    // The tooltip shows the share with one decimal, for example 25.0%, while the
                    // bar label is rounded to a whole percent.
                    double percentage = 100 * (machineStateDurationViewModelUnderTheMouse.Time / MachineViewModel.DurationSum);

                    StateToolTip tooltip = new StateToolTip
                    {
                        Info = machineStateDurationViewModelUnderTheMouse.Info,
                        HeaderInformation = $"{percentage:F1}%",
                        State = machineStateDurationViewModelUnderTheMouse.MachineState,
                    };

                    // The ToolTip is created only once, with Relative placement so the offsets
                    // below position it against this canvas. If the ToolTip property holds
                    // something other than a ToolTip, the cast gives null and no content is set.
                    if (ToolTip == null)
                    {
                        ToolTip = new ToolTip { Placement = System.Windows.Controls.Primitives.PlacementMode.Relative };
                    }

                    ToolTip toolTip = ToolTip as ToolTip;

                    if (toolTip != null)
                    {
                        toolTip.Content = tooltip;
                        // The tooltip is offset 10 units right of and below the pointer.
                        toolTip.HorizontalOffset = mousePosition.X + 10;
                        toolTip.VerticalOffset = mousePosition.Y + 10;
                    }
                }
            }
        }

        private static void OnMachineViewModelPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
            CumulativeBarChartCanvas ctrl = _Source as CumulativeBarChartCanvas;
            MachineViewModel oldMachineViewModel = _E.OldValue as MachineViewModel;
            MachineViewModel newMachineViewModel = _E.NewValue as MachineViewModel;

            ctrl.OnMachineViewModelChanged(oldMachineViewModel, newMachineViewModel);
        }

        /// <summary>
        /// Moves both subscriptions from the old model to the new one, so a replaced model no
        /// longer triggers redraws, then redraws for the new data.
        /// </summary>
        private void OnMachineViewModelChanged(MachineViewModel _OldMachineViewModel, MachineViewModel _NewMachineViewModel)
        {
            if (_OldMachineViewModel != null)
            {
                _OldMachineViewModel.PropertyChanged -= MachineViewModelOnPropertyChanged;
                _OldMachineViewModel.StateDurations.CollectionChanged -= StateDurationsOnCollectionChanged;
            }

            if (_NewMachineViewModel != null)
            {
                _NewMachineViewModel.PropertyChanged += MachineViewModelOnPropertyChanged;
                _NewMachineViewModel.StateDurations.CollectionChanged += StateDurationsOnCollectionChanged;
            }

            InvalidateVisual();
        }

        private void StateDurationsOnCollectionChanged(object _Sender, NotifyCollectionChangedEventArgs _NotifyCollectionChangedEventArgs)
        {
            InvalidateVisual();
        }

        private void MachineViewModelOnPropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
        {
            // Only a change of StateDurationDataReady to true causes a redraw. Other property
            // changes, and the flag turning false, are ignored.
            if (_PropertyChangedEventArgs.PropertyName == nameof(MachineViewModel.StateDurationDataReady))
            {

                if (MachineViewModel.StateDurationDataReady == true)
                {
                    InvalidateVisual();
                }
            }
        }

        /// <summary>
        /// These callbacks only request a new OnRender pass, because the font, size and colour are
        /// read there when the labels are built.
        /// </summary>
        private static void OnFontPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _Args)
        {
            (_Source as CumulativeBarChartCanvas)?.InvalidateVisual();
        }

        private static void OnFontSizePropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _Args)
        {
            (_Source as CumulativeBarChartCanvas)?.InvalidateVisual();
        }

        private static void OnForegroundPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _Args)
        {
            (_Source as CumulativeBarChartCanvas)?.InvalidateVisual();
        }

        /// <summary>
        /// DurationSum is only a redraw trigger. OnRender and OnMouseMove take the total from
        /// MachineViewModel.DurationSum.
        /// </summary>
        private static void OnDurationSumPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _Args)
        {
            (_Source as CumulativeBarChartCanvas)?.InvalidateVisual();
        }

        #region DependencyProperties

        /// <summary>
        /// The metadata supplies only the change callback and no default, so MachineViewModel
        /// starts as null and nothing is drawn until it is set.
        /// </summary>
        public static readonly DependencyProperty MachineViewModelProperty =
            DependencyProperty.Register("MachineViewModel",
                typeof(MachineViewModel),
                typeof(CumulativeBarChartCanvas),
                new FrameworkPropertyMetadata(
                    OnMachineViewModelPropertyChanged)
            );

        public MachineViewModel MachineViewModel
        {
            get { return (MachineViewModel)GetValue(MachineViewModelProperty); }
            set { SetValue(MachineViewModelProperty, value); }
        }

        /// <summary>
        /// The property is registered under the name FontFamily, matching the CLR property, so XAML
        /// and bindings use FontFamily while code refers to FontProperty.
        /// </summary>
        public static readonly DependencyProperty FontProperty =
            DependencyProperty.Register("FontFamily",
                typeof(FontFamily),
                typeof(CumulativeBarChartCanvas),
                new FrameworkPropertyMetadata(
                    OnFontPropertyChanged)
            );

        public FontFamily FontFamily
        {
            get { return (FontFamily)GetValue(FontProperty); }
            set { SetValue(FontProperty, value); }
        }

        /// <summary>
        /// FontSize has no registered default, so it reads 0 until it is set or bound.
        /// </summary>
        public static readonly DependencyProperty FontSizeProperty =
            DependencyProperty.Register("FontSize",
                typeof(double),
                typeof(CumulativeBarChartCanvas),
                new FrameworkPropertyMetadata(
                    OnFontSizePropertyChanged)
            );

        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        public static readonly DependencyProperty ForegroundProperty =
            DependencyProperty.Register("Foreground",
                typeof(Brush),
                typeof(CumulativeBarChartCanvas),
                new FrameworkPropertyMetadata(
                    OnForegroundPropertyChanged)
            );

        public Brush Foreground
        {
            get { return (Brush)GetValue(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }

        public static readonly DependencyProperty DurationSumProperty =
            DependencyProperty.Register("DurationSum",
                typeof(double),
                typeof(CumulativeBarChartCanvas),
                new FrameworkPropertyMetadata(
                    OnDurationSumPropertyChanged)
            );

        public double DurationSum
        {
            get { return (double)GetValue(DurationSumProperty); }
            set { SetValue(DurationSumProperty, value); }
        }

        #endregion
    }
}
