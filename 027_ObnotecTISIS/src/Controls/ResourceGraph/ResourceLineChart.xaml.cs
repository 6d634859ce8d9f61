/*
 * Plots one named resource of a machining program against time as coloured polylines on a WPF
 * canvas, with a reticle at a given time and a hover cursor that both show an interpolated value.
 * Setting ProgramViewModel or ResourceName runs Initialize, which builds the samples through
 * ResourceValueGenerator, sets the global value limits and calls UpdateCanvas to redraw.
 * Resolution and ZoomFactor changes recompute the value limits for the visible window before
 * redrawing. ScrollOffset changes scroll at once, scale to the global limits, and start a
 * background task that recomputes the local limits once scrolling has paused. When IsMainLoop is
 * set, drawing, the reticle and the hover readout use only the StartMainLoopTime to
 * EndMainLoopTime range.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using MeldeRix.Extensions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.Common.Data;
using Obnotec.TISIS.Controls.ResourceGraph.data;
using Obnotec.TISIS.Document.ViewModel;
using TISIS.Generator.Data;

namespace Obnotec.TISIS.Controls.ResourceGraph
{
    /// <summary>
    /// Logica di interazione per ResourceLineChart.xaml
    /// </summary>
    public partial class ResourceLineChart : UserControl, INotifyPropertyChanged
    {
        #region Precision of values

        /// <summary>
        /// Decimal places for rounding the x coordinate (TIME_PRECISION) and the y coordinate
        /// (RESOURCE_VALUE_PRECISION) in UpdateCanvas; the sample-skipping loop compares rounded x
        /// values, so this precision decides which samples share a pixel.
        /// </summary>
        private static readonly int TIME_PRECISION = 2;
        private static readonly int RESOURCE_VALUE_PRECISION = 2;

        #endregion

        /// <summary>
        /// Milliseconds without a new ScrollOffset change before the scroll task recomputes the
        /// local limits.
        /// </summary>
        private const int SCROLL_UPDATE_TIMEOUT = 300;

        /// <summary>
        /// Running scroll task, or null when none is running; the ScrollOffset callback starts one
        /// only while this is null, and the task sets it back to null when it ends.
        /// </summary>
        private Task scrollUpdater;
        /// <summary>
        /// Stamped on every ScrollOffset change and polled by the scroll task, so each new scroll
        /// extends the wait.
        /// </summary>
        private DateTime lastScrollUpdate;
        /// <summary>
        /// Result of ResourceValueGenerator.GroupSpindleFunction, rebuilt in each Initialize and
        /// passed to GenerateSpindleResource.
        /// </summary>
        private List<Tuple<double, SpindleFunction>> spindleFunctions;
        /// <summary>
        /// Samples of the drawn resource. Initialize replaces the instance with the generator's
        /// collection. UpdateCanvas sorts it by time while drawing, but GetResourceValue searches
        /// it in stored order.
        /// </summary>
        private ObservableCollection<ResourceValue> m_ResourceValues;
        /// <summary>
        /// Red 2-pixel bar marking ReticleTime; UpdateCanvas clears the canvas, so
        /// UpdateReticlePosition adds it back when it is missing.
        /// </summary>
        private Rectangle reticle;
        private TextBlock reticleTimeText;
        /// <summary>
        /// All three brushes start as the same Brushes.Black instance. The first two are replaced
        /// when the colour properties change; nothing here reassigns rapidMovementBrush.
        /// </summary>
        private SolidColorBrush energyOptimizationColorBrush;
        private SolidColorBrush workingFeedColorBrush;
        private SolidColorBrush rapidMovementBrush;
        /// <summary>
        /// Vertical line and value label that follow the mouse; added on mouse move and removed on
        /// mouse leave or by a redraw.
        /// </summary>
        private Line cursorLine;
        private TextBlock cursorText;

        public ResourceLineChart()
        {
            reticle = new Rectangle
            {
                Width = 2,
                Height = 1000,
                Fill = Brushes.Red,
                Stroke = Brushes.White
            };
            reticleTimeText = new TextBlock
            {
                FontSize = 10,
                Background = Brushes.Transparent,
                Foreground = Brushes.Black
            };
            energyOptimizationColorBrush = Brushes.Black;
            workingFeedColorBrush = Brushes.Black;
            rapidMovementBrush = Brushes.Black;
            cursorLine = new Line
            {
                StrokeThickness = 1,
                Stroke = Brushes.Black
            };
            cursorText = new TextBlock
            {
                Background = Brushes.White,
                Margin = new Thickness(2, 0, 2, 0)
            };
            // Created before InitializeComponent, which can set properties whose callbacks read
            // these collections.
            m_ResourceValues = new ObservableCollection<ResourceValue>();
            spindleFunctions = new List<Tuple<double, SpindleFunction>>();
            InitializeComponent();
        }

        #region Dependency properties

        /// <summary>
        /// Every property below is AffectsRender and has a callback that updates the drawing.
        /// ZoomFactor shares Resolution's callback, and the three main-loop properties share one
        /// callback.
        /// </summary>
        public static readonly DependencyProperty ProgramViewModelProperty = DependencyProperty.Register(nameof(ProgramViewModel), typeof(ProgramViewModel), typeof(ResourceLineChart), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, ProgramViewModelPropertyChangedCallback));
        public static readonly DependencyProperty ResourceNameProperty = DependencyProperty.Register(nameof(ResourceName), typeof(string), typeof(ResourceLineChart), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, ResourceNamePropertyChangedCallback));
        public static readonly DependencyProperty ResolutionProperty = DependencyProperty.Register(nameof(Resolution), typeof(double), typeof(ResourceLineChart), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, ResolutionPropertyOnChangedCallback));
        public static readonly DependencyProperty ZoomFactorProperty = DependencyProperty.Register(nameof(ZoomFactor), typeof(double), typeof(ResourceLineChart), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, ResolutionPropertyOnChangedCallback));
        public static readonly DependencyProperty ReticleTimeProperty = DependencyProperty.Register(nameof(ReticleTime), typeof(double), typeof(ResourceLineChart), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, ReticleTimePropertyChangedCallback));
        /// <summary>
        /// The main-loop callback redraws only if the loop is off or Start &lt; End. For example,
        /// with End still 0, setting Start to 10 redraws nothing until End is set above 10.
        /// </summary>
        public static readonly DependencyProperty IsMainLoopProperty = DependencyProperty.Register(nameof(IsMainLoop), typeof(bool), typeof(ResourceLineChart), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender, MainLoopPropertyChangedCallback));
        public static readonly DependencyProperty StartMainLoopTimeProperty = DependencyProperty.Register(nameof(StartMainLoopTime), typeof(double), typeof(ResourceLineChart), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, MainLoopPropertyChangedCallback));
        public static readonly DependencyProperty EndMainLoopTimeProperty = DependencyProperty.Register(nameof(EndMainLoopTime), typeof(double), typeof(ResourceLineChart), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, MainLoopPropertyChangedCallback));
        public static readonly DependencyProperty ScrollOffsetProperty = DependencyProperty.Register(nameof(ScrollOffset), typeof(double), typeof(ResourceLineChart), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, ScrollOffsetPropertyChangedCallback));
        public static readonly DependencyProperty EnergyOptimizationColorProperty = DependencyProperty.Register(nameof(EnergyOptimizationColor), typeof(Color), typeof(ResourceLineChart), new FrameworkPropertyMetadata(Colors.Transparent, FrameworkPropertyMetadataOptions.AffectsRender, EnergyOptimizationColorPropertyChangedCallback));
        public static readonly DependencyProperty WorkingFeedColorProperty = DependencyProperty.Register(nameof(WorkingFeedColor), typeof(Color), typeof(ResourceLineChart), new FrameworkPropertyMetadata(Colors.Transparent, FrameworkPropertyMetadataOptions.AffectsRender, WorkingFeedColorPropertyChangedCallback));

        /// <summary>
        /// Moves the PropertyChanged subscription from the old view model to the new one, so only
        /// the current one can trigger a rebuild. It builds at once only if GeneratorResult already
        /// exists; otherwise it waits for a ProgramResult notification.
        /// </summary>
        private static void ProgramViewModelPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _EventArgs)
        {
            if (!(_DependencyObject is ResourceLineChart lineChart))
                return;

            if (_EventArgs.OldValue is ProgramViewModel program)
            {
                program.PropertyChanged -= lineChart.ProgramViewModelOnPropertyChanged;
            }

            if (lineChart.ProgramViewModel != null)
            {
                lineChart.ProgramViewModel.PropertyChanged += lineChart.ProgramViewModelOnPropertyChanged;

                if (lineChart.ProgramViewModel.GeneratorResult != null)
                {
                    lineChart.Initialize();
                }
            }
        }

        /// <summary>
        /// Reacts only to ProgramResult changes. The rebuild is queued at Background priority on
        /// the application dispatcher, so it runs on the UI thread after pending higher-priority
        /// work. Initialize then checks GeneratorResult, not ProgramResult.
        /// </summary>
        private void ProgramViewModelOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            if (_E.PropertyName == nameof(ProgramViewModel.ProgramResult))
            {
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                {
                    Initialize();
                }));
            }
        }

        /// <summary>
        /// A new resource name rebuilds the samples and limits from the current view model.
        /// </summary>
        private static void ResourceNamePropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _EventArgs)
        {
            if (_DependencyObject is ResourceLineChart lineChart)
            {
                lineChart.Initialize();
            }
        }

        /// <summary>
        /// The local limits are recomputed first, because UpdateCanvas scales y from them.
        /// </summary>
        private static void ResolutionPropertyOnChangedCallback(DependencyObject _DependencyObject,
            DependencyPropertyChangedEventArgs _EventArgs)
        {
            if (_DependencyObject is ResourceLineChart lineChart)
            {
                lineChart.UpdateChartResourceLimitValues();
                lineChart.UpdateCanvas();
            }
        }

        private static void ReticleTimePropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _EventArgs)
        {
            if (_DependencyObject is ResourceLineChart lineChart)
            {
                lineChart.UpdateReticlePosition();
            }
        }

        private static void MainLoopPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _EventArgs)
        {
            if (_DependencyObject is ResourceLineChart lineChart)
            {
                if (!lineChart.IsMainLoop ||
                    lineChart.StartMainLoopTime < lineChart.EndMainLoopTime)
                {
                    lineChart.UpdateCanvas();
                }
            }
        }

        /// <summary>
        /// While scrolling, the chart is scaled to the global limits. One task per burst polls
        /// every 50 ms until SCROLL_UPDATE_TIMEOUT has passed since the last change, then fits the
        /// limits to the visible window. For example, changes at 0, 100 and 200 ms end the wait
        /// after about 500 to 550 ms.
        /// </summary>
        private static void ScrollOffsetPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _EventArgs)
        {
            if (_DependencyObject is ResourceLineChart lineChart)
            {
                lineChart.ChartScrollViewer.ScrollToHorizontalOffset(lineChart.ScrollOffset);
                lineChart.lastScrollUpdate = DateTime.Now;

                if (lineChart.scrollUpdater == null)
                {
                    lineChart.LocalResourceMinValue = lineChart.GlobalResourceMinValue;
                    lineChart.LocalResourceMaxValue = lineChart.GlobalResourceMaxValue;
                    lineChart.UpdateCanvas();
                    // The task runs on the thread pool; only the lastScrollUpdate field and the
                    // dispatcher call reach back to the control.
                    lineChart.scrollUpdater = new Task(() =>
                    {
                        while ((DateTime.Now - lineChart.lastScrollUpdate).TotalMilliseconds < SCROLL_UPDATE_TIMEOUT)
                        {
                            Thread.Sleep(50);
                        }

                        // Invoke blocks the worker until the limit update has run on the UI thread
                        // at Loaded priority; the update redraws only if the limits changed.
                        lineChart.Dispatcher.Invoke(DispatcherPriority.Loaded, new Action(() =>
                        {
                            lineChart.UpdateChartResourceLimitValues();
                        }));
                        // Cleared on the worker thread after the update, so the next scroll starts
                        // a new task.
                        lineChart.scrollUpdater = null;
                    });
                    lineChart.scrollUpdater.Start();
                }
            }
        }

        /// <summary>
        /// The brush is rebuilt from the new colour before redrawing, because drawing reads the
        /// brush field, not the property.
        /// </summary>
        private static void EnergyOptimizationColorPropertyChangedCallback(
            DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _EventArgs)
        {
            if (_DependencyObject is ResourceLineChart lineChart)
            {
                lineChart.energyOptimizationColorBrush =
                    new SolidColorBrush(lineChart.EnergyOptimizationColor);
                lineChart.UpdateCanvas();
            }
        }

        private static void WorkingFeedColorPropertyChangedCallback(
            DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _EventArgs)
        {
            if (_DependencyObject is ResourceLineChart lineChart)
            {
                lineChart.workingFeedColorBrush =
                    new SolidColorBrush(lineChart.WorkingFeedColor);
                lineChart.UpdateCanvas();
            }
        }

        /// <summary>
        /// Current program in which the viewmodel is bind
        /// </summary>
        public ProgramViewModel ProgramViewModel
        {
            get => (ProgramViewModel)GetValue(ProgramViewModelProperty);
            set => SetValue(ProgramViewModelProperty, value);
        }

        /// <summary>
        /// Resource that need to be represented
        /// </summary>
        public string ResourceName
        {
            get => (string)GetValue(ResourceNameProperty);
            set => SetValue(ResourceNameProperty, value);
        }

        /// <summary>
        /// Time value that a pixel represent
        /// </summary>
        public double Resolution
        {
            get => (double)GetValue(ResolutionProperty);
            set => SetValue(ResolutionProperty, value);
        }

        /// <summary>
        /// Zoom factor that define the resolution
        /// </summary>
        public double ZoomFactor
        {
            get => (double)GetValue(ZoomFactorProperty);
            set => SetValue(ZoomFactorProperty, value);
        }

        /// <summary>
        /// Time at which the reticle shall be represented
        /// </summary>
        public double ReticleTime
        {
            get => (double)GetValue(ReticleTimeProperty);
            set => SetValue(ReticleTimeProperty, value);
        }

        /// <summary>
        /// Define if the bound program is in the main loop
        /// </summary>
        public bool IsMainLoop
        {
            get => (bool)GetValue(IsMainLoopProperty);
            set => SetValue(IsMainLoopProperty, value);
        }

        /// <summary>
        /// Beginning of the loop
        /// </summary>
        public double StartMainLoopTime
        {
            get => (double)GetValue(StartMainLoopTimeProperty);
            set => SetValue(StartMainLoopTimeProperty, value);
        }

        /// <summary>
        /// End of the loop
        /// </summary>
        public double EndMainLoopTime
        {
            get => (double)GetValue(EndMainLoopTimeProperty);
            set => SetValue(EndMainLoopTimeProperty, value);
        }

        /// <summary>
        /// Offset of the viewport of the graph
        /// </summary>
        public double ScrollOffset
        {
            get => (double)GetValue(ScrollOffsetProperty);
            set => SetValue(ScrollOffsetProperty, value);
        }

        /// <summary>
        /// Energy optimization color
        /// </summary>
        public Color EnergyOptimizationColor
        {
            get => (Color)GetValue(EnergyOptimizationColorProperty);
            set => SetValue(EnergyOptimizationColorProperty, value);
        }

        /// <summary>
        /// Working feed color
        /// </summary>
        public Color WorkingFeedColor
        {
            get => (Color)GetValue(WorkingFeedColorProperty);
            set => SetValue(WorkingFeedColorProperty, value);
        }

        /// <summary>
        /// <see cref="GlobalResourceMinValue"/>
        /// </summary>
        private int globalResourceMinValue;

        /// <summary>
        /// Minimum resource value of the whole program
        /// </summary>
        public int GlobalResourceMinValue
        {
            get => globalResourceMinValue;
            set
            {
                globalResourceMinValue = value;
                LocalResourceMinValue = globalResourceMinValue;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// <see cref="LocalResourceMinValue"/>
        /// </summary>
        private int localResourceMinValue;

        /// <summary>
        /// Minimum resource value on the displayed scope
        /// </summary>
        public int LocalResourceMinValue
        {
            get => localResourceMinValue;
            set
            {
                localResourceMinValue = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// <see cref="GlobalResourceMaxValue"/>
        /// </summary>
        private int globalResourceMaxValue;

        /// <summary>
        /// Maximum resource value of the whole program
        /// </summary>
        public int GlobalResourceMaxValue
        {
            get => globalResourceMaxValue;
            set
            {
                globalResourceMaxValue = value;
                LocalResourceMaxValue = globalResourceMaxValue;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// <see cref="LocalResourceMaxValue"/>
        /// </summary>
        private int localResourceMaxValue;

        /// <summary>
        /// Maximum resource value on the displayed scope
        /// </summary>
        public int LocalResourceMaxValue
        {
            get => localResourceMaxValue;
            set
            {
                localResourceMaxValue = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Core methods

        /// <summary>
        /// Update the minimum and maximum of the chart on the displayed scope
        /// </summary>
        private void UpdateChartResourceLimitValues()
        {
            // The current local limits are kept if no sample falls inside the visible window.
            int minResourceValue = LocalResourceMinValue, maxResourceValue = LocalResourceMaxValue;

            ProgramResult programResult = ProgramViewModel?.ProgramResult;
            if (programResult != null)
            {
                // Both are divisors below, so nothing is computed while either is zero.
                if (Resolution != 0 &&
                    ZoomFactor != 0)
                {
                    double minTime = 0, maxTime = programResult.TotalTime;
                    if (IsMainLoop)
                    {
                        minTime = StartMainLoopTime;
                        maxTime = EndMainLoopTime;
                    }

                    // Resolution * ZoomFactor is pixels per time unit, so this turns the pixel
                    // offset into a time. For example, offset 200, Resolution 10, ZoomFactor 2,
                    // minTime 0 gives lowerBound 10; a 400-pixel width gives upperBound 30.
                    double lowerBound = ScrollOffset / Resolution / ZoomFactor + minTime;
                    // The offset is shifted by minTime, matching the drawing code in main-loop
                    // mode.
                    double upperBound = (ScrollOffset + RenderSize.Width) / Resolution / ZoomFactor + minTime;
                    // Shifts the window back inside [minTime, maxTime] while keeping its time
                    // width. For example, with maxTime 25 and the 10 to 30 window above, it
                    // becomes 5 to 25.
                    if (lowerBound < minTime)
                    {
                        lowerBound = minTime;
                        upperBound = minTime + RenderSize.Width / Resolution / ZoomFactor;
                    }
                    else if (upperBound > maxTime)
                    {
                        lowerBound = maxTime - RenderSize.Width / Resolution / ZoomFactor;
                        upperBound = maxTime;
                    }
                    // Bounds are inclusive, so samples exactly on the window edges count.
                    List<ResourceValue> filtered = m_ResourceValues.Where((_V) =>
                        _V.Time >= lowerBound &&
                        _V.Time <= upperBound).ToList();

                    if (!filtered.IsEmpty())
                    {
                        // The minimum is cast to int, and the maximum is rounded up and kept at
                        // least one above it, so the value range is never zero when UpdateCanvas
                        // divides by it. For example, values 2.4 to 2.6 give 2 and 3, and constant
                        // values of 5 give 5 and 6.
                        minResourceValue = (int)filtered.Min((_V) => _V.Value);
                        maxResourceValue = Math.Max((int)Math.Ceiling(filtered.Max((_V) => _V.Value)),
                            minResourceValue + 1);
                    }

                    // Redraw only on a real change; the setters raise PropertyChanged for
                    // bindings.
                    if (minResourceValue != LocalResourceMinValue ||
                        maxResourceValue != LocalResourceMaxValue)
                    {
                        LocalResourceMinValue = minResourceValue;
                        LocalResourceMaxValue = maxResourceValue;
                        UpdateCanvas();
                    }
                }
            }
        }

        /// <summary>
        /// Build the resource values based on the <see cref="ResourceName"/> and compute the global limits
        /// </summary>
        private void Initialize()
        {
            // Without a GeneratorResult nothing is rebuilt and the previous samples and drawing
            // remain.
            GeneratorResult generatorResult = ProgramViewModel?.GeneratorResult;
            if (generatorResult != null)
            {
                spindleFunctions = ResourceValueGenerator.GroupSpindleFunction(ProgramViewModel);
                // Clear empties the current instance; the generator calls below replace it with a
                // new collection.
                m_ResourceValues.Clear();
                // Resets the limits to 0..1 before any samples exist; each setter also copies its
                // value into the local limit.
                GlobalResourceMaxValue = 1;
                GlobalResourceMinValue = 0;

                KeyValuePair<Axis, List<AxisPosition>> axis = generatorResult.AllAxesPositions
                    .FirstOrDefault(_Pair => _Pair.Key.CNCName == ResourceName);

                // FirstOrDefault on a dictionary yields a pair with a null Key when no axis
                // matches. An axis of another type leaves the cleared, empty collection, which
                // then falls through to the symbol-table lookup below.
                if (axis.Key != null)
                {
                    if (axis.Key.AxisType == EnumAxisType.Linear ||
                        axis.Key.AxisType == EnumAxisType.Synchronized)
                    {
                        m_ResourceValues = ResourceValueGenerator.GenerateAxisResource(axis);
                    }
                    else if (axis.Key.AxisType == EnumAxisType.Rotary)
                    {
                        m_ResourceValues = ResourceValueGenerator.GenerateRotaryAxisResource(axis);
                    }
                }
                else
                {
                    KeyValuePair<Spindle, List<SpindlePosition>> spindle = generatorResult.AllSpindlesPositions
                        .FirstOrDefault(_Pair => _Pair.Key.CNCName == ResourceName);

                    if (spindle.Key != null)
                    {
                        m_ResourceValues = ResourceValueGenerator.GenerateSpindleResource(spindle, spindleFunctions,
                            generatorResult.AllSpindlesPositions);
                    }
                }

                // Fallback for names that match neither an axis nor a spindle, or whose generator
                // produced no samples.
                if (m_ResourceValues.IsEmpty())
                {
                    m_ResourceValues = ResourceValueGenerator.GenerateResource(ProgramViewModel.SymbolTable, ResourceName);
                }

                // Same limit rule as for the visible window, applied to all samples; with no
                // samples the limits stay 0..1.
                if (!m_ResourceValues.IsEmpty())
                {
                    GlobalResourceMinValue = (int)m_ResourceValues.Min(_V => _V.Value);
                    GlobalResourceMaxValue = Math.Max((int)Math.Ceiling(m_ResourceValues.Max(_V => _V.Value)),
                        GlobalResourceMinValue + 1);
                }

                UpdateCanvas();
            }
        }

        /// <summary>
        /// <see cref="ChartWidth"/>
        /// </summary>
        private double chartWidth;

        /// <summary>
        /// Width of the chart
        /// </summary>
        public double ChartWidth
        {
            get => chartWidth;
            set
            {
                chartWidth = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Redraw the chart based on <see cref="Resolution"/> / <see cref="ZoomFactor"/>
        /// </summary>
        private void UpdateCanvas()
        {
            // Clearing removes every child, including the reticle and the cursor elements; only
            // the reticle is added back at the end.
            ChartCanvas.Children.Clear();

            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            // Drawing needs samples, a ProgramResult, a non-NaN TotalTime * Resolution, a finite
            // ReticleTime * Resolution, and a non-empty loop range in main-loop mode. Otherwise
            // ChartWidth becomes 0 and the canvas stays empty.
            bool canDraw = false;
            if (m_ResourceValues.Count != 0)
            {
                ProgramResult programResult = ProgramViewModel?.ProgramResult;
                canDraw = programResult != null &&
                          !double.IsNaN(programResult.TotalTime * Resolution) &&
                          !double.IsInfinity(ReticleTime * Resolution) &&
                          (!IsMainLoop || StartMainLoopTime < EndMainLoopTime);
            }

            if (!canDraw)
            {
                ChartWidth = 0;
                return;
            }

            ObservableCollection<ResourceValue> resourceValuesFiltered = m_ResourceValues;
            double minValue = LocalResourceMinValue;
            double maxValue = LocalResourceMaxValue;
            double duration = ProgramViewModel.ProgramResult.TotalTime;
            double minTime = 0, maxTime = duration;
            // Set for the whole program, then overwritten below with the loop length in main-loop
            // mode; each set raises PropertyChanged. For example, TotalTime 120 with Resolution 5
            // and ZoomFactor 2 gives 1200 px, and a loop from 20 to 50 gives 300 px.
            ChartWidth = ProgramViewModel.ProgramResult.TotalTime * Resolution * ZoomFactor;

            if (IsMainLoop)
            {
                duration = EndMainLoopTime - StartMainLoopTime;
                minTime = StartMainLoopTime;
                maxTime = EndMainLoopTime;
                // Only samples inside the loop, with inclusive bounds, are drawn in main-loop
                // mode.
                resourceValuesFiltered = new ObservableCollection<ResourceValue>(m_ResourceValues.Where(_V =>
                    _V.Time >= StartMainLoopTime &&
                    _V.Time <= EndMainLoopTime).ToList());
            }

            ChartWidth = duration * Resolution * ZoomFactor;

            double canvasHeight = ChartCanvas.RenderSize.Height;
            // Pixels per value unit; the divisor is positive because the limit rules keep max at
            // least min + 1.
            double valueScale = canvasHeight / (maxValue - minValue);

            // Time to x, relative to minTime; for example, minTime 20, time 35, Resolution 5,
            // ZoomFactor 2 gives x = 150.
            double TimeToX(double _Time) =>
                Math.Round((_Time - minTime) * Resolution * ZoomFactor, TIME_PRECISION);

            // Canvas y grows downward, so minValue maps to the bottom and maxValue to 0; for
            // example, height 100, limits 0..4 and value 1 give y = 75.
            double ValueToY(double _Value) =>
                Math.Round(canvasHeight - (_Value - minValue) * valueScale, RESOURCE_VALUE_PRECISION);

            // One-pixel polyline; dashed lines use a dash pattern of 2 and mark rapid or
            // instant-jump segments.
            Polyline CreateLine(Brush _Stroke, bool _Dashed)
            {
                Polyline newLine = new Polyline();
                newLine.StrokeLineJoin = PenLineJoin.Round;
                newLine.Stroke = _Stroke;
                newLine.StrokeThickness = 1;
                if (_Dashed)
                {
                    newLine.StrokeDashArray = new DoubleCollection { 2 };
                }
                return newLine;
            }

            // A Transparent fill, unlike a null one, is hit-testable, so mouse moves over empty
            // parts of the chart still reach the canvas handlers.
            Rectangle background = new Rectangle();
            background.Fill = Brushes.Transparent;
            background.Width = ChartWidth;
            background.Height = ChartCanvas.RenderSize.Height;
            Canvas.SetLeft(background, 0);
            Canvas.SetTop(background, 0);
            ChartCanvas.Children.Add(background);

            // First sample in stored order; the drawing loop below uses time order.
            ResourceValue startResource = resourceValuesFiltered.FirstOrDefault();
            if (startResource == null)
                return;

            // If the first sample starts after the left edge, a flat black line carries its value
            // back to x = 0.
            if (startResource.Time - minTime > 0)
            {
                Polyline startLine = CreateLine(Brushes.Black, false);
                startLine.Points.Add(new Point(0, ValueToY(startResource.Value)));
                startLine.Points.Add(new Point(TimeToX(startResource.Time), ValueToY(startResource.Value)));
                ChartCanvas.Children.Add(startLine);
            }

            Polyline line = CreateLine(GetBrushFromMovement(startResource.Movement), false);

            ResourceValue prevValue = null;
            // -1 cannot equal the first rounded x, so the first sample is never skipped.
            double lastPoint = -1;
            // Samples whose rounded x equals the previous x are skipped, unless they share the
            // previous sample's time (an instant jump). Because of this, several
            // samples within the same pixel collapse to the first one, and prevValue may not be
            // the sample that immediately precedes in time.
            foreach (ResourceValue itemResourceValue in resourceValuesFiltered.OrderBy(_V => _V.Time))
            {
                double point = TimeToX(itemResourceValue.Time);
                if (lastPoint == point && itemResourceValue.Time != prevValue?.Time)
                    continue;

                lastPoint = point;

                // Equal times mean a vertical jump. If the rapid flag changes, the current line is
                // committed and a new one starts at the previous value's y at this x: dashed in
                // the rapid brush if the new sample is not rapid, otherwise solid in its movement
                // brush. The sample's own point is appended at the end of the iteration.
                if (prevValue != null && itemResourceValue.Time == prevValue.Time)
                {
                    if (itemResourceValue.IsRapidMovement != prevValue.IsRapidMovement)
                    {
                        ChartCanvas.Children.Add(line);
                        if (!itemResourceValue.IsRapidMovement)
                        {
                            line = CreateLine(rapidMovementBrush, true);
                        }
                        else
                        {
                            line = CreateLine(GetBrushFromMovement(itemResourceValue.Movement), false);
                        }
                        line.Points.Add(new Point(TimeToX(itemResourceValue.Time), ValueToY(prevValue.Value)));
                    }
                    else if (itemResourceValue.Movement == prevValue.Movement)
                    {
                        ChartCanvas.Children.Add(line);
                        line = CreateLine(rapidMovementBrush, true);
                        line.Points.Add(new Point(TimeToX(prevValue.Time), ValueToY(prevValue.Value)));
                        line.Points.Add(new Point(TimeToX(itemResourceValue.Time), ValueToY(itemResourceValue.Value)));
                        ChartCanvas.Children.Add(line);
                        line = CreateLine(GetBrushFromMovement(itemResourceValue.Movement), false);
                    }
                }

                // A new line starts only if the two movements map to different brush instances;
                // while all three brushes are the shared default black, movement changes keep
                // extending one line.
                if (itemResourceValue.Movement != prevValue?.Movement)
                {
                    if (!GetBrushFromMovement(itemResourceValue.Movement).Equals(GetBrushFromMovement(prevValue?.Movement)))
                    {
                        // On the first sample the initial line is just recreated. Later lines
                        // begin at the previous point, so the coloured segments connect.
                        if (prevValue != null)
                        {
                            ChartCanvas.Children.Add(line);
                        }

                        line = CreateLine(GetBrushFromMovement(itemResourceValue.Movement), false);
                        if (prevValue != null)
                        {
                            line.Points.Add(new Point(TimeToX(prevValue.Time), ValueToY(prevValue.Value)));
                        }
                    }
                }

                // Every sample not skipped adds its point to whatever line is current.
                line.Points.Add(new Point(TimeToX(itemResourceValue.Time), ValueToY(itemResourceValue.Value)));
                prevValue = itemResourceValue;
            }

            ChartCanvas.Children.Add(line);

            // Last sample in stored order. A flat black line carries its value to the right edge
            // at ChartWidth; in main-loop mode the filter makes this condition hold.
            ResourceValue lastResource = resourceValuesFiltered.Last();
            if (lastResource.Time <= maxTime)
            {
                line = CreateLine(Brushes.Black, false);
                line.Points.Add(new Point(TimeToX(lastResource.Time), ValueToY(lastResource.Value)));
                line.Points.Add(new Point(Math.Round(ChartWidth, TIME_PRECISION), ValueToY(lastResource.Value)));
                ChartCanvas.Children.Add(line);
            }
            // Puts the reticle back after the Clear above.
            UpdateReticlePosition();
        }

        /// <summary>
        /// Update the reticle position if is visible
        /// </summary>
        private void UpdateReticlePosition()
        {
            // A NaN or infinite pixel position leaves the reticle and its label as they are.
            if (double.IsNaN(ReticleTime * Resolution) ||
                double.IsInfinity(ReticleTime * Resolution))
                return;

            // Added only if missing, since a redraw removes the reticle from ChartCanvas while the
            // label stays in AxisCanvas.
            if (!ChartCanvas.Children.Contains(reticle))
            {
                ChartCanvas.Children.Add(reticle);
                Canvas.SetTop(reticle, 0);
            }

            if (!AxisCanvas.Children.Contains(reticleTimeText))
            {
                AxisCanvas.Children.Add(reticleTimeText);
            }

            double minTime = 0;

            if (IsMainLoop)
            {
                minTime = StartMainLoopTime;
            }

            Point point = new Point((ReticleTime - minTime) * Resolution * ZoomFactor, 0);
            // Moved one pixel left to centre the 2-pixel bar on the time, without going past the
            // left edge.
            Canvas.SetLeft(reticle, Math.Max(point.X - 1, 0));

            // The label shows the interpolated resource value at the reticle's x, not the time
            // itself.
            reticleTimeText.Text = "";
            double? value = GetResourceValue(point);
            if (value.HasValue)
            {
                reticleTimeText.Text = string.Format("(t={0})", value.Value);
            }
            // Measuring gives DesiredSize now, before layout, so the label can be positioned in
            // this call.
            reticleTimeText.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

            // Centres the label on the reticle, clamped between 0 and the chart's right edge; the
            // right clamp is applied last. For example, x = 595, width 40, chartWidth 600 gives
            // max(574, 0) = 574, then min(574, 559) = 559.
            double left = Math.Max(point.X - reticleTimeText.DesiredSize.Width / 2 - 1, 0);
            Canvas.SetLeft(reticleTimeText,
                Math.Min(left, chartWidth - reticleTimeText.DesiredSize.Width - 1));
            Canvas.SetTop(reticleTimeText,
                (AxisCanvas.ActualHeight - reticleTimeText.DesiredSize.Height) / 2);
        }

        /// <summary>
        /// A null movement gets the rapid brush. Energy optimization is checked before rapid, so a
        /// rapid energy-optimization movement gets the energy colour.
        /// </summary>
        private SolidColorBrush GetBrushFromMovement(Movement movement)
        {
            if (movement == null)
                return rapidMovementBrush;
            if (movement.IsEnergyOptimizationMovement())
                return energyOptimizationColorBrush;
            if (movement.IsRapidMovement)
                return rapidMovementBrush;

            return workingFeedColorBrush;
        }

        private void ChartOnMouseMove(object _Sender, MouseEventArgs _E)
        {
            // Re-added if a redraw or mouse leave removed them.
            if (!ChartCanvas.Children.Contains(cursorText))
            {
                ChartCanvas.Children.Add(cursorText);
            }
            if (!ChartCanvas.Children.Contains(cursorLine))
            {
                ChartCanvas.Children.Add(cursorLine);
            }

            Point point = _E.GetPosition(ChartCanvas);
            Point gridPoint = _E.GetPosition(RootGrid);

            cursorLine.X1 = point.X;
            cursorLine.X2 = point.X;
            cursorLine.Y1 = 0;
            cursorLine.Y2 = 1000;

            cursorText.Text = "";
            double? value = GetResourceValue(point);

            if (value.HasValue)
            {
                cursorText.Text = string.Format("(t={0})", value.Value);
            }
            cursorText.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

            // The label sits left of the cursor unless that would pass the left edge of RootGrid,
            // measured in grid coordinates; then it moves to the right.
            if (gridPoint.X - cursorText.DesiredSize.Width - 5 <= 0)
            {
                Canvas.SetLeft(cursorText, point.X + 5);
            }
            else
            {
                Canvas.SetLeft(cursorText, point.X - cursorText.DesiredSize.Width - 5);
            }

            // Placed just above the pointer, clamped to the top of the canvas.
            Canvas.SetTop(cursorText, Math.Max(point.Y - cursorText.DesiredSize.Height, 0));
        }

        /// <summary>
        /// Interpolate the resource value at the time represented by the given point
        /// </summary>
        private double? GetResourceValue(Point _P)
        {
            double minTime = 0;

            if (IsMainLoop)
            {
                minTime = StartMainLoopTime;
            }

            // Inverse of TimeToX in UpdateCanvas: pixels to time, shifted by the loop start in
            // main-loop mode.
            double time = _P.X / Resolution / ZoomFactor + minTime;

            // Picks the last sample at or before the time and the first at or after it, in stored
            // order.
            ResourceValue previousValue = m_ResourceValues.LastOrDefault((_V) => _V.Time <= time);
            ResourceValue nextValue = m_ResourceValues.FirstOrDefault((_V) => _V.Time >= time);

            // With samples on one side only, or an exact hit, that sample's value is returned
            // unrounded; with no samples, null, and the caller shows an empty label.
            if (previousValue == null && nextValue == null)
                return null;
            else if (previousValue == null)
                return nextValue.Value;
            else if (nextValue == null)
                return previousValue.Value;
            else if (nextValue.Time == previousValue.Time)
                return previousValue.Value;

            // Straight-line interpolation rounded to two decimals. For example, samples (10, 2)
            // and (20, 6) at time 12.5 give m = 0.4 and 0.4 * 12.5 + (2 - 4) = 3.
            double m = (nextValue.Value - previousValue.Value) / (nextValue.Time - previousValue.Time);
            return Math.Round(m * time + (previousValue.Value - m * previousValue.Time), 2);
        }

        private void ChartOnMouseLeave(object _Sender, MouseEventArgs _E)
        {
            if (ChartCanvas.Children.Contains(cursorText))
            {
                ChartCanvas.Children.Remove(cursorText);
            }
            if (ChartCanvas.Children.Contains(cursorLine))
            {
                ChartCanvas.Children.Remove(cursorLine);
            }
        }

        /// <summary>
        /// Redraws on each visibility change, since the canvas size can differ once shown; skipped
        /// in the designer.
        /// </summary>
        private void OnIsVisibleChanged(object _Sender, DependencyPropertyChangedEventArgs _E)
        {
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                UpdateCanvas();
            }
        }

        #endregion

        #region INotifyPropertyChanged implementation

        /// <summary>
        /// Occurs whenever a property changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Call when a property is changed to notify the subscriber
        /// </summary>
        /// <param name="_PropertyName">Name of the property that has changed</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate first means an unsubscribe between the null check and the call
            // cannot cause a null invoke; CallerMemberName supplies the calling property's name.
            PropertyChangedEventHandler handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
