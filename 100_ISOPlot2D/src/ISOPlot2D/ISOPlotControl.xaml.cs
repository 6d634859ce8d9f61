/*
 * Draws machining trajectories projected onto two machine axes in an OxyPlot view, replays them
 * over time, and lets the user select movements by clicking or by dragging a rectangle. Changes to
 * the movement list, generator result, program position or GraphicPlane axes all go through
 * AddProgrammedTrajectory. It rebuilds the per-movement series, the grouped series and a lighter
 * on-screen copy of each group, then replaces the SimulationPlayer. Each Time change of the player
 * walks the time-ordered _pointsForSlider array to extend a trail and move a marker. Mouse
 * handlers use the same lookup dictionaries to turn screen hits into movements, times and
 * highlight series.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using ISOPlot2D.Annotations;
using ISOPlot2D.Events;
using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Series;
using OxyPlot.Wpf;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using TISIS.Generator.Data;

namespace ISOPlot2D
{
    public partial class ISOPlotControl : UserControl, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Callback type for StopRequired; it takes no arguments and returns nothing.
        /// </summary>
        public delegate void StopRequiredDelegate();

        /// <summary>
        /// Invoked by AddProgrammedTrajectory after the new series are grouped and before the old
        /// SimulationPlayer is disposed.
        /// </summary>
        private StopRequiredDelegate _stopRequired;
        private double _horizontalValue;
        private double _verticalValue;
        private double _time;
        /// <summary>
        /// X axis range recorded by SimplifyDisplayedSeries; XAxeOnTransformChanged compares the
        /// live range against it to decide whether to thin the points again.
        /// </summary>
        private double _xMin;
        private double _xMax;
        /// <summary>
        /// Screen point of the last left-button press on a trajectory plot; a value means a drag
        /// selection is in progress, and SelectionRelease resets it to null.
        /// </summary>
        private ScreenPoint? _selectionRectangleStart;
        /// <summary>
        /// False makes the next successful rebuild call ResetAllAxes; otherwise the user's zoom and
        /// pan survive a rebuild. Plane, axis and program-position changes set it to false.
        /// </summary>
        private bool _axesInitialized;
        private PolygonAnnotation _selectionRectangle;
        /// <summary>
        /// Set after a successful rebuild so PlotViewOnLoaded does not rebuild a second time.
        /// </summary>
        private bool _isLoaded;
        private PlotModel _plotModel;
        private PlotController _plotController;
        private SimulationPlayer _simulationPlayer;
        /// <summary>
        /// Full-resolution series for each movement, built by PlotModelHelper; used for rectangle
        /// hit tests and as the source for highlight grouping.
        /// </summary>
        private Dictionary<Movement, LineSeries> _dictMovementsSeries;
        /// <summary>
        /// Grouped full-resolution series keyed by lists of movements; SimplifyDisplayedSeries
        /// thins their points into _dictMovementSeries.
        /// </summary>
        private Dictionary<List<Movement>, LineSeries> _dictProgrammedSeries;
        /// <summary>
        /// Series actually shown for each group, with the same keys as _dictProgrammedSeries and
        /// the style of its group but only the points kept by thinning.
        /// </summary>
        private Dictionary<List<Movement>, LineSeries> _dictMovementSeries;
        /// <summary>
        /// Highlight series currently added to the plot; RefreshHighlightedMovements removes them
        /// before adding new ones.
        /// </summary>
        private Dictionary<List<Movement>, LineSeries> _dictHighlightSeries;
        /// <summary>
        /// Maps every movement of a group to that group's displayed series, so playback can find
        /// which series the current time falls in.
        /// </summary>
        private Dictionary<Movement, LineSeries> _dictMovementToSeries;
        /// <summary>
        /// Handed to GroupSeries when grouping the programmed trajectory; its series are added to
        /// the plot beneath the displayed groups.
        /// </summary>
        private List<LineSeries> _lineSeriesList;
        /// <summary>
        /// Start time to movement, filled by CreateMovementSeries and searched by
        /// GetCurrentMovement.
        /// </summary>
        private Dictionary<double, Movement> _dictMovementDateToMovement;
        /// <summary>
        /// Extra movements that are selected together with a key movement during rectangle
        /// selection.
        /// </summary>
        private Dictionary<Movement, List<Movement>> _dictMovementToGcodeMovements;
        /// <summary>
        /// Built from MovementsAndTimes; the value is used as the movement's start time, with
        /// Duration added to get its end.
        /// </summary>
        private Dictionary<Movement, double> _dictDurations;
        /// <summary>
        /// Trail drawn over the series the simulation is currently in; cleared whenever playback
        /// moves into another series.
        /// </summary>
        private LineSeries _lineSeriesConcreteMovements;
        /// <summary>
        /// Single marker at the most recent simulated point.
        /// </summary>
        private ScatterSeries _simulationPointSeries;
        /// <summary>
        /// Diamond marker at the point under the tracker, shown only when that point has a known
        /// time.
        /// </summary>
        private ScatterSeries _lineSeriesProjectionPoints;
        /// <summary>
        /// Displayed series that the last played point belonged to; null before playback starts and
        /// after a stop.
        /// </summary>
        private LineSeries _lastInvolvedSeries;
        /// <summary>
        /// Series the simulation has already left, in the order it left them.
        /// </summary>
        private List<LineSeries> _pastSeries;
        /// <summary>
        /// Index in _pointsForSlider of the next point not yet drawn; playback only moves it
        /// forward, and only SetSimulationTime and SimulationStop reset it to 0.
        /// </summary>
        private int _colorKnot;
        /// <summary>
        /// Time of each plotted data point; lookups need exact DataPoint equality, so only points
        /// stored in the series match.
        /// </summary>
        private Dictionary<DataPoint, double> _dictPointsSeries;
        /// <summary>
        /// Time and point pairs that playback treats as sorted by time: the player range comes from
        /// the first and last keys, and the playback loop stops at the first key later than the
        /// current time.
        /// </summary>
        private KeyValuePair<double, DataPoint>[] _pointsForSlider;
        private IList<Movement> _highlightMovements;
        private string _horizontalAxisName;
        private string _verticalAxisName;
        private EnumISOPlane _selectedPlane;

        public StopRequiredDelegate StopRequired
        {
            get
            {
                return _stopRequired;
            }

            set
            {
                _stopRequired = value;
            }
        }

        /// <summary>
        /// Settings is read here, before InitializeComponent, so these series keep the colors and
        /// sizes it holds at that moment; later Settings changes do not recolor them.
        /// </summary>
        public ISOPlotControl()
        {
            _plotController = new PlotController();
            // The hover manipulator shows the tracker without a click, which raises TrackerChanged
            // and feeds TrackerPointOnChange.
            _plotController.BindMouseEnter(new DelegatePlotCommand<OxyMouseEventArgs>((_View, _Controller, _Args) => _Controller.AddHoverManipulator(_View, new TrackerManipulator(_View), _Args)));
            // Removes the library's default single left-click action so that OnSelectAMovement is
            // the only handler for that gesture.
            _plotController.UnbindMouseDown(OxyMouseButton.Left, OxyModifierKeys.None, 1);
            _plotController.BindMouseDown(OxyMouseButton.Left, new DelegatePlotCommand<OxyMouseDownEventArgs>(OnSelectAMovement));

            _plotModel = new PlotModel { PlotType = PlotType.Cartesian };
            _plotModel.TrackerChanged += TrackerPointOnChange;
            _plotModel.MouseMove += PlotModelOnMouseMove;
            _plotModel.MouseUp += SelectionRelease;
            _plotModel.MouseLeave += SelectionRelease;
            _plotModel.Background = Settings.BackgroundColor.ToOxyColor();

            InitializeComponent();

            plotView.Loaded += PlotViewOnLoaded;
            _highlightMovements = new List<Movement>();
            _dictHighlightSeries = new Dictionary<List<Movement>, LineSeries>();
            _lineSeriesList = new List<LineSeries>();
            _lineSeriesConcreteMovements = new LineSeries();
            _lineSeriesConcreteMovements.Color = Settings.SimulationColor.ToOxyColor();
            _colorKnot = 0;
            _lineSeriesConcreteMovements.TrackerFormatString = "Movement : {Movement}";
            _simulationPointSeries = new ScatterSeries();
            _simulationPointSeries.MarkerType = MarkerType.Circle;
            _simulationPointSeries.MarkerFill = Settings.SimulationColor.ToOxyColor();
            // The marker size is twice the line thickness; for example, a thickness of 2 gives a
            // size of 4.
            _simulationPointSeries.MarkerSize = Settings.LineThickness / 0.5f;
            _simulationPointSeries.TrackerFormatString = "Movement : {Movement}";
            _lineSeriesProjectionPoints = new ScatterSeries();
            _lineSeriesProjectionPoints.MarkerType = MarkerType.Diamond;
            _lineSeriesProjectionPoints.MarkerFill = Settings.TrackerColor.ToOxyColor();
            _lineSeriesProjectionPoints.TrackerFormatString = "Movement : {Movement}";
            // Dotted lines at X = 0 and Y = 0 mark the origin of the plane; they are annotations,
            // so clearing the series leaves them in place.
            var verticalAxisLine = new LineAnnotation();
            verticalAxisLine.X = 0;
            verticalAxisLine.Type = LineAnnotationType.Vertical;
            verticalAxisLine.StrokeThickness = 1;
            verticalAxisLine.Color = Settings.AxisColor.ToOxyColor();
            verticalAxisLine.LineStyle = LineStyle.Dot;
            var horizontalAxisLine = new LineAnnotation();
            horizontalAxisLine.Y = 0;
            horizontalAxisLine.Type = LineAnnotationType.Horizontal;
            horizontalAxisLine.StrokeThickness = 1;
            horizontalAxisLine.Color = Settings.AxisColor.ToOxyColor();
            horizontalAxisLine.LineStyle = LineStyle.Dot;
            _plotModel.Annotations.Add(verticalAxisLine);
            _plotModel.Annotations.Add(horizontalAxisLine);
            _lastInvolvedSeries = null;
            _pastSeries = new List<LineSeries>();
        }

        #region Dependency Properties

        public DrawingSettings Settings
        {
            get { return (DrawingSettings)GetValue(SettingsProperty); }
            set { SetValue(SettingsProperty, value); }
        }

        /// <summary>
        /// The default DrawingSettings instance is created once at registration and is shared by
        /// every control that does not set its own.
        /// </summary>
        public static readonly DependencyProperty SettingsProperty =
            DependencyProperty.Register(nameof(Settings), typeof(DrawingSettings), typeof(ISOPlotControl), new FrameworkPropertyMetadata(new DrawingSettings(), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public double SimulationSpeedFactor
        {
            get { return (double)GetValue(SimulationSpeedFactorProperty); }
            set { SetValue(SimulationSpeedFactorProperty, value); }
        }

        /// <summary>
        /// Default of 2.0; the callback copies a new value to the current player, and a player
        /// created later starts without it.
        /// </summary>
        public static readonly DependencyProperty SimulationSpeedFactorProperty =
            DependencyProperty.Register(nameof(SimulationSpeedFactor), typeof(double), typeof(ISOPlotControl), new FrameworkPropertyMetadata(2.0d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, SimulationSpeedFactorPropertyChangedCallback));

        public double TimeSampling
        {
            get { return (double)GetValue(TimeSamplingProperty); }
            set { SetValue(TimeSamplingProperty, value); }
        }

        /// <summary>
        /// Time step passed to CreateMovementSeries; there is no change callback, so a new value
        /// takes effect at the next rebuild.
        /// </summary>
        public static readonly DependencyProperty TimeSamplingProperty =
            DependencyProperty.Register(nameof(TimeSampling), typeof(double), typeof(ISOPlotControl), new FrameworkPropertyMetadata(0.1d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));


        public static readonly DependencyProperty ProgramPositionProperty =
            DependencyProperty.Register(nameof(ProgramPosition), typeof(int), typeof(ISOPlotControl), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, ProgramPositionChangedCallback));
        
        /// <summary>
        /// A new program position resets the axes and rebuilds the trajectory.
        /// </summary>
        private static void ProgramPositionChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _E)
        {
            if (_DependencyObject is ISOPlotControl plotControl)
            {
                plotControl._axesInitialized = false;
                plotControl.AddProgrammedTrajectory();
            }
        }

        public int ProgramPosition
        {
            get { return (int)GetValue(ProgramPositionProperty); }
            set { SetValue(ProgramPositionProperty, value); }
        }

        /// <summary>
        /// Lets the host force a rebuild, for example after changing TimeSampling or
        /// MachineChannel, which have no change callback.
        /// </summary>
        public void DisplayProgrammedTrajectory()
        {
            AddProgrammedTrajectory();
        }

        /// <summary>
        /// Only read when a Time change is handled; when true, SimulationTimeChange is not raised.
        /// </summary>
        public bool IsStepByStepSimulation
        {
            get { return (bool)GetValue(IsStepByStepSimulationProperty); }
            set { SetValue(IsStepByStepSimulationProperty, value); }
        }

        // Using a DependencyProperty as the backing store for IsStepByStepSimulation.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsStepByStepSimulationProperty =
            DependencyProperty.Register(nameof(IsStepByStepSimulation), typeof(bool), typeof(ISOPlotControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Passed to CreateMovementSeries and searched by SetWorkingPlane; changing it does not
        /// rebuild by itself.
        /// </summary>
        public Channel MachineChannel
        {
            get { return (Channel)GetValue(MachineChannelProperty); }
            set { SetValue(MachineChannelProperty, value); }
        }

        // Using a DependencyProperty as the backing store for MachineChannel.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty MachineChannelProperty =
            DependencyProperty.Register(nameof(MachineChannel), typeof(Channel), typeof(ISOPlotControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public GraphicPlane GraphicPlane
        {
            get { return (GraphicPlane)GetValue(GraphicPlaneProperty); }
            set { SetValue(GraphicPlaneProperty, value); }
        }

        // Using a DependencyProperty as the backing store for GraphicPlane.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty GraphicPlaneProperty =
            DependencyProperty.Register(nameof(GraphicPlane), typeof(GraphicPlane), typeof(ISOPlotControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, PlaneChangedCallback));

        /// <summary>
        /// The default is one empty list shared by all instances, which AddProgrammedTrajectory
        /// treats as nothing to draw.
        /// </summary>
        public IList<Tuple<Movement, double>> MovementsAndTimes
        {
            get { return (IList<Tuple<Movement, double>>)GetValue(MovementsAndTimesProperty); }
            set { SetValue(MovementsAndTimesProperty, value); }
        }

        // Using a DependencyProperty as the backing store for MovementsAndTimes.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty MovementsAndTimesProperty =
            DependencyProperty.Register(nameof(MovementsAndTimes), typeof(IList<Tuple<Movement, double>>), typeof(ISOPlotControl), new FrameworkPropertyMetadata(new List<Tuple<Movement, double>>(), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, MovementsPropertyChangedCallback));

        public GeneratorResult GeneratorResult
        {
            get { return (GeneratorResult)GetValue(GeneratorResultProperty); }
            set { SetValue(GeneratorResultProperty, value); }
        }

        // Using a DependencyProperty as the backing store for GeneratorResult.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty GeneratorResultProperty =
            DependencyProperty.Register(nameof(GeneratorResult), typeof(GeneratorResult), typeof(ISOPlotControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, GeneratorResultPropertyChangedCallback));

        #region PropertyChanged

        /// <summary>
        /// Updates the speed of the existing player only; nothing happens until a player exists and
        /// MovementsAndTimes is not null.
        /// </summary>
        private static void SimulationSpeedFactorPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            if ((_DependencyObject as ISOPlotControl)?.MovementsAndTimes != null)
            {
                if (_DependencyObject is ISOPlotControl d && d._simulationPlayer != null)
                {
                    d._simulationPlayer.SpeedCompensation = d.SimulationSpeedFactor;
                }
            }
        }

        /// <summary>
        /// Detaches the handlers from the old plane before attaching them to the new one, so
        /// handlers are not attached twice. Axis names are not read here; they update only when the
        /// plane raises one of its events.
        /// </summary>
        private static void PlaneChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            if (_DependencyObject is ISOPlotControl isoPlotControl)
            {
                if (_DependencyPropertyChangedEventArgs.OldValue is GraphicPlane oldCPlane)
                {
                    oldCPlane.HorizontalAxisChanged -= isoPlotControl.OnHorizontalAxisChanged;
                    oldCPlane.VerticalAxisChanged -= isoPlotControl.OnVerticalAxisChanged;
                    oldCPlane.PlaneChanged -= isoPlotControl.OnPlaneChanged;

                }
                if (_DependencyPropertyChangedEventArgs.NewValue is GraphicPlane newCPlane)
                {
                    newCPlane.HorizontalAxisChanged += isoPlotControl.OnHorizontalAxisChanged;
                    newCPlane.VerticalAxisChanged += isoPlotControl.OnVerticalAxisChanged;
                    newCPlane.PlaneChanged += isoPlotControl.OnPlaneChanged;
                }
            }
        }

        /// <summary>
        /// Both axis names change, so both are read again before the axes are reset and the
        /// trajectory is rebuilt.
        /// </summary>
        private void OnPlaneChanged(object _Sender, EventArgs _E)
        {
            HorizontalAxisName = GraphicPlane.HorizontalAxis.Name;
            VerticalAxisName = GraphicPlane.VerticalAxis.Name;
            _axesInitialized = false;
            AddProgrammedTrajectory();
        }

        /// <summary>
        /// Only the horizontal name is read again; the vertical name keeps its last value.
        /// </summary>
        private void OnHorizontalAxisChanged(object _Sender, EventArgs _E)
        {
            HorizontalAxisName = GraphicPlane.HorizontalAxis.Name;
            _axesInitialized = false;
            AddProgrammedTrajectory();
        }

        private void OnVerticalAxisChanged(object _Sender, EventArgs _E)
        {
            VerticalAxisName = GraphicPlane.VerticalAxis.Name;
            _axesInitialized = false;
            AddProgrammedTrajectory();
        }

        private static void MovementsPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            if (_DependencyObject is ISOPlotControl isoPlotControl)
            {
                // ToDictionary throws if the same Movement appears twice in MovementsAndTimes. A
                // null property leaves the durations null.
                isoPlotControl._dictDurations = isoPlotControl.MovementsAndTimes?.ToDictionary(_Tuple => _Tuple.Item1, _Tuple => _Tuple.Item2);
                isoPlotControl.AddProgrammedTrajectory();
            }
        }

        /// <summary>
        /// Rebuilds only when movements are present and non-empty, GeneratorResult and both axis
        /// names are set, and the model already has default X and Y axes. In every other case the
        /// series are replaced by one empty LineSeries and nothing else changes. When the view
        /// loads, PlotViewOnLoaded calls this again if no build has succeeded yet.
        /// </summary>
        private void AddProgrammedTrajectory()
        {
            if (MovementsAndTimes != null)
            {
                if (MovementsAndTimes.Count != 0)
                {
                    if (GeneratorResult != null)
                    {
                        if (HorizontalAxisName != null)
                        {
                            if (VerticalAxisName != null)
                            {
                                if (_plotModel.DefaultXAxis != null && _plotModel.DefaultYAxis != null)
                                {
                                    if (_plotModel.DefaultXAxis != null)
                                    {
                                        // Detached during the rebuild and attached again at the
                                        // end, so the handler stays attached once and thinning
                                        // does not run against half-built dictionaries.
                                        _plotModel.DefaultXAxis.AxisChanged -= XAxeOnTransformChanged;
                                    }
                                    // New dictionaries each time, because CreateMovementSeries
                                    // fills _dictPointsSeries and the loop below fills
                                    // _dictMovementToSeries.
                                    _dictPointsSeries = new Dictionary<DataPoint, double>();
                                    _dictMovementToSeries = new Dictionary<Movement, LineSeries>();
                                    _dictMovementsSeries = PlotModelHelper.CreateMovementSeries(MovementsAndTimes, MachineChannel, GeneratorResult, HorizontalAxisName, VerticalAxisName, _dictPointsSeries, out _pointsForSlider, out _dictMovementDateToMovement, out _dictMovementToGcodeMovements, Settings, TimeSampling, ProgramPosition);
                                    // Groups the per-movement series in the order of
                                    // MovementsAndTimes; the false flag sets it apart from the
                                    // highlight grouping in RefreshHighlightedMovements.
                                    _dictProgrammedSeries = PlotModelHelper.GroupSeries(_dictMovementsSeries, MovementsAndTimes.Select(_Tuple => _Tuple.Item1).ToList(), _lineSeriesList, Settings, false);
                                    StopRequired?.Invoke();
                                    _dictMovementSeries = new Dictionary<List<Movement>, LineSeries>();
                                    // Each displayed series copies its group's color, thickness
                                    // and style but starts empty; SimplifyDisplayedSeries supplies
                                    // the points. Add throws if one movement appears in two
                                    // groups.
                                    foreach (var kvp in _dictProgrammedSeries)
                                    {
                                        var lineSeries = new LineSeries();
                                        lineSeries.Color = kvp.Value.Color;
                                        lineSeries.StrokeThickness = kvp.Value.StrokeThickness;
                                        lineSeries.LineStyle = kvp.Value.LineStyle;
                                        _dictMovementSeries.Add(kvp.Key, lineSeries);
                                        foreach (var movement in kvp.Key)
                                        {
                                            _dictMovementToSeries.Add(movement, lineSeries);
                                        }
                                    }
                                    SimplifyDisplayedSeries();
                                    if (_dictMovementSeries.Count == 0)
                                    {
                                        _plotModel.Series.Clear();
                                        _plotModel.Series.Add(new LineSeries());
                                        return;
                                    }
                                    // Unsubscribing the old player keeps its Time changes from
                                    // reaching this control once the new player takes over.
                                    if (_simulationPlayer != null)
                                    {
                                        _simulationPlayer.Dispose();
                                        _simulationPlayer.PropertyChanged -= SimulationTimeOnPropertyChanged;
                                    }
                                    // The playback range runs from the first to the last time in
                                    // _pointsForSlider.
                                    var first = _pointsForSlider.First().Key;
                                    var lastMvt = _pointsForSlider.Last();
                                    _simulationPlayer = new SimulationPlayer(first, lastMvt.Key, 0.05);
                                    _simulationPlayer.PropertyChanged += SimulationTimeOnPropertyChanged;
                                    // Series are added in drawing order: the helper's list, the
                                    // displayed groups, then the trail and the simulation marker,
                                    // so later ones are drawn on top.
                                    _plotModel.Series.Clear();
                                    foreach (var lineSeries in _lineSeriesList)
                                    {
                                        _plotModel.Series.Add(lineSeries);
                                    }
                                    foreach (var kvp in _dictMovementSeries)
                                    {
                                        kvp.Value.TrackerFormatString = "Action : {LegendTitle}";
                                        _plotModel.Series.Add(kvp.Value);
                                    }
                                    _plotModel.Series.Add(_lineSeriesConcreteMovements);
                                    _plotModel.Series.Add(_simulationPointSeries);
                                    // Data is updated before ResetAllAxes, so the reset fits the
                                    // new points; it runs only when _axesInitialized is false.
                                    _plotModel.InvalidatePlot(true);
                                    if (!_axesInitialized)
                                    {
                                        _plotModel.ResetAllAxes();
                                        _axesInitialized = true;
                                    }
                                    // The projection markers are added last, above every other
                                    // series.
                                    _plotModel.Series.Add(_lineSeriesProjectionPoints);
                                    foreach (var axis in _plotModel.Axes)
                                    {
                                        axis.AxislineColor = Settings.AxisColor.ToOxyColor();
                                        axis.AxislineThickness = Settings.AxisThickness;
                                    }
                                    _plotModel.DefaultXAxis.AxisChanged += XAxeOnTransformChanged;
                                    _plotModel.InvalidatePlot(false);
                                    _isLoaded = true;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            _plotModel.Series.Clear();
            _plotModel.Series.Add(new LineSeries());
        }

        /// <summary>
        /// Thins each group so that kept points are at least about two pixels apart. The threshold
        /// is squared so it can be compared with squared distances. Example: an X range of 100 over
        /// a 500-pixel plot area gives 2 * 100 / 500 = 0.4 data units, or 0.16 squared. Only the X
        /// scale is used for both directions. If reading the axis range or plot area throws, the
        /// threshold is 0 and every distinct step is kept.
        /// </summary>
        private void SimplifyDisplayedSeries()
        {
            int pixelCount = 2;
            double minimumDistance = 0;
            _xMin = _plotModel.DefaultXAxis.ActualMinimum;
            _xMax = _plotModel.DefaultXAxis.ActualMaximum;
            try
            {
                double windowWidth = pixelCount * (_plotModel.DefaultXAxis.ActualMaximum - _plotModel.DefaultXAxis.ActualMinimum);
                var area = _plotModel.PlotArea;
                minimumDistance = Math.Pow(windowWidth / area.Width, 2);
            }
            catch (Exception)
            {
                minimumDistance = 0;
            }

            foreach (var kvpProgrammedSeries in _dictProgrammedSeries)
            {
                var displayedSeries = _dictMovementSeries[kvpProgrammedSeries.Key];
                displayedSeries.Points.Clear();
                // The first point is always kept, and each later point is compared with the last
                // kept point rather than with its neighbor, so slow drift still adds a point once
                // it passes the threshold.
                DataPoint lastPoint = kvpProgrammedSeries.Value.Points.First();
                displayedSeries.Points.Add(lastPoint);
                foreach (var point in kvpProgrammedSeries.Value.Points.Skip(1))
                {
                    if (Math.Pow(point.X - lastPoint.X, 2) + Math.Pow(point.Y - lastPoint.Y, 2) > minimumDistance)
                    {
                        displayedSeries.Points.Add(point);
                        lastPoint = point;
                    }
                }
                // The group's last point is appended unless it is already the last kept point. A
                // group reduced to one point gets its last point appended, so a one-point group
                // ends up with two identical points.
                if (displayedSeries.Points.Count > 1)
                {
                    if (lastPoint.X == kvpProgrammedSeries.Value.Points.Last().X && lastPoint.Y == kvpProgrammedSeries.Value.Points.Last().Y)
                    {
                        continue;
                    }
                }
                displayedSeries.Points.Add(kvpProgrammedSeries.Value.Points.Last());
            }
        }

        private static void GeneratorResultPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            if (_DependencyObject is ISOPlotControl isoPlotControl)
            {
                isoPlotControl.AddProgrammedTrajectory();
            }
        }

        /// <summary>
        /// Runs on left mouse down. The thinning runs first so the hit test matches the current
        /// zoom. The press position is stored for a possible drag selection, and at most one
        /// movement ends up highlighted.
        /// </summary>
        private void OnSelectAMovement(IPlotView _PlotView, IController _Controller, OxyMouseDownEventArgs _OxyMouseDownEventArgs)
        {
            if (_dictMovementSeries == null)
            {
                return;
            }
            SimplifyDisplayedSeries();
            _selectionRectangleStart = _OxyMouseDownEventArgs.Position;
            _highlightMovements.Clear();
            foreach (var kvp in _dictMovementSeries)
            {
                // With interpolation off, the hit is a stored point; a hit more than 10 pixels
                // away is ignored.
                TrackerHitResult liste = kvp.Value.GetNearestPoint(_OxyMouseDownEventArgs.Position, false);
                if (liste != null)
                {
                    ScreenVector d = liste.Position - _OxyMouseDownEventArgs.Position;
                    if (d.Length < 10)
                    {
                        // The kept points come from the original series, so exact lookup of their
                        // time works here.
                        if (_dictPointsSeries.ContainsKey(liste.DataPoint))
                        {
                            Time = _dictPointsSeries[liste.DataPoint];
                            Movement movement = null;
                            try
                            {
                                // Picks the first movement of the group whose start to end
                                // interval contains Time and whose Duration is positive. A
                                // movement missing from _dictDurations throws
                                // KeyNotFoundException, which is caught and leaves movement null,
                                // so the loop moves to the next series.
                                movement = kvp.Key.FirstOrDefault(_V => _dictDurations[_V] <= Time && _dictDurations[_V] + _V.Duration >= Time && _V.Duration > 0);
                            }
                            catch (Exception)
                            {
                            }
                            if (movement != null)
                            {
                                _highlightMovements.Add(movement);
                                ClickedMovement?.Invoke(this, new MovementEventArgs(movement));
                                break;
                            }
                        }
                    }
                }
            }
            // Runs even when nothing was hit, which removes the previous highlight.
            RefreshHighlightedMovements(_highlightMovements);
            _plotModel.InvalidatePlot(false);
        }

        /// <summary>
        /// Raised on every qualifying mouse move during a drag, including with an empty list.
        /// </summary>
        public event EventHandler<MovementListEventArgs> MovementMultiSelection;

        public event EventHandler<MovementEventArgs> ClickedMovement;

        public event EventHandler<TimeEventArgs> SimulationTimeChange;

        /// <summary>
        /// On each Time change, draws every slider point whose time has been reached. Example: with
        /// times 0, 0.1 and 0.2, _colorKnot at 0 and Time at 0.15, points 0 and 1 are drawn and
        /// _colorKnot becomes 2. Moving Time back does not remove points already drawn.
        /// </summary>
        private void SimulationTimeOnPropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
        {
            if (_PropertyChangedEventArgs.PropertyName == nameof(SimulationPlayer.Time))
            {
                int previousKnot = _colorKnot;
                bool clearConcreteMovements = true;
                while (_colorKnot < _pointsForSlider.Length && _pointsForSlider[_colorKnot].Key <= _simulationPlayer.Time)
                {
                    LineSeries currentSeries = GetCurrentLineSeries(_pointsForSlider[_colorKnot].Key);
                    // Entering another displayed series restarts the trail at that series' first
                    // point and records the series that was left in _pastSeries.
                    if (_lastInvolvedSeries != currentSeries)
                    {
                        _lineSeriesConcreteMovements.Points.Clear();
                        if (_lastInvolvedSeries != null)
                        {
                            _lineSeriesConcreteMovements.Points.Add(currentSeries.Points.First());
                            _pastSeries.Add(_lastInvolvedSeries);
                        }
                        _lastInvolvedSeries = currentSeries;
                    }
                    else if (clearConcreteMovements && _colorKnot == 0)
                    {
                        _lineSeriesConcreteMovements.Points.Clear();
                        clearConcreteMovements = false;
                    }
                    _lineSeriesConcreteMovements.Points.Add(_pointsForSlider[_colorKnot].Value);
                    _simulationPointSeries.Points.Clear();
                    DataPoint point = _pointsForSlider[_colorKnot].Value;
                    _simulationPointSeries.Points.Add(new ScatterPoint(point.X, point.Y, 5, 0, null));
                    _colorKnot += 1;
                }
                if (SimulationTimeChange != null)
                {
                    // Posted to the application dispatcher at Background priority. Step mode and
                    // subscribers are checked again when it runs, and the time sent is the
                    // player's time at that moment, which can be later than the change that queued
                    // it.
                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                    {
                        if (!IsStepByStepSimulation && SimulationTimeChange != null)
                        {
                            SimulationTimeChange(this, new TimeEventArgs(_simulationPlayer.Time));
                        }
                    }));
                }
                // The plot is redrawn only when at least one new point was drawn.
                if (previousKnot != _colorKnot)
                {
                    _plotModel.InvalidatePlot(true);
                }
            }
        }

        /// <summary>
        /// The projection marker is cleared on every tracker change, including when the tracker
        /// disappears. The hit coordinates are published, and Time is updated only when the hit
        /// point is stored as a key in _dictPointsSeries.
        /// </summary>
        private void TrackerPointOnChange(object _Sender, TrackerEventArgs _TrackerEventArgs)
        {
            _lineSeriesProjectionPoints.Points.Clear();
            if (_TrackerEventArgs != null)
            {
                if (_TrackerEventArgs.HitResult != null)
                {
                    HorizontalValue = _TrackerEventArgs.HitResult.DataPoint.X;
                    VerticalValue = _TrackerEventArgs.HitResult.DataPoint.Y;
                    if (_dictPointsSeries.ContainsKey(_TrackerEventArgs.HitResult.DataPoint))
                    {
                        Time = _dictPointsSeries[_TrackerEventArgs.HitResult.DataPoint];
                        _lineSeriesProjectionPoints.Points.Add(new ScatterPoint(HorizontalValue, VerticalValue, 5, 0, null));
                    }
                    _plotModel.InvalidatePlot(false);
                }
            }
        }

        /// <summary>
        /// An empty list removes the highlight series from the plot before playback starts.
        /// </summary>
        public void SimulationPlay()
        {
            RefreshHighlightedMovements(new List<Movement>());
            _highlightMovements.Clear();
            _simulationPlayer?.Play();
        }

        /// <summary>
        /// Resetting the index lets the next Time change replay points from the start up to the new
        /// time.
        /// </summary>
        public void SetSimulationTime(double _Time)
        {
            _colorKnot = 0;
            _simulationPlayer?.CurrentPosition(_Time);
        }

        public void SimulationPlayUntil(double _UntilTime)
        {
            _simulationPlayer?.Start(_UntilTime);
        }

        public void SimulationPause()
        {
            _simulationPlayer?.Pause();
        }

        /// <summary>
        /// Rewinds playback and clears the trail, the marker and the record of past series.
        /// _pastSeries is emptied before RestoreSeriesOrder, so that call only recolors and
        /// reorders the displayed groups.
        /// </summary>
        public void SimulationStop()
        {
            if (_simulationPlayer == null)
            {
                return; 
            }
            _simulationPlayer.Stop();
            _colorKnot = 0;
            _lineSeriesConcreteMovements.Points.Clear();
            _pastSeries.Clear();
            RestoreSeriesOrder(_pastSeries);
            _lastInvolvedSeries = null;
            _simulationPointSeries.Points.Clear();
            _plotModel.InvalidatePlot(true);
        } 
        #endregion

        #endregion

        #region Public methods and properties

        public PlotModel PlotModel
        {
            get => _plotModel;
            private set => _plotModel = value;
        }

        public PlotController PlotController => _plotController;

        /// <summary>
        /// AddProgrammedTrajectory assigns the field directly, so a player replaced there raises no
        /// PropertyChanged; a player set through this property is not attached to
        /// SimulationTimeOnPropertyChanged.
        /// </summary>
        public SimulationPlayer SimulationPlayer
        {
            get { return _simulationPlayer; }
            set
            {
                _simulationPlayer = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A null name blocks every rebuild; setting a name only notifies and does not rebuild.
        /// </summary>
        public string HorizontalAxisName
        {
            get { return _horizontalAxisName; }
            set
            {
                _horizontalAxisName = value;
                OnPropertyChanged();
            }
        }

        public string VerticalAxisName
        {
            get { return _verticalAxisName; }
            set
            {
                _verticalAxisName = value;
                OnPropertyChanged();
            }
        }

        #endregion
        /// <summary>
        /// Retries the build after the view loads, for cases where an earlier call lacked default
        /// axes; skipped once a build has succeeded.
        /// </summary>
        private void PlotViewOnLoaded(object _Sender, RoutedEventArgs _E)
        {
            if (!_isLoaded)
            {
                AddProgrammedTrajectory();
            }
        }

        /// <summary>
        /// The 0.01 tolerance avoids thinning again for negligible changes; only the X range is
        /// compared, matching the X-only threshold in SimplifyDisplayedSeries.
        /// </summary>
        private void XAxeOnTransformChanged(object _Sender, EventArgs _E)
        {
            if (Math.Abs(_xMin - _plotModel.DefaultXAxis.ActualMinimum) > 0.01 || Math.Abs(_xMax - _plotModel.DefaultXAxis.ActualMaximum) > 0.01)
            {
                //When we zoom, update all series
                SimplifyDisplayedSeries();
            }
        }

        /// <summary>
        /// Runs on mouse up and mouse leave; ends the drag and removes the rectangle, but the
        /// highlight from the drag stays.
        /// </summary>
        private void SelectionRelease(object _Sender, OxyMouseEventArgs _OxyMouseEventArgs)
        {
            _selectionRectangleStart = null;
            if (_selectionRectangle != null)
            {
                if (_plotModel.Annotations.Contains(_selectionRectangle))
                {
                    _plotModel.Annotations.Remove(_selectionRectangle);
                }
            }
            _selectionRectangle = null;
            _plotModel.InvalidatePlot(false);
        }

        /// <summary>
        /// Drag selection. The drag state is set only by OnSelectAMovement after a build, so the
        /// lookup dictionaries exist here. Each qualifying move rebuilds the rectangle and the
        /// selection from scratch.
        /// </summary>
        private void PlotModelOnMouseMove(object _Sender, OxyMouseEventArgs _OxyMouseEventArgs)
        {
            if (!_selectionRectangleStart.HasValue)
            {
                return;
            }
            ScreenPoint cursorPosition = _selectionRectangleStart.Value;
            // Moves shorter than 2 pixels from the press are ignored, so a plain click is not
            // treated as a drag.
            if ((cursorPosition - _OxyMouseEventArgs.Position).Length < 2)
            {
                return;
            }
            _highlightMovements.Clear();
            var actMinX = Math.Min(_OxyMouseEventArgs.Position.X, cursorPosition.X);
            var actMaxX = Math.Max(_OxyMouseEventArgs.Position.X, cursorPosition.X);
            var actMinY = Math.Min(_OxyMouseEventArgs.Position.Y, cursorPosition.Y);
            var actMaxY = Math.Max(_OxyMouseEventArgs.Position.Y, cursorPosition.Y);
            // Screen Y grows downward, so the top-left screen corner maps to the data point with
            // the smallest X and largest Y. Min and max are taken again in data coordinates below.
            var lesserPoint = _plotModel.DefaultXAxis.InverseTransform(actMinX, actMinY, _plotModel.DefaultYAxis);
            var greaterPoint = _plotModel.DefaultXAxis.InverseTransform(actMaxX, actMaxY, _plotModel.DefaultYAxis);
            var dataMinX = Math.Min(lesserPoint.X, greaterPoint.X);
            var dataMaxX = Math.Max(lesserPoint.X, greaterPoint.X);
            var dataMinY = Math.Min(lesserPoint.Y, greaterPoint.Y);
            var dataMaxY = Math.Max(lesserPoint.Y, greaterPoint.Y);

            if (_selectionRectangle != null)
            {
                if (_plotModel.Annotations.Contains(_selectionRectangle))
                {
                    _plotModel.Annotations.Remove(_selectionRectangle);
                }
            }
            _selectionRectangle = new PolygonAnnotation();
            _selectionRectangle.StrokeThickness = 3;
            _selectionRectangle.Stroke = OxyColor.FromRgb(20, 50, 250);
            _selectionRectangle.Fill = OxyColor.FromArgb(70, 245, 246, 241);
            _selectionRectangle.LineStyle = LineStyle.Automatic;
            _selectionRectangle.Points.Add(lesserPoint);
            _selectionRectangle.Points.Add(new DataPoint(lesserPoint.X, greaterPoint.Y));
            _selectionRectangle.Points.Add(greaterPoint);
            _selectionRectangle.Points.Add(new DataPoint(greaterPoint.X, lesserPoint.Y));
            _plotModel.Annotations.Add(_selectionRectangle);

            var selectedMovementsMouse = new List<Movement>();
            foreach (var movementAndTime in MovementsAndTimes)
            {
                if (_dictMovementsSeries.ContainsKey(movementAndTime.Item1))
                {
                    // A linear movement is tested as the segment from its first to its last point,
                    // so a line that crosses the box with no stored point inside still counts.
                    // Other movements count only when one of their stored points lies in the box.
                    if (movementAndTime.Item1 is LinearMovement)
                    {
                        var PointA = _dictMovementsSeries[movementAndTime.Item1].Points.First();
                        var PointB = _dictMovementsSeries[movementAndTime.Item1].Points.Last();
                        if (PlotModelHelper.SegmentIntersectsRectangle(lesserPoint.X, greaterPoint.Y, greaterPoint.X, lesserPoint.Y, PointA.X, PointA.Y, PointB.X, PointB.Y))
                        {
                            selectedMovementsMouse.Add(movementAndTime.Item1);
                            _highlightMovements.Add(movementAndTime.Item1);
                            // Related G-code movements are added to both the event list and the
                            // highlight list along with their key movement.
                            if (_dictMovementToGcodeMovements.ContainsKey(movementAndTime.Item1))
                            {
                                foreach (var movement in _dictMovementToGcodeMovements[movementAndTime.Item1])
                                {
                                    selectedMovementsMouse.Add(movement);
                                    _highlightMovements.Add(movement);
                                }
                            }
                        }
                    }
                    else if (_dictMovementsSeries[movementAndTime.Item1].Points.Any(_ => _.X <= dataMaxX && _.X >= dataMinX && _.Y <= dataMaxY && _.Y >= dataMinY))
                    {
                        selectedMovementsMouse.Add(movementAndTime.Item1);
                        _highlightMovements.Add(movementAndTime.Item1);
                        if (_dictMovementToGcodeMovements.ContainsKey(movementAndTime.Item1))
                        {
                            foreach (var movement in _dictMovementToGcodeMovements[movementAndTime.Item1])
                            {
                                selectedMovementsMouse.Add(movement);
                                _highlightMovements.Add(movement);
                            }
                        }
                    }
                }
            }

            MovementMultiSelection?.Invoke(this, new MovementListEventArgs(selectedMovementsMouse));
            RefreshHighlightedMovements(_highlightMovements);
            _plotModel.InvalidatePlot(false);
        }

        /// <summary>
        /// Replaces the whole highlight set with the given movements and redraws it.
        /// </summary>
        public void HighlightMovements(IList<Movement> _Movements)
        {
            ClearMovementsHighlight();
            foreach (var movement in _Movements)
            {
                _highlightMovements.Add(movement);
            }
            RefreshHighlightedMovements(_highlightMovements);
        }

        /// <summary>
        /// Empties the list only; highlight series already on the plot stay until the next refresh.
        /// </summary>
        public void ClearMovementsHighlight()
        {
            _highlightMovements.Clear();
        }
        
        /// <summary>
        /// X coordinate of the last tracker hit.
        /// </summary>
        public double HorizontalValue
        {
            get { return _horizontalValue; }
            set
            {
                _horizontalValue = value;
                OnPropertyChanged();
            }
        }

        public double VerticalValue
        {
            get { return _verticalValue; }
            set
            {
                _verticalValue = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set by a click on a trajectory and by a tracker hit on a stored point.
        /// </summary>
        public double Time
        {
            get { return _time; }
            set
            {
                _time = value;
                OnPropertyChanged();
            }
        }
        
        /// <summary>
        /// Rafrachit les mouvements mis en vidence
        /// </summary>
        private void RefreshHighlightedMovements(IList<Movement> _Movements)
        {
            // Removes the previous highlight series, keeps movements with positive Duration and
            // sorts them by start time. If any movement lacks a start time, the exception is
            // caught and the list stays empty, so highlights are only cleared. The new groups are
            // added after all other series, so they are drawn on top.
            if (_dictMovementSeries == null)
            {
                return;
            }
            foreach (LineSeries seriesToDisable in _dictHighlightSeries.Values)
            {
                _plotModel.Series.Remove(seriesToDisable);
            }
            var highlightMvts = new List<Movement>();
            try
            {
                highlightMvts = _Movements.Where(_Mvt => _Mvt.Duration > 0).OrderBy(_Mvt => _dictDurations[_Mvt]).ToList();
            }
            catch (Exception)
            {
            }
            _dictHighlightSeries = PlotModelHelper.GroupSeries(_dictMovementsSeries, highlightMvts, null, Settings, true);
            foreach (var kvpSeriesToDisplay in _dictHighlightSeries)
            {
                _plotModel.Series.Add(kvpSeriesToDisplay.Value);
            }
            PlotModel.InvalidatePlot(true);
        }

        /// <summary>
        /// Each displayed group gets its first movement's color again and is moved to index 0,
        /// which leaves the groups at the bottom in reverse order of enumeration. The given series
        /// get the simulation color and are moved to the end.
        /// </summary>
        private void RestoreSeriesOrder(IList<LineSeries> _LineSeriesList)
        {
            if (_pastSeries == null)
            {
                return;
            }

            foreach (var kvpSeries in _dictMovementSeries)
            {
                kvpSeries.Value.Color = PlotModelHelper.GetMovementColor(kvpSeries.Key.First(), Settings);
                _plotModel.Series.Remove(kvpSeries.Value);
                _plotModel.Series.Insert(0, kvpSeries.Value);
            }
            foreach (var series in _LineSeriesList)
            {
                series.Color = Settings.SimulationColor.ToOxyColor();
                _plotModel.Series.Remove(series);
                _plotModel.Series.Add(series);
            }
            PlotModel.InvalidatePlot(true);
        }

        /// <summary>
        /// Returns the first entry whose start to end interval contains the time, ends included, so
        /// at a shared boundary the entry enumerated first wins; returns null when the time is in
        /// no interval.
        /// </summary>
        private Movement GetCurrentMovement(double _Time)
        {
            var tmpMovement = _dictMovementDateToMovement.FirstOrDefault(_Kvp => _Time >= _Kvp.Key && _Time <= _Kvp.Key + _Kvp.Value.Duration).Value;
            return tmpMovement;
        }

        /// <summary>
        /// Falls back to the next movement that starts after the time, else to the last movement by
        /// start time. Example: movements at 0 and 2 with Duration 1 and a time of 1.5 give the
        /// movement at 2. Returns null when that movement has no displayed series.
        /// </summary>
        private LineSeries GetCurrentLineSeries(double _Time)
        {
            LineSeries result = null;
            Movement movement = GetCurrentMovement(_Time);
            if (movement == null)
            {
                var orderedMovements = _dictMovementDateToMovement.OrderBy(_Kvp => _Kvp.Key).ToList();
                movement = orderedMovements.FirstOrDefault(_Kvp => _Kvp.Key > _Time).Value;
                if (movement == null)
                {
                    movement = orderedMovements.Last().Value;
                }
            }
            if (movement != null)
            {
                if (_dictMovementToSeries.ContainsKey(movement))
                {
                    result = _dictMovementToSeries[movement];
                }
            }
            return result;
        }

        #region IPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion

        #region Eventhandler

        /// <summary>
        /// The player is stopped and detached but not disposed; the next rebuild creates a new one.
        /// </summary>
        private void ISOPlotControl_OnUnloaded(object _Sender, RoutedEventArgs _E)
        {
            if (_simulationPlayer != null)
            {
                _simulationPlayer.Stop();
                _simulationPlayer.PropertyChanged -= SimulationTimeOnPropertyChanged;
            }
        }
        #endregion

        /// <summary>
        /// Set by SetWorkingPlane, and only when a MachineChannel is present.
        /// </summary>
        public EnumISOPlane SelectedPlane
        {
            get => _selectedPlane;
            set
            {
                _selectedPlane = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Maps the plane to a horizontal and vertical direction in the order of its name, so ZX
        /// puts Z horizontal and X vertical. Without a channel nothing changes. If the channel
        /// lacks either direction, SelectedPlane still changes but GraphicPlane keeps its axes.
        /// </summary>
        public void SetWorkingPlane(EnumISOPlane _Plane)
        {

            Axis xAxis = null;
            Axis yAxis = null;
            if (MachineChannel != null)
            {
                switch (_Plane)
                {
                    case EnumISOPlane.XY:
                        {
                            xAxis = GetAxeFromDirection(EnumAxisDirection.X);
                            yAxis = GetAxeFromDirection(EnumAxisDirection.Y);
                            break;
                        }

                    case EnumISOPlane.YZ:
                        {
                            xAxis = GetAxeFromDirection(EnumAxisDirection.Y);
                            yAxis = GetAxeFromDirection(EnumAxisDirection.Z);
                            break;
                        }

                    case EnumISOPlane.ZX:
                        {
                            xAxis = GetAxeFromDirection(EnumAxisDirection.Z);
                            yAxis = GetAxeFromDirection(EnumAxisDirection.X);
                            break;
                        }

                    case EnumISOPlane.XZ:
                        {
                            xAxis = GetAxeFromDirection(EnumAxisDirection.X);
                            yAxis = GetAxeFromDirection(EnumAxisDirection.Z);
                            break;
                        }

                    case EnumISOPlane.UV:
                        {
                            xAxis = GetAxeFromDirection(EnumAxisDirection.U);
                            yAxis = GetAxeFromDirection(EnumAxisDirection.V);
                            break;
                        }

                    case EnumISOPlane.VW:
                        {
                            xAxis = GetAxeFromDirection(EnumAxisDirection.V);
                            yAxis = GetAxeFromDirection(EnumAxisDirection.W);
                            break;
                        }

                    case EnumISOPlane.WU:
                        {
                            xAxis = GetAxeFromDirection(EnumAxisDirection.W);
                            yAxis = GetAxeFromDirection(EnumAxisDirection.U);
                            break;
                        }
                }

                SelectedPlane = _Plane;
            }
            if (xAxis != null && yAxis != null)
                GraphicPlane.SetAxes(xAxis, yAxis);
        }

        /// <summary>
        /// Returns the first axis in the channel's AxesByDirection with the requested direction, or
        /// null when there is none.
        /// </summary>
        private Axis GetAxeFromDirection(EnumAxisDirection _AxeDirection)
        {
            Axis axeFromDirection = null;
            if (MachineChannel.AxesByDirection.Any(_KVP => _KVP.Value.Direction == _AxeDirection))
            {
                var axeToSearch = MachineChannel.AxesByDirection.First(_KVP => _KVP.Value.Direction == _AxeDirection).Value;
                axeFromDirection = axeToSearch;
            }

            return axeFromDirection;
        }

        /// <summary>
        /// Detaches the handlers that this control attached in its constructor and to GraphicPlane;
        /// the simulation player is not stopped or disposed here.
        /// </summary>
        public void Dispose()
        {
            plotView.Loaded -= PlotViewOnLoaded;
            _plotController.UnbindAll();
            _plotController.UnbindMouseDown(OxyMouseButton.Left, OxyModifierKeys.None, 1);
            PlotModel.TrackerChanged -= TrackerPointOnChange;
            PlotModel.MouseMove -= PlotModelOnMouseMove;
            PlotModel.MouseUp -= SelectionRelease;
            PlotModel.MouseLeave -= SelectionRelease;
            if (GraphicPlane != null)
            {
                GraphicPlane.HorizontalAxisChanged -= OnHorizontalAxisChanged;
                GraphicPlane.VerticalAxisChanged -= OnVerticalAxisChanged;
                GraphicPlane.PlaneChanged -= OnPlaneChanged;
            }
        }
    }
}
